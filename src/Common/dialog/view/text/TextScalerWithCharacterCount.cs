/*
 * Sizes a legacy Text by both canvas width and the length of the text it currently shows.
 * UpdateScale picks a resolution band, falling back to the first band when none contains the
 * CanvasScaler reference width, then picks the first character-count band holding the text length.
 * Start runs it once; code that changes the text must call UpdateScale again to resize.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Common.dialog.view.text
{
    [ExecuteInEditMode]
    public class TextScalerWithCharacterCount : MonoBehaviour
    {
        public List<FontSizePerResolutionAndCharacterCount> sizes = new List<FontSizePerResolutionAndCharacterCount>();
        // Update is called once per frame
        void Update()
        {
        }

        void Start()
        {
            UpdateScale();
        }

        public void UpdateScale() {
            if (sizes.Count == 0) return;
            
            Text textComponent = GetComponent<Text>();
            if (textComponent == null)
            {
                Debug.LogError("Ce composant est censé être posé sur un champ de texte");
                return;
            }

            int screenWidth = Camera.main.pixelWidth;
            var sizePerResolution = sizes[0];
            float width = GetComponentInParent<CanvasScaler>().referenceResolution.x;
            for(int i = 0; i < sizes.Count; i += 1) {
                if (width >= sizes[i].MinResolution && width <= sizes[i].MaxResolution) {
                    sizePerResolution = sizes[i];
                    break;
                }
            }

            foreach (var size in sizePerResolution.CharacterCounts)
            {
                // Both character bounds are inclusive, so a 40-character text matches 0–40 before
                // 40–80; no match leaves the size unchanged.
                if (textComponent.text.Length >= size.MinCharacterCount && textComponent.text.Length <= size.MaxCharacterCount)
                {
                    textComponent.fontSize = size.FontSize;
                    return;
                }
            }
        }
    }
}
