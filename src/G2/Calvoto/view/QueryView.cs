/*
 * Clickable query panel. Setters fill its title and content texts, Active shows or hides the whole
 * object, and any pointer click on it dispatches Click.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine.EventSystems;

namespace G2.Calvoto.view
{
    public class QueryView : View, IPointerClickHandler
    {
        public TextMeshProUGUI TitleText;
        public TextMeshProUGUI ContentText;

        public Signal Click = new Signal();

        public bool Active
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public string Title { set { TitleText.text = value; } }

        public string Text { set { ContentText.text = value; } }

        /// <summary>
        /// There is no state check here: a click is forwarded whenever the object receives it.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            Click.Dispatch();
        }
    }
}
