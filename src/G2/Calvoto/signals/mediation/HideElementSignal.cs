/*
 * Signal naming which selectable element type, or All, should be hidden.
 */
using G2.Calvoto.constants;
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.mediation
{
    public class HideElementSignal : Signal<SelectableElementType>
    {
    }
}
