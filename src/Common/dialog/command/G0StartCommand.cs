/*
 * Starts the chained run by dispatching G0RunDialogSignal with the model's first sequence; each
 * run then advances to the next.
 */
using Common.dialog.model;
using Common.dialog.signal;
using strange.extensions.command.impl;
using UnityEngine;

namespace Common.dialog.command
{
    public class G0StartCommand : Command
    {

        [Inject]
        public IG0Model model { get; set; }

        [Inject]
        public G0RunDialogSignal runDialogSignal { get; set; }

        public override void Execute()
        {
            Debug.Log("G0 Start Command");
            runDialogSignal.Dispatch(model.FirstSequence);
        }
    }
}
