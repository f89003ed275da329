/*
 * On Start, sets the TextMeshProUGUI font size on this object from the first entry whose range
 * contains the parent CanvasScaler's reference width. The size is chosen once; later edits to the
 * list or canvas do not rescale.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Common.dialog.view.text
{
    [ExecuteInEditMode]
    public class TextMeshProScaler : MonoBehaviour
    {
        public List<FontSizePerResolution> sizes = new List<FontSizePerResolution>();
        // Update is called once per frame
        void Update()
        {
        }

        void Start()
        {
            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textMeshProUGUI == null)
            {
                Debug.LogError("Ce composant est censé être posé sur un champ de texte");
                return;
            }

            float screenWidth = GetComponentInParent<CanvasScaler>().referenceResolution.x;

            foreach (var size in sizes)
            {
                // Minimum exclusive, maximum inclusive; with no matching entry the authored font
                // size stays.
                if (screenWidth > size.MinResolution && screenWidth <= size.MaxResolution)
                {
                    textMeshProUGUI.fontSize = size.FontSize;
                    return;
                }
            }
        }
    }
}
