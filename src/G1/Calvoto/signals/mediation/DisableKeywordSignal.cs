/*
 * Carries a TMP_LinkInfo that ArticleTextMediator adds to the view's disabled links.
 */
using G1.Calvoto.model;
using strange.extensions.signal.impl;
using TMPro;

namespace G1.Calvoto.signals.mediation
{
  public class DisableKeywordSignal : Signal<TMP_LinkInfo>{}
}
