/*
 * Routes view clicks by element type. A rule click opens its sub-rules. A sub-rule click stores it
 * as the selected sub-rule and then requests a comparison if a binder is selected, or signals an
 * error otherwise. A source icon click switches the current source and refreshes the rule and
 * source views; a hint click shows the hint dialog for the current source's next critical binder.
 * Keyword and query clicks do nothing here.
 */
using strange.extensions.command.impl;
using G2.Calvoto.constants;
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using G2.Calvoto.signals.controller;
using Common.dialog.signal;
using Common.dialog.model.xml;

namespace G2.Calvoto.command
{
    public class ViewClickedCommand : Command
    {
        [Inject]
        public uint id { get; set; }

        [Inject]
        public SelectableElementType type { get; set; }

        [Inject]
        public IG2Model model { get; set; }

        [Inject]
        public UpdateSourceSignal updateSourceSignal { get; set; }

        [Inject]
        public DisplaySubRuleSignal displaySubRuleSignal { get; set; }

        [Inject]
        public HideElementSignal hideElementSignal { get; set; }

        [Inject]
        public CompareSelectionSignal compareSelectionSignal { get; set; }

        [Inject]
        public SubruleClickedErrorSignal subruleClickedErrorSignal { get; set; }

        [Inject]
        public DisplayDialogSignal displayDialogSignal { get; set; }

        [Inject]
        public FeedRulesSignal feedRulesSignal { get; set; }

        public override void Execute()
        {
            UnityEngine.Debug.Log("View type " + type + " clicked !!");

            // Shared by the SourceIcon and Hint branches; in Hint it holds the current source, not
            // a new one.
            CalvotoSource nextSource;

            switch (type)
            {
                case SelectableElementType.Keyword:
                case SelectableElementType.KeywordQuery:
                case SelectableElementType.Query:
                    break;
                case SelectableElementType.Rule:
                    // The query panel is hidden before the sub-rules of rule id are displayed.
                    hideElementSignal.Dispatch(SelectableElementType.Query);
                    displaySubRuleSignal.Dispatch(id);
                    Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_OuvertureOngletRegle);
                    break;
                case SelectableElementType.SubRule:
                    CalvotoSubRule subRule = this.model.GetSubRule(id);
                    // An unknown sub-rule id returns early and leaves the previous selection in
                    // place.
                    if (subRule == null) { UnityEngine.Debug.Log("can't find subrule, selected nothing"); return; }
                    this.model.CurrentSelectedSubRule = subRule;
                    
                    // A sub-rule picked with no binder selected stays stored in the model, but
                    // only the error signal fires.
                    if (this.model.CurrentBinder != null)
                    {
                        Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_SelectionRegle);
                        compareSelectionSignal.Dispatch();
                    }
                    else
                    {
                        subruleClickedErrorSignal.Dispatch();
                    }
                    break;
                case SelectableElementType.SourceIcon:
                    nextSource = this.model.GetSource(id);
                    if (nextSource == null) { UnityEngine.Debug.Log("can't find source, selected nothing"); return; }

                    // VisitedSources chooses the sound: a source seen before plays the change
                    // sound, while a first visit plays the new-article sound and is recorded.
                    if (this.model.VisitedSources.Contains(nextSource))
                    {
                        Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_ChangementArticle);
                    }
                    else
                    {
                        Singleton<MusicManager>.Instance.LaunchSound(SoundsEnum.G2_NouvelArticle);
                        this.model.VisitedSources.Add(nextSource);
                    }
                    
                    // The new source is set, its rules are disabled and the holders reset, and
                    // only then are the rules and source sent to the views.
                    this.model.CurrentSource = nextSource;
                    this.model.DisableRulesForCurrentSource();
                    this.model.ResetHolders();
                    feedRulesSignal.Dispatch(this.model.Rules);
                    updateSourceSignal.Dispatch(this.model.CurrentSource);
                    hideElementSignal.Dispatch(SelectableElementType.Query);
                    hideElementSignal.Dispatch(SelectableElementType.SelectedElement);
                    break;
                case SelectableElementType.Hint:
                    nextSource = this.model.CurrentSource;
                    // With no next critical binder, the hint click does nothing, and no analytics
                    // event is sent.
                    CalvotoBinder binder = nextSource.NextCriticalBinder;
                    if (binder != null)
                    {
                        Common.analytics.HA.I.CalvotoClickOnHint((int)binder.Id);
                        displayDialogSignal.Dispatch(this.model.GetDialog(binder.HintDialogId));
                    }
                    break;
                default: break;
            }
        }

    }

}
