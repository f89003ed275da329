/*
 * Picks the article for a keyword id, using -1 for the model's first article, and makes it
 * current. It recounts the article's remaining keywords from its links and dispatches
 * FillArticleSignal with the clickActive flag unchanged.
 */
using UnityEngine;
using strange.extensions.command.impl;
using G1.Calvoto.model;
using G1.Calvoto.signals.mediation;

namespace G1.Calvoto.command
{
    public class DisplayArticleCommand : Command
    {
        [Inject]
        public int keywordId { get; set; }

        [Inject]
        public bool clickActive { get; set; }

        [Inject]
        public ICalvotoModel model { get; set; }

        [Inject]
        public FillArticleSignal fillArticleSignal { get; set; }

        public override void Execute()
        {
            // A keyword id of -1 selects the first article; any other id is looked up.
            CalvotoArticle article = keywordId == -1 ? model.FirstArticle : model.GetArticle(keywordId);
            // When no article is found, the command only logs, and neither the current article nor
            // the view changes.
            if (article == null)
            {
                Debug.Log("No article for keyword id " + keywordId);
                return;
            }

            Debug.Log("DisplayArticleCommand: article of keyword id " + keywordId);
            model.CurrentArticle = article;
            article.RemainingKeywords = model.CheckArticleLinks(article.Links);
            fillArticleSignal.Dispatch(article, clickActive);
        }
    }
}
