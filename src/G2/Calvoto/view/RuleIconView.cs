/*
 * A clickable rule icon identified by Id. Its text turns grey when the icon is disabled, and
 * clicks are dispatched with the Id only while it is enabled. Its sub-rule object can be shown or
 * hidden.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace G2.Calvoto.view
{
    public class RuleIconView : View, IPointerClickHandler
    {
        public uint Id;

        public TextMeshProUGUI text;

        public GameObject SubRules;

        public Signal<uint> Click = new Signal<uint>();

        private bool _enabled = true;

        public string Text { set { text.text = value; } }

        public bool Enabled
        {
            set
            {
                _enabled = value;
                // The text is white when enabled and mid grey at full opacity when disabled.
                text.color = value ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
            }
        }

        public bool ShowSubRules
        {
            get { return SubRules.activeSelf; }
            set { SubRules.SetActive(value); }
        }

        public bool Active
        {
            set { gameObject.SetActive(value); }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // A disabled icon ignores clicks without any feedback.
            if (_enabled)
                Click.Dispatch(Id);
        }
    }
}
