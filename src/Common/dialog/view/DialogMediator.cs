/*
 * Connects the dialog view to the signal bus. Display and set signals are forwarded to the view.
 * The view's finished event becomes DialogEndedSignal, which lets a waiting ControlDialogCommand
 * resume. On registration, it copies dialog-mode flags from the main model when one exists.
 * OnRemove cleans up the view and detaches the same three listeners it added.
 */
using Common.dialog.model.xml;
using Common.dialog.signal;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using Menu.constant;


namespace Common.dialog.view
{
    public class DialogMediator : Mediator
    {
        [Inject]
        public DisplayDialogSignal displayDialogSignal { get; set; }

        [Inject]
        public DialogEndedSignal dialogEndedSignal { get; set; }

        [Inject]
        public SetDialogSignal setDialogSignal { get; set; }

        [Inject]
        public DialogView view { get; set; }

        [Inject]
        public IInjectionBinder injector {get; set;}

        public override void OnRegister()
        {
            displayDialogSignal.AddListener(displayDialog);
            setDialogSignal.AddListener(setDialog);
            view.SequenceFinished.AddListener(sequenceFinished);
            // When no main model is returned, IsG0 and IsNextChapterG0 keep the values the view
            // already has.
            var mainmodel = CalvotoUtilities.GetMainModel(injector);
            if (mainmodel != null)
            {
                view.IsG0 = mainmodel.IsInDialog;
                // This is true when the current chapter's type is StorySoFar, or when the main
                // model reports that the next chapter is G0.
                view.IsNextChapterG0 = mainmodel.GetCurrentChapter().Type == GameModeType.StorySoFar || mainmodel.IsNextChapterG0;
            }
        }

        public override void OnRemove()
        {
            view.CleanUp();
            displayDialogSignal.RemoveListener(displayDialog);
            setDialogSignal.RemoveListener(setDialog);
            view.SequenceFinished.RemoveListener(sequenceFinished);
        }

        public void setDialog(DialogSequence dialogSequence)
        {
            view.SetStartDialog(dialogSequence);
        }

        public void displayDialog(DialogSequence sequence)
        {            
            view.DisplaySequence(sequence);            
        }

        public void sequenceFinished()
        {
			Debug.Log("Sequence finished here");
            dialogEndedSignal.Dispatch();
        }
    }
}
