/*
 * Picks a font size for a Text or TextMeshProUGUI on the same object from the parent
 * CanvasScaler's reference width and the current dialog view state. Setting State or starting
 * reruns the lookup. The first list entry whose width range fits wins: its large size is used when
 * State is Big and its small size otherwise. The four serializable classes are inspector-editable
 * range tables shared with the other scalers in this namespace.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

namespace Common.dialog.view.text
{
    [ExecuteInEditMode]
    public class DialogScaler : MonoBehaviour
    {
        DialogViewState _state;
        public List<FontSizePerResolutionDialogView> sizes = new List<FontSizePerResolutionDialogView>();

        /// <summary>
        /// Assigning the state rescales at once, so a view switching between big and small layouts
        /// only needs to set this property.
        /// </summary>
        public DialogViewState State {
            get { 
                return _state;
            }
            set {
                _state = value;
                UpdateTextScale();
            }
        }
        // Update is called once per frame
        void Update()
        {
        }

        void Start()
        {
            UpdateTextScale();
        }

        private void UpdateTextScale()
        {
            Text textComponent = GetComponent<Text>();
            TextMeshProUGUI textMeshProUGUI = GetComponent<TextMeshProUGUI>();
            if (textComponent == null && textMeshProUGUI == null)
            {
                Debug.LogError("Ce composant est censé être posé sur un champ de texte");
                return;
            }

            // Uses the canvas reference resolution, not the real screen, so the chosen size
            // depends only on the design width; a CanvasScaler must exist on a parent.
            float screenWidth = GetComponentInParent<CanvasScaler>().referenceResolution.x;
            

            foreach (var size in sizes)
            {
                // Minimum is exclusive and maximum inclusive: with entries 0–1280 and 1280–1920, a
                // width of 1280 matches only the first. If no entry matches, the font is left
                // unchanged.
                if (screenWidth > size.MinResolution && screenWidth <= size.MaxResolution)
                {
                    if (textComponent != null) {
                        textComponent.fontSize = State == DialogViewState.Big ? size.FontSize : size.FontSizeSmall;
                    }

                    if (textMeshProUGUI != null) {
                        // For TextMeshPro the value is only a ceiling, since auto-sizing may
                        // shrink the text below it to fit its box.
                        textMeshProUGUI.enableAutoSizing = true;
                        textMeshProUGUI.fontSizeMax = State == DialogViewState.Big ? size.FontSize : size.FontSizeSmall;
                    }
                    return;
                }
            }

        }
    }
    [Serializable]
    public class FontSizePerCharacterCount
    {
        public uint MinCharacterCount;
        public uint MaxCharacterCount;
        public int FontSize;
    }

    [Serializable]
    public class FontSizePerResolutionAndCharacterCount
    {
        public uint MinResolution;
        public uint MaxResolution;
        public List<FontSizePerCharacterCount> CharacterCounts;
    }

    [Serializable]
    public class FontSizePerResolution
    {
        public uint MinResolution;
        public uint MaxResolution;
        public int FontSize;
    }

    [Serializable]
    public class FontSizePerResolutionDialogView
    {
        public uint MinResolution;
        public uint MaxResolution;
        public int FontSize;
        public int FontSizeSmall;
    }
}
