/*
 * Runs dialog sequences one after another. Each run passes its sequence, its ResumeExecution
 * callback and itself to ControlDialogSignal. When that dialog ends, the model supplies the
 * following sequence, and a new run is dispatched for it. After the last sequence, this command
 * releases itself and, if the context binds a main model, tells it that the run has ended.
 */
using Common.dialog.model;
using Common.dialog.model.xml;
using Common.dialog.signal;
using strange.extensions.command.impl;
using UnityEngine;
using Menu.model;
using strange.extensions.injector.impl;

namespace Common.dialog.command
{
    public class G0RunDialogCommand : Command
    {
        [Inject]
        public DialogSequence sequence { get; set; }

        [Inject]
        public ControlDialogSignal controlDialogSignal { get; set; }

        [Inject]
        public IG0Model model { get; set; }

        [Inject]
        public G0RunDialogSignal runDialogSignal { get; set; }

        public override void Execute()
        {
            // Passing this lets the control command retain and later release this command around
            // the dialog.
            controlDialogSignal.Dispatch(sequence, ResumeExecution, this);
        }

        public void ResumeExecution(bool hasDialog)
        {
            var nextSequence = model.GetNextSequence(sequence);
            if (nextSequence != null)
            {
                runDialogSignal.Dispatch(nextSequence);
            }
            else
            {
                EndG0();
            }
        }

        public void EndG0()
        {
            Release();

            IMainModel mainModel = null;
            // GetInstance throws InjectionException when IMainModel has no binding; that case is
            // logged and the end notification is skipped.
            try
            {
                mainModel = injectionBinder.GetInstance<IMainModel>();
            }
            catch (InjectionException exception)
            {
                Debug.Log("There's no main model in the context " + exception.Message);
            }

            if (mainModel != null)
                mainModel.EndG0Sequence();
        }
    }
}
