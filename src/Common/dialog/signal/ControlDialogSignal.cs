/*
 * Carries a sequence, the callback to run after it, and the command to retain.
 */
using Common.dialog.command;
using Common.dialog.model.xml;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace Common.dialog.signal
{
    public class ControlDialogSignal : Signal<DialogSequence, ResumeExecutionAfterDialog, Command>
    {
    }
}
