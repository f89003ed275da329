/*
 * Drives one rule icon, identified by view.Id. FeedRulesSignal sets its description and enabled
 * state from the rule with the same Id. DisplaySubRuleSignal opens this icon's sub-rules only when
 * the id matches and closes them otherwise. HideElementSignal with type SubRule or All closes open
 * sub-rules, and ShowRulesSignal shows or hides the icon. Clicks go out as ViewClickSignal with
 * view.Id and type Rule.
 */
using System.Collections.Generic;
using G2.Calvoto.view.go;
using G2.Calvoto.constants;
using strange.extensions.mediation.impl;
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;
using G2.Calvoto.signals.controller;

namespace G2.Calvoto.view.mediators
{
	public class RuleIconMediator : Mediator
	{
        [Inject]
		public RuleIconView view { get; set; }

        [Inject]
		public FeedRulesSignal feedRulesSignal { get; set; }

        [Inject]
		public ViewClickSignal viewClickSignal { get; set; }

        [Inject]
		public DisplaySubRuleSignal displaySubRuleSignal { get; set; }

		[Inject]
		public HideElementSignal hideElementSignal { get; set; }

		[Inject]
		public ShowRulesSignal showRulesSignal { get; set; }

		public override void OnRegister()
		{
			view.Click.AddListener (dispatchClick);
			feedRulesSignal.AddListener (updateView);
			displaySubRuleSignal.AddListener (showSubRule);
			hideElementSignal.AddListener (hideElement);
			showRulesSignal.AddListener (showRules);
		}

		public override void OnRemove()
		{	
			view.Click.RemoveListener (dispatchClick);
			feedRulesSignal.RemoveListener (updateView);
			displaySubRuleSignal.RemoveListener (showSubRule);
			hideElementSignal.RemoveListener (hideElement);
			showRulesSignal.RemoveListener (showRules);
		}

        //-------------

		public void dispatchClick(uint ruleId)
		{	
			// The ruleId argument is not read; the view's own Id is sent instead.
			viewClickSignal.Dispatch (view.Id, SelectableElementType.Rule);
		}

		public void updateView(List<CalvotoRule> listCalvotoRules)
		{	
			// When several rules share this Id, the last one wins. With no match, the view is left
			// unchanged.
			foreach(CalvotoRule rule in listCalvotoRules)
			{	
				if (rule.Id == view.Id)
				{	
					view.Text = rule.Description;
					view.Enabled = rule.Enabled;
				}
			}
		}

		public void showSubRule(uint ruleId)
		{	
			// Every icon receives this signal, so the matching icon opens while all the others
			// close. With unique ids, at most one icon shows sub-rules.
			if (view.Id == ruleId)
			{
				view.ShowSubRules = true;
			}else
			{
				view.ShowSubRules = false;
			}
		}

		public void hideElement(SelectableElementType type)
		{	
			
			// Hide requests reach the view only when its sub-rules are showing.
			if (view.ShowSubRules)
			{	
				if (type == SelectableElementType.SubRule || type == SelectableElementType.All)
				{
					view.ShowSubRules = false;
				}
			}
		}
		
		public void showRules(bool active)
		{	
			// Shows or hides the whole icon, independently of the sub-rule state.
			view.Active = active;
		}
	}
}
