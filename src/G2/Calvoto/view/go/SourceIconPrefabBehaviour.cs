/*
 * Swaps the icon's Image sprite between selected, hover and unselected states. A click on an
 * unselected icon is reported through Click with its Id. IsSelected sets the resting sprite.
 * Hovering shows HoverSprite, and leaving restores the sprite that matches IsSelected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using strange.extensions.signal.impl;

namespace G2.Calvoto.view.go
{
    public class SourceIconPrefabBehaviour : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        public Sprite SelectedSprite;
        public Sprite HoverSprite;
        public Sprite UnselectedSprite;

        /// <summary>
        /// Stays -1 until the canvas view assigns the source id.
        /// </summary>
        public int Id = -1;
        
        private Image image;
        private bool _isSelected;

        public Signal<int> Click = new Signal<int>();

        void Awake()
        {
            // The IsSelected setter and every pointer handler use this cached Image.
            image = GetComponent<Image>();
            image.sprite = UnselectedSprite;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;

                if (_isSelected == true) {
                    image.sprite = SelectedSprite;
                }
                else {
                    image.sprite = UnselectedSprite;
                }
            }
        }

        public void OnPointerEnter (PointerEventData eventData)
        {
            image.sprite = HoverSprite;
        }

        public void OnPointerExit (PointerEventData eventData)
        {
            if (IsSelected == false) {
                image.sprite = UnselectedSprite;
            } else {
                image.sprite = SelectedSprite;
            }
        }

        public void OnPointerClick (PointerEventData eventData)
        {
            // Clicks on an already selected icon do nothing. A click on an unselected icon shows
            // the selected sprite but leaves IsSelected false until the owner sets it.
            if (IsSelected == false) {
                image.sprite = SelectedSprite;
                Click.Dispatch (Id);
            }
        }
    }
}
