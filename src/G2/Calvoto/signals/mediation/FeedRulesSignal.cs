/*
 * Signal carrying the level's rule list to the views that display rules.
 */
using System.Collections.Generic;
using G2.Calvoto.model;
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.mediation
{
    public class FeedRulesSignal : Signal<List<CalvotoRule>>
    {
    }
}
