/*
 * Carries the matched keyword's id and is dispatched by a successful KeywordCheck.
 */
using G1.Calvoto.model;
using strange.extensions.signal.impl;
using TMPro;

namespace G1.Calvoto.signals.controller
{
    public class KeywordFoundSignal : Signal<int> { }
}
