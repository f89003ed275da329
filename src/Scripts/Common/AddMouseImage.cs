/*
 * Shows a sprite beside the cursor while the pointer hovers this UI element, through
 * MouseTrackingImage's shared image. Both this component's Enabled flag and the global preference
 * must be on; otherwise enter and exit do nothing.
 */
using Scripts.Common.mousetracking;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Scripts.Common
{
    public class AddMouseImage : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public Sprite SpriteToAdd;
        public MouseImagePosition Position = MouseImagePosition.Right;
        /// <summary>
        /// Private and zero, so the image always uses the plain pivot for the chosen side.
        /// </summary>
        private Vector2 Offset = new Vector2(0,0);
        public bool Enabled = true;
        public void OnPointerExit(PointerEventData eventData)
        {
            if(!Enabled || !global::Common.mousetracking.DisableMouseImage.Enabled) return;

            MouseTrackingImage.Deactivate();
            MouseTrackingImage.MainSprite = null;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if(!Enabled || !global::Common.mousetracking.DisableMouseImage.Enabled) return;

            MouseTrackingImage.Activate(Position, Offset);
            MouseTrackingImage.MainSprite = SpriteToAdd;
        }
    }
}
