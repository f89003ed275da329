/*
 * Signal carrying a clicked element's id and its selectable element type.
 */
using G2.Calvoto.constants;
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.controller
{
    public class ViewClickSignal : Signal<uint, SelectableElementType>
    {
    }
}
