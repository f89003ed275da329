/*
 * Shows a source's article in a TextMeshPro text whose link tags are keywords, recolouring them
 * every frame and reporting clicks. Update returns early until Colors is set and then reads
 * FoundBinders for each link, so FoundBinders must be set by then. A click on a link dispatches
 * that link's TMP_LinkInfo through KeywordClick.
 */
using System.Collections.Generic;
using Common;
using Common.model.xml;
using G2.Calvoto.model;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace G2.Calvoto.view
{
    public class ArticleContentView : View, IPointerClickHandler
    {
        public TextMeshProUGUI ProviderText;

        public Signal<TMP_LinkInfo> KeywordClick = new Signal<TMP_LinkInfo>();

        public List<CalvotoBinder> FoundBinders { get; set; }

        private TextMeshProUGUI tmp;
        private CalvotoKeywordColors colors;

        [PostConstruct]
        public void Initialize()
        {
            tmp = GetComponent<TextMeshProUGUI>();
        }

        public CalvotoKeywordColors Colors
        {
            set { colors = value; }
        }

        public void LaunchUpdateArticle(string articleContent, string providerName)
        {
            Debug.Log("Filling source text from " + providerName);
            // Clears the old link table before setting new text, so Update skips colouring until
            // the new text is regenerated rather than colouring the previous article's links.
            tmp.textInfo.linkInfo = new TMP_LinkInfo[0];
            tmp.text = articleContent;
            ProviderText.text = providerName;
        }

        void Update()
        {
            if (colors == null || tmp.textInfo.linkInfo.Length == 0)
                return;

            int hoveringLinkIndex = CalvotoUtilities.GetLinkIndexUnderMouse(tmp);
            for (int i = 0; i < tmp.textInfo.linkInfo.Length; ++i)
            {
                TMP_LinkInfo link = tmp.textInfo.linkInfo[i];
                string linkText = CalvotoUtilities.GetLinkText(link);
                if (linkText == null)
                    continue;

                // Found binders take priority over hover, so a found keyword keeps its colour
                // under the mouse. Other links go back to the default colour every frame, which
                // undoes the hover colour once the mouse leaves.
                if (FoundBinders.Exists(binder => binder.HasText(linkText)))
                    CalvotoUtilities.UpdateTMPLinkColor(tmp, link, colors.Found);
                else if (i == hoveringLinkIndex)
                    CalvotoUtilities.UpdateTMPLinkColor(tmp, link, colors.Hover);
                else
                    CalvotoUtilities.UpdateTMPLinkColor(tmp, link, colors.Default);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            int linkIndex = CalvotoUtilities.GetLinkIndexUnderMouse(tmp);
            if (linkIndex > -1)
            {
                KeywordClick.Dispatch(tmp.textInfo.linkInfo[linkIndex]);
            }
        }
    }
}
