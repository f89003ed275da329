/*
 * Keeps one sub-rule view in step with the rule data. When rules are fed, the view takes the text
 * of the sub-rule whose Id matches its own. Its clicks are sent as ViewClickSignal with type
 * SubRule.
 */
using System.Collections.Generic;
using G2.Calvoto.constants;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view.mediators
{
    public class SubRuleMediator : Mediator
    {
        [Inject]
        public SubRuleView view { get; set; }

        [Inject]
        public ViewClickSignal viewClickSignal { get; set; }

        [Inject]
        public FeedRulesSignal feedRulesSignal { get; set; }

        public override void OnRegister()
        {
            view.Click.AddListener(dispatchClick);
            feedRulesSignal.AddListener(updateView);
        }

        public override void OnRemove()
        {
            view.Click.RemoveListener(dispatchClick);
            feedRulesSignal.RemoveListener(updateView);
        }

        public void dispatchClick()
        {
            viewClickSignal.Dispatch(view.Id, SelectableElementType.SubRule);
        }

        public void updateView(List<CalvotoRule> rules)
        {
            // All rules are scanned. If several sub-rules share the id, the last one wins, and
            // with no match the text is left as it was.
            foreach (CalvotoRule rule in rules)
            {
                CalvotoSubRule subRule = rule.SubRules.Find(i => i.Id == view.Id);
                if (subRule != null)
                    view.Text = subRule.Text;
            }
        }
    }
}
