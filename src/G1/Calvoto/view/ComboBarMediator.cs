/*
 * Connects the combo bar view and the model to PauseComboBarSignal. It subscribes pauseComboBar
 * when registered and unsubscribes it when removed, so the handler only runs while the mediator is
 * alive.
 */
using System;
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace G1.Calvoto.view
{
	public class ComboBarMediator : Mediator
	{
		private UInt32 _maxComboTime;

		[Inject]
        public ComboBarView view { get; set; }

		[Inject]
		public ICalvotoModel model { get; set; }

        [Inject]
        public PauseComboBarSignal pauseComboBarSignal { get; set; }

		public override void OnRegister()
		{
		    pauseComboBarSignal.AddListener(pauseComboBar);
		}

		public override void OnRemove()
		{
            pauseComboBarSignal.RemoveListener(pauseComboBar);
        }

	    private void pauseComboBar(Boolean pause)
	    {
        }
	}
}
