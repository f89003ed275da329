/*
 * Parameterless signal that runs CompareSelectionCommand through the G2 context binding.
 */
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.controller
{
    public class CompareSelectionSignal : Signal
    {
    }
}
