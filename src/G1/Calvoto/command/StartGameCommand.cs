/*
 * Starts a level: it clears the win flag, starts the level music, and sends the level's colours,
 * graph template, question line, start dialog and remaining keyword count out through signals. It
 * also subscribes to the intro-dialog signal. When that signal fires, the start dialog opens with
 * finalizeExecution as its completion callback, and that callback removes the subscription again.
 */
using UnityEngine;
using strange.extensions.command.impl;
using G1.Calvoto.signals.controller;
using G1.Calvoto.model;
using G1.Calvoto.signals.mediation;
using Common;
using Common.signals;
using Common.dialog.signal;
using Common.dialog.command;

namespace G1.Calvoto.command
{
    public class StartGameCommand : Command
    {
      [Inject]
      public DisplayArticleSignal articleSignal { get; set; }

      [Inject]
      public UpdateKeywordsFoundSignal keywordsFoundSignal { get; set; }

      [Inject]
      public ICalvotoModel model { get; set; }

      [Inject]
      public QuestionLineSignal lineSignal { get; set; }

      [Inject]
      public KeywordColorSignal keywordColorSignal { get; set; }

      [Inject]
      public FeedGraphSignal feedGraphSignal { get; set; }
      [Inject]
      public ControlDialogSignal controlDialogSignal { get; set; }     
      [Inject]
      public SetDialogSignal setDialogSignal { get; set; }


      [Inject]
      public PauseComboBarSignal pauseComboBarSignal { get; set; }

      [Inject]
      public LaunchIntroDialog launchIntroDialog { get; set; }
      
        public override void Execute()
        {
            Debug.Log("StartGameCommand.Execute");
            model.HasWon = false;
            // The listener stays attached until the dialog controller calls finalizeExecution
            // back.
            launchIntroDialog.AddListener(LaunchDialog);

            float fadeIn = model.FadeInTime();

            MusicManager.Instance.LaunchMusic(model.MusicToLaunch(), (int)AudioLayersEnum.Default, fadeIn, false);
            // The secondary track is optional, and null or empty skips it. When it is set, it
            // starts on its own audio layer and is muted at once, so it runs silently alongside
            // the main track.
            if (model.SecondaryMusicToLaunch() != null && model.SecondaryMusicToLaunch() != string.Empty)
            {
                MusicManager.Instance.LaunchMusic(model.SecondaryMusicToLaunch(), (int)AudioLayersEnum.Secondary, fadeIn, true);
                MusicManager.Instance.Mute(true, (int)AudioLayersEnum.Secondary, 0);
            }

            keywordColorSignal.Dispatch(this.model.LevelColors);
            
            feedGraphSignal.Dispatch(this.model.GraphTemplate);
            
            lineSignal.Dispatch(this.model.QuestionLine);

            setDialogSignal.Dispatch(this.model.GetStartDialog());

            // The found list starts empty, so at the start this is the level's full keyword total.
            // For example, 7 keywords sends 7.
            keywordsFoundSignal.Dispatch(model.RemainingKeywords);

            pauseComboBarSignal.Dispatch(true);
        }

        /// <summary>
        /// This is the completion callback handed to the dialog controller. It ignores hasDialog
        /// and only detaches LaunchDialog, so a later intro signal does not reopen the start
        /// dialog.
        /// </summary>
        private void finalizeExecution(bool hasDialog)
        {
            launchIntroDialog.RemoveListener(LaunchDialog);
        }

        private void LaunchDialog()
        {
            articleSignal.Dispatch(-1, true);
            controlDialogSignal.Dispatch(model.GetStartDialog(), finalizeExecution, this);
        }
    }
}
