/*
 * Swaps the sibling Image between the idle and hover sprites as the pointer enters and leaves, but
 * only while ReactToMouse is on. _isOn tracks the pointer even while reactions are off. So turning
 * ReactToMouse on while the pointer is over the panel shows the hover sprite at once, and turning
 * it off always restores the idle sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Common.dialog.view
{
    public class DialogPanelImage : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public Sprite IdleSprite;
        public Sprite HoverSprite;

        public bool ReactToMouse
        {
            get
            {
                return _reactToMouse;
            }

            set
            {
                _reactToMouse = value;

                if (!value)
                {
                    GetComponent<Image>().sprite = IdleSprite;
                }

                if (value && _isOn)
                {
                    GetComponent<Image>().sprite = HoverSprite;
                }
            }
        }
        private bool _reactToMouse;
        private bool _isOn;

        public void OnPointerExit(PointerEventData eventData)
        {
            _isOn = false;
            if (!_reactToMouse)
            {
                return;
            }

            GetComponent<Image>().sprite = IdleSprite;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _isOn = true;
            if (!_reactToMouse)
            {
                return;
            }

            GetComponent<Image>().sprite = HoverSprite;
        }
    }
}
