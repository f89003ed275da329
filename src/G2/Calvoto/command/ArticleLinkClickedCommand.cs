/*
 * Handles a click on a link in the article text. It looks up the binder matching the link text,
 * skips binders already found, and otherwise makes that binder the model's current one, stores the
 * link on it, and dispatches the selection and rule-display signals.
 */
using Common.analytics;
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using strange.extensions.command.impl;
using TMPro;

namespace G2.Calvoto.command
{
    public class ArticleLinkClickedCommand : Command
    {
        [Inject]
        public TMP_LinkInfo keyword { get; set; }

        [Inject]
        public IG2Model model { get; set; }

        [Inject]
        public SelectedBinderSignal selectedBinderSignal { get; set; }

        [Inject]
        public HideElementSignal hideElementSignal { get; set; }

        [Inject]
        public ShowRulesSignal showRulesSignal { get; set; }


        public override void Execute()
        {
            CalvotoBinder binder = model.GetBinder(keyword.GetLinkText());
            // Binders already found are skipped silently, before any sound plays.
            if (model.FoundBinders.IndexOf(binder) > -1) return; 
            Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_RechercheOuverture);
            // When GetBinder returns null, the opening sound has played but nothing is selected
            // and no analytics event is sent.
            if (binder != null)
            {
                HA.I.CalvotoClickOnParagraph((int)model.CurrentSource.Id, (int)binder.Id);
                model.CurrentBinder = binder;
                binder.LinkInfo = keyword;
                selectedBinderSignal.Dispatch(binder);
                Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_ParagrapheSelection);
                showRulesSignal.Dispatch(true);
            }
        }
    }
}
