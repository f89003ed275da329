/*
 * Parameterless signal announcing that the set of found binders changed.
 */
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.mediation
{
    public class UpdateFoundBindersSignal : Signal
    {
    }
}
