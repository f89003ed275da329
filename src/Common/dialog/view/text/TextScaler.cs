/*
 * On Start, sets a fixed font size on a legacy Text and/or a TextMeshProUGUI on this object,
 * taking the first entry whose range contains the parent CanvasScaler's reference width. Both
 * components get the same value when both are present.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

namespace Common.dialog.view.text
{
    [ExecuteInEditMode]
    public class TextScaler : MonoBehaviour
    {
        public List<FontSizePerResolution> sizes = new List<FontSizePerResolution>();
        // Update is called once per frame
        void Update()
        {
        }

        void Start()
        {
            Text textComponent = GetComponent<Text>();
            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textComponent == null && textMeshProUGUI == null)
            {
                Debug.LogError("Ce composant est censé être posé sur un champ de texte");
                return;
            }

            float screenWidth = GetComponentInParent<CanvasScaler>().referenceResolution.x;
            

            foreach (var size in sizes)
            {
                // Here both bounds are inclusive, so a width of 1280 fits both a 0–1280 and a
                // 1280–1920 entry, and list order decides which one is used. Without a match
                // nothing changes.
                if (screenWidth >= size.MinResolution && screenWidth <= size.MaxResolution)
                {
                    if (textComponent != null) {
                        textComponent.fontSize = size.FontSize;
                    }

                    if (textMeshProUGUI != null) {
                        Debug.Log("Resolution : " + screenWidth);
                        Debug.Log("Size : " + size.FontSize);
                        textMeshProUGUI.fontSize = size.FontSize;
                    }
                    return;
                }
            }
        }
    }
}
