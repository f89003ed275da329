/*
 * Carries the next sequence to run in the chained dialog flow.
 */
using Common.dialog.model.xml;
using strange.extensions.signal.impl;

namespace Common.dialog.signal
{
    public class G0RunDialogSignal : Signal<DialogSequence>
    {
    }
}
