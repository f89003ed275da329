/*
 * Relays hint button clicks as a ViewClickSignal with id 0 and type Hint. It also resets the
 * button's timer whenever UpdateSourceSignal announces a new source.
 */
using UnityEngine;
using G2.Calvoto.view.go;
using G2.Calvoto.constants;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view.mediators
{
	public class HintButtonMediator : Mediator
	{
        [Inject]
		public HintButtonView view { get; set; }

        [Inject]
		public ViewClickSignal clickSignal { get; set; }

        [Inject]
		public UpdateSourceSignal updateSourceSignal { get; set;}

		public override void OnRegister()
		{
			view.Click.AddListener (viewClick);
            updateSourceSignal.AddListener (ResetTimer);
		}
		
		public override void OnRemove()
		{
			view.Click.RemoveListener (viewClick);
            updateSourceSignal.RemoveListener (ResetTimer);
		}

		public void viewClick()
		{	
			// Hint clicks always carry id 0, so the type alone identifies them.
			clickSignal.Dispatch(0, SelectableElementType.Hint);
		}

        /// <summary>
        /// The source argument is not read; only the arrival of a new source matters.
        /// </summary>
        public void ResetTimer(CalvotoSource source)
        {
            view.ResetTimer ();
        }
	}
}
