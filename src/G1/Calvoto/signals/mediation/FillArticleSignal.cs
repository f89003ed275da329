/*
 * Carries an article and a click-enable flag, which ArticleTextMediator applies to the view.
 */
using G1.Calvoto.model;
using strange.extensions.signal.impl;

namespace G1.Calvoto.signals.mediation
{
    public class FillArticleSignal : Signal<CalvotoArticle,bool>{}
}
