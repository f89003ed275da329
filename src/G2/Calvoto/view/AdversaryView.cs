/*
 * View whose write-only Text property sets the displayed TextMeshPro text.
 */
using strange.extensions.mediation.impl;
using TMPro;

namespace G2.Calvoto.view
{
    public class AdversaryView : View
    {
        public TextMeshProUGUI text;

        public string Text { set { text.text = value; } }
    }
}
