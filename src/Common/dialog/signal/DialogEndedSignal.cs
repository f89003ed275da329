/*
 * Parameterless; the mediator dispatches it when the view finishes a sequence.
 */
using strange.extensions.signal.impl;

namespace Common.dialog.signal
{
    public class DialogEndedSignal : Signal
    {
    }
}
