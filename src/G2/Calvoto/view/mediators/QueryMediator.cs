/*
 * Controls the query panel. Selecting a binder hides sub-rules, fills the title and text, and
 * opens the panel after a delay. HideElementSignal with type Query or All closes the panel while
 * it is open.
 */
using Common.dialog.command;
using Common.dialog.view;
using G2.Calvoto.constants;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace G2.Calvoto.view.mediators
{
	public class QueryMediator : Mediator
	{	
		[Inject]
		public QueryView view { get; set; }

        [Inject]
		public ViewClickSignal clickedSignal { get; set; }

		[Inject]
		public HideElementSignal hideElementSignal { get; set; }

		[Inject]
		public SelectedBinderSignal selectedBinderSignal { get; set; }

		public override void OnRegister()
		{
			Debug.Log ("QueryMediator::OnRegister");
			view.Click.AddListener (dispatchClick);
			hideElementSignal.AddListener (hideElement);
			selectedBinderSignal.AddListener (updateTitle);
		}

		public override void OnRemove()
		{
			view.Click.RemoveListener (dispatchClick);
			hideElementSignal.RemoveListener (hideElement);
			selectedBinderSignal.RemoveListener (updateTitle);
		}

        //-------------------------------------

		public void updateTitle(CalvotoBinder binder)
		{	
			// Sub-rules are hidden at once, before the delayed open.
			hideElementSignal.Dispatch (SelectableElementType.SubRule);
			view.Title = "Recherche : " + binder.ShortDescription;
			view.Text = binder.QueryContent;
			// _openView runs later through DelayAnimation with 0.6f, so the panel opens after the
			// title and text are already set.
			DelayAnimation.Instance.Wait (_openView, 0.6f);
		}

		public void dispatchClick()
		{	
		}

		public void hideElement(SelectableElementType type)
		{	
			// Closing is skipped when the panel is already inactive, so the Active setter is not
			// called for nothing.
			if (view.Active)
			{
				if (type == SelectableElementType.Query || type == SelectableElementType.All)
				{	
					view.Active = false;
				}
			}
		}
		private void _openView()
		{
			view.Active = true;
			
			// Sub-rules are hidden again once the panel is open, which also closes any opened
			// during the wait.
			hideElementSignal.Dispatch (SelectableElementType.SubRule);
		}
	}
}
