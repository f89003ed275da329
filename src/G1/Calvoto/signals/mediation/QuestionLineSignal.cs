/*
 * Carries a QuestionLine. StartGameCommand sends the level's question line when the game starts.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;
using Scripts.G1.Calvoto.model.xml;

namespace G1.Calvoto.signals.mediation
{
  public class QuestionLineSignal : Signal<QuestionLine>{}
}
