/*
 * Connects the article view to source and keyword events. Each UpdateSourceSignal makes the view
 * start showing the source's article content and provider name. Keyword link clicks in the view
 * are relayed as ArticleLinkClickedSignal, and KeywordColorSignal updates the view's colours. At
 * registration the view also receives the model's FoundBinders.
 */
using TMPro;
using UnityEngine;
using Common.model.xml;
using strange.extensions.mediation.impl;
using G2.Calvoto.model;
using G2.Calvoto.signals.controller;
using G2.Calvoto.signals.mediation;

namespace G2.Calvoto.view.mediators
{
    public class ArticleContentMediator : Mediator
    {
        [Inject]
        public ArticleContentView view { get; set; } 

        [Inject]
        public UpdateSourceSignal updateSourceSignal { get;set; }
        
        [Inject]
        public ArticleLinkClickedSignal articleLinkClickedSignal { get;set; }

        [Inject]
        public Common.signals.KeywordColorSignal keywordColorSignal { get; set; }
        
        [Inject]
        public IG2Model model { get;set; }

        //-------------------------------------

        public override void OnRegister()
        {
            Debug.Log("ArticleContentMediator::OnRegister");
            updateSourceSignal.AddListener(updateView);

            view.KeywordClick.AddListener(keywordClicked);
            keywordColorSignal.AddListener(updateColors);

            // FoundBinders is assigned once at registration, not on each source update.
            view.FoundBinders = model.FoundBinders;
        }

        public override void OnRemove()
        {
            updateSourceSignal.RemoveListener(updateView);

            view.KeywordClick.RemoveListener(keywordClicked);
            keywordColorSignal.RemoveListener(updateColors);
        }

        public void updateView(CalvotoSource source)
        {
            // Only the content and provider name are passed on, not the whole source.
            view.LaunchUpdateArticle(source.ArticleContent, source.ProviderName);
        }

        public void keywordClicked(TMP_LinkInfo keyword)
        {
            // The TMP_LinkInfo is passed on unchanged.
            articleLinkClickedSignal.Dispatch(keyword);
        }

        public void updateColors(CalvotoKeywordColors colors)
        {
            view.Colors = colors;
        }
    }
}
