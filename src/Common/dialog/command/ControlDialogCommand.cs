/*
 * Shows a dialog sequence and, when a resume callback is supplied, keeps both itself and the
 * calling command alive until DialogEndedSignal fires, then calls the callback and releases both.
 * When the global IgnoreDialog flag is set, the sequence's special-action signal is fired if it
 * has one, and execution finalizes at once. A null sequence finalizes with hasDialog false.
 */
using Common.dialog.model.xml;
using Common.dialog.signal;
using strange.extensions.command.impl;
using UnityEngine;

namespace Common.dialog.command
{
	public class ControlDialogCommand : Command {
		[Inject]
		public DialogSequence sequence {get;set;}
		[Inject]
		public ResumeExecutionAfterDialog resumeExecutionDelegate {get;set;}
		[Inject]
		public Command command {get;set;}
		[Inject]
		public DisplayDialogSignal displayDialogSignal {get;set;}
		[Inject]
		public DialogEndedSignal dialogEndedSignal {get;set;}

		#region implemented abstract members of Command
		public override void Execute ()
		{
			Debug.Log("Displaying dialog for Sequence : "+(sequence == null ? "null" : sequence.Id + string.Empty));
			if (Menu.model.CalvotoCameras.IgnoreDialog) {
				if (sequence != null && sequence.HasSpecialActionDispatch) {
					sequence.SpecialActionDispatch.Dispatch ();
				}
				finalizeExecution ();
				return;
			}
			if (sequence != null) {
				if (resumeExecutionDelegate == null) {
					
					// With no callback the dialog is only displayed and nothing waits for its end.
					displayDialogSignal.Dispatch (sequence);
				}
				else {
					// Both commands are retained so the command pipeline keeps them while the
					// dialog runs; finalizeExecution releases both.
					command.Retain ();
					Retain ();
					// AddOnce drops the listener after the first dispatch, so later dialogs don't
					// finalize this command again.
					dialogEndedSignal.AddOnce (delegate() {
						finalizeExecution ();
					});
					displayDialogSignal.Dispatch (sequence);
				}

			} else {
				finalizeExecution (false);	
			}
		}

		#endregion
		/// <summary>
		/// hasDialog is false only from the null-sequence branch; the skip and normal paths pass
		/// the default true.
		/// </summary>
		public void finalizeExecution(bool hasDialog = true)
		{
			dialogEndedSignal.RemoveListener(delegate() {
				finalizeExecution();
			});
			resumeExecutionDelegate.Invoke (hasDialog);
			command.Release ();
			Release ();
		}
	}
}
