using strange.extensions.mediation.impl;
using G2.Calvoto.signals.controller;

namespace G2.Calvoto.view.mediators
{
    public class FeedbackErrorMediator : Mediator
	{
        [Inject]
		public FeedbackErrorView view { get; set; }

        [Inject]
		public SubruleClickedErrorSignal showRulesSignal { get; set; }

		public override void OnRegister()
		{	
			showRulesSignal.AddListener (activateFeedback);
		}

		public override void OnRemove()
		{	
			showRulesSignal.RemoveListener (activateFeedback);
		}

		private void activateFeedback()
		{	
			view.activateFeedback ();
		}
	}
}
