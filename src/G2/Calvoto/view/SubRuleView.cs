/*
 * Exposes a clickable sub-rule entry. Text writes to the TextMeshPro label, and each pointer click
 * dispatches the parameterless Click signal, so listeners must read Id themselves.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace G2.Calvoto.view
{
    public class SubRuleView : View, IPointerClickHandler
    {
        public uint Id;

        public string Text { set { text.text = value; } }

        public TextMeshProUGUI text;

        public Signal Click = new Signal();

        public void OnPointerClick(PointerEventData eventData)
        {
            Click.Dispatch();
        }
    }
}
