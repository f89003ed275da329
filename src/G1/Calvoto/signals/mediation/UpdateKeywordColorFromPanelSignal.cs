/*
 * Carries a colour and a link that ArticleTextMediator passes to the view for recolouring.
 */
using G1.Calvoto.model;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace G1.Calvoto.signals.mediation
{
    public class UpdateKeywordColorFromPanelSignal : Signal<Color32, TMP_LinkInfo> { }
}
