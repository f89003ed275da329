/*
 * Applies a chosen complexity, but only while a keyword is selected. It stores the complexity,
 * marks it as selected, plays the closing sound, runs the model's keyword check and clears the
 * keyword selection.
 */
using UnityEngine;
using strange.extensions.command.impl;
using G1.Calvoto.model;

namespace G1.Calvoto.command
{
    public class ComplexitySelectedCommand : Command
    {
        [Inject]
        public float complexity { get; set; }

        [Inject]
        public ICalvotoModel model { get; set; }

        public override void Execute()
        {
            // A complexity signal that arrives with no keyword selected changes nothing.
            if (!model.KeywordSelected)
                return;

            Debug.Log("Complexity selected: " + complexity);
            model.CurrentSelectedComplexity = complexity;
            model.ComplexitySelected = true;
            MusicManager.Instance.LaunchSound(SoundsEnum.G1_FermetureGeneralSpecialise);
            model.KeywordCheck();
            // The selection is cleared after the check, so a repeated signal returns early at the
            // guard above.
            model.KeywordSelected = false;
        }
    }
}
