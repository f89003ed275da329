/*
 * Signal carrying the TextMeshPro link that was clicked in an article.
 */
using TMPro;
using strange.extensions.signal.impl;

namespace G2.Calvoto.signals.controller
{
    public class ArticleLinkClickedSignal : Signal<TMP_LinkInfo>
    {
    }
}
