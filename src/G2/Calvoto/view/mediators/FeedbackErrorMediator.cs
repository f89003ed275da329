/*
 * Turns each SubruleClickedErrorSignal into a call to the error view's activateFeedback. The
 * listener lives only between OnRegister and OnRemove.
 */
using strange.extensions.mediation.impl;
using G2.Calvoto.signals.controller;

namespace G2.Calvoto.view.mediators
{
    public class FeedbackErrorMediator : Mediator
	{
        [Inject]
		public FeedbackErrorView view { get; set; }

        [Inject]
		public SubruleClickedErrorSignal subruleClickedErrorSignal { get; set; }

		public override void OnRegister()
		{	
			subruleClickedErrorSignal.AddListener (activateFeedback);
		}

		public override void OnRemove()
		{	
			subruleClickedErrorSignal.RemoveListener (activateFeedback);
		}

		private void activateFeedback()
		{	
			view.activateFeedback ();
		}
	}
}
