/*
 * View with write-only setters for the assertion line's text and for the sprite shown on its
 * image.
 */
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace G2.Calvoto.view
{
    public class AssertionLineView : View
    {
        public TextMeshProUGUI text;
        public UnityEngine.UI.Image image;

        public string Text { set { text.text = value; } }

        public Sprite Image { set { image.sprite = value; } }
    }
}
