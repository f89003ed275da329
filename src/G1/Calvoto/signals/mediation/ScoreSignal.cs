/*
 * Carries the running score that AddFoundKeyword dispatches after each new keyword.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;

namespace G1.Calvoto.signals.mediation
{
  public class ScoreSignal : Signal<uint>{}
}
