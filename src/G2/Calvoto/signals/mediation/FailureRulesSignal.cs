/*
 * Parameterless signal that carries no data to its listeners.
 */
using G2.Calvoto.model.xml;
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.mediation
{
    public class FailureRulesSignal : Signal
    {
    }
}
