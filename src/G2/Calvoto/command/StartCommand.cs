/*
 * Starts a level. It launches the main music and, if one is set, a secondary track that starts
 * muted. It makes the first source current, then sends the assertion line, the intro dialog and
 * the keyword colors to the views.
 */
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using strange.extensions.command.impl;
using Common.dialog.signal;
using Common.signals;
using G2.Calvoto.constants;

namespace G2.Calvoto.command

{
    public class StartCommand : Command
    {
        [Inject]
        public IG2Model model { get; set; }

        [Inject]
        public AssertionLineSignal assertionLineSignal { get; set; }

        [Inject]
        public SetDialogSignal setDialogSignal { get; set; }

        [Inject]
        public KeywordColorSignal keywordColorSignal { get; set; }

        public override void Execute()
        {
            float time = this.model.FadeInTime();
            UnityEngine.Debug.Log("FadeIn time for startmusic : " + time);
            // The main and secondary music share the model's fade-in time.
            Singleton<MusicManager>.Instance.LaunchMusic(this.model.MusicToLaunch(), (int)AudioLayersEnum.Default, time, true);
            
            // A null or empty secondary track name skips this block. Otherwise the track starts at
            // once but is muted with zero fade, leaving it silent until something unmutes its
            // layer, such as a found binder's MuteSecondaryMusic setting.
            if (this.model.SecondaryMusicToLaunch() != null && this.model.SecondaryMusicToLaunch() != string.Empty)
            {
                Singleton<MusicManager>.Instance.LaunchMusic(this.model.SecondaryMusicToLaunch(), (int)AudioLayersEnum.Secondary, time, false);
                Singleton<MusicManager>.Instance.Mute(true, (int)AudioLayersEnum.Secondary, 0f);
            }

            // The first source becomes current before any view is fed.
            this.model.CurrentSource = this.model.FirstSource;
            assertionLineSignal.Dispatch(this.model.AssertionLine);
            setDialogSignal.Dispatch(this.model.GetIntroDialog());
            keywordColorSignal.Dispatch(this.model.KeywordColors);
           
        }
    }
}
