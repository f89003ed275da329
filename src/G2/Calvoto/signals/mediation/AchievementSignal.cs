/*
 * Signal carrying an AchievementModel to listeners for achievement updates.
 */
using G2.Calvoto.model;
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.mediation
{
    public class AchievementSignal : Signal<AchievementModel>
    {
    }
}
