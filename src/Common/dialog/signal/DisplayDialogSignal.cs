/*
 * Carries the sequence the mediator passes to the view for display.
 */
using Common.dialog.model.xml;
using strange.extensions.signal.impl;

namespace Common.dialog.signal
{
    public class DisplayDialogSignal : Signal<DialogSequence>
    {
    }
}
