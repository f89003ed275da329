/*
 * Connects the article text view to signals. Words clicked in the view go out as
 * KeywordSelectedSignal. Incoming article fills, level keyword colours, per-link recolours and
 * link disabling are passed on to the view. On registration it gives the view the model's
 * found-keyword list, and OnRemove detaches each listener that OnRegister added, in the same
 * order.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using G1.Calvoto.signals.controller;
using G1.Calvoto.model;
using strange.extensions.signal.impl;
using G1.Calvoto.signals.mediation;
using TMPro;
using Common.model.xml;
using Common.signals;

namespace G1.Calvoto.view
{
  public class ArticleTextMediator : Mediator
  {
    [Inject]
    public ArticleTextView view{get;set;}

    [Inject]
    public KeywordSelectedSignal linkSelectedSignal{get;set;}
    [Inject]
    public FillArticleSignal fillArticleSignal{get;set;}
    [Inject]
    public UpdateKeywordColorFromPanelSignal UpdateKeywordColorFromPanelSignal{get;set;}
    [Inject]
    public KeywordColorSignal keywordColorSignal{get;set;}
    [Inject]
    public DisableKeywordSignal disableKeywordSignal { get; set; }
    [Inject]
    public ICalvotoModel model { get; set; }

    public override void OnRegister()
    {
      Debug.Log("KeywordSelectionMediator OnRegister");
      view.WordSelected.AddListener(wordSelected);
      fillArticleSignal.AddListener(fillArticleText);
      UpdateKeywordColorFromPanelSignal.AddListener(changeKeywordColor);
      keywordColorSignal.AddListener(fillKeywordColors);
      disableKeywordSignal.AddListener(disableKeyword);
      // The model returns its own list rather than a copy, so keywords found later are added to
      // this same object.
      view.FoundKeywords = model.KeywordsFound;
    }

    public override void OnRemove()
    {
      view.WordSelected.RemoveListener(wordSelected);
      fillArticleSignal.RemoveListener(fillArticleText);
      UpdateKeywordColorFromPanelSignal.RemoveListener(changeKeywordColor);
      keywordColorSignal.RemoveListener(fillKeywordColors);
      disableKeywordSignal.RemoveListener(disableKeyword);
    }

    private void wordSelected(TMP_LinkInfo link)
    {
      Debug.Log("Word selected: " + link.GetLinkText());
      linkSelectedSignal.Dispatch(link);
    }

    /// <summary>
    /// clickActive is applied even when article is null, so a null article can toggle clicking
    /// without replacing the displayed text.
    /// </summary>
    public void fillArticleText(CalvotoArticle article, bool clickActive)
    {
      view.ClickActive = clickActive;
      if (article != null)
      {
        view.FillArticleText(article.ArticleContent);
      }
    }

    public void changeKeywordColor(Color32 color, TMP_LinkInfo keyword)
    {
      view.UpdateKeywordColorFromSlider(keyword, color);
    }
     public void fillKeywordColors(CalvotoKeywordColors colors)
     {
       view.KeywordColors = colors;
     }

     public void disableKeyword(TMP_LinkInfo linkInfo)
     {
       view.AddDisabledLink(linkInfo);
     }
  }
}
