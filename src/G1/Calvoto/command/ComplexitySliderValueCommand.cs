/*
 * Strange command that turns the injected slider value into a colour and dispatches it with the
 * model's selected keyword. While ComplexitySelected is set, the level's default colour is used
 * instead of the lerped one.
 */
using UnityEngine;
using strange.extensions.command.impl;
using G1.Calvoto.model;
using G1.Calvoto.signals.mediation;

namespace G1.Calvoto.command
{
    public class ComplexitySliderValueCommand : Command
    {
        [Inject]
        public float sliderValue { get; set; }

        [Inject]
        public ICalvotoModel model { get; set; }

        [Inject]
        public UpdateKeywordColorFromPanelSignal updateKeywordColorFromPanelSignal { get; set; }

        public override void Execute()
        {
            Color color = model.ComplexitySelected ? model.LevelColors.Default : model.LevelColors.GetLerped(sliderValue);
            updateKeywordColorFromPanelSignal.Dispatch(color, model.CurrentSelectedKeyword);
        }
    }
}
