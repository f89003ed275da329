/*
 * Connects the complexity panel to the game. On register it gives the view the model's low, mid
 * and high complexity sprites. Slider moves are re-sent as ComplexitySliderValueSignal. Button
 * clicks are sent as ComplexitySelectedSignal with the slider value. Panel activation requests set
 * the animator trigger and may move, show and reset the panel. Victory starts the view's victory
 * feedback.
 */
using System;
using strange.extensions.mediation.impl;
using G1.Calvoto.signals.mediation;
using G1.Calvoto.signals.controller;
using G1.Calvoto.model;
using UnityEngine;

namespace G1.Calvoto.view
{

	public class ComplexityPanelMediator : Mediator
	{
		[Inject]
		public ActivatePanelSignal panelSignal { get; set; }

		[Inject]
		public ComplexitySelectedSignal complexitySignal { get; set; }
		
		[Inject]
		public ComplexityPanelView view { get; set; }

		[Inject]
		public ComplexitySliderValueSignal sliderValueSignal { get; set; }

		[Inject]
		public ICalvotoModel model {get; set;}

		[Inject]
		public VictorySignal victorySignal { get; set; }

        public override void OnRegister()
		{
			panelSignal.AddListener(activatePanel);
			view.LowComplexitySprite = model.LowComplexitySprite;
			view.MidComplexitySprite = model.MidComplexitySprite;
			view.HighComplexitySprite = model.HighComplexitySprite;
			view.click.AddListener(OnButtonClick);
            view.sliderValue.AddListener(sliderValueChange);
			victorySignal.AddListener(LaunchFeedbackVictory);
		}

		public override void OnRemove()
		{
			panelSignal.RemoveListener(activatePanel);
			view.click.RemoveListener(OnButtonClick);
            view.sliderValue.RemoveListener(sliderValueChange);
			victorySignal.RemoveListener(LaunchFeedbackVictory);
        }

		private void activatePanel(Vector3 position, String anim)
		{
			// The trigger is set for every request, including "WrongWord", before any other step.
			view.SetAnimatorTrigger(anim);
            // "WrongWord" only plays its animation; the panel is not moved or shown and no slider
            // value is sent.
            if(anim != "WrongWord")
            {
                // A zero position means the panel stays where it is.
                if (position != Vector3.zero)
                    view.gameObject.transform.position = position;

                view.gameObject.SetActive(true);

                if (anim == "Open")
                {
                    // Opening resets the slider to its midpoint 0.5 and shows the selected
                    // keyword's link text when a label is assigned.
                    view.slider.value = 0.5f;

                    if(view.SelectedWord != null)
                    {
                        view.SelectedWord.text = model.CurrentSelectedKeyword.GetLinkText();
                    }
                }

                // Sends the current value so listeners match the slider, e.g. 0.5 straight after
                // Open.
                sliderValueSignal.Dispatch(view.slider.value);
            }
		}

		public void OnButtonClick(float sliderValue)
		{
			complexitySignal.Dispatch(sliderValue);
		}

        public void sliderValueChange(float sliderValue)
		{
			sliderValueSignal.Dispatch(sliderValue);
		}

		void LaunchFeedbackVictory()
		{
			view.DisplayFeedbackVictory();
		}
	}
}
