/*
 * A StrangeIoC signal with no payload; listeners receive no arguments.
 */
using strange.extensions.signal.impl;

namespace G1.Calvoto.signals.mediation
{
    public class WinCanvasSignal : Signal { }
}
