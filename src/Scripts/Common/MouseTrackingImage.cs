/*
 * Owns one shared image that follows the mouse over this canvas. Start instantiates it from a
 * Resources prefab into static fields, which is how the static Activate, Deactivate and MainSprite
 * calls from hover handlers reach it; Activate and Deactivate need Start to have run first. Update
 * moves the image to the cursor every frame while it is active.
 */
using Scripts.Common.mousetracking;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Common
{
    public class MouseTrackingImage : MonoBehaviour
    {
        private Canvas mainCanvas;

        private static Image image;
        private static RectTransform rect;
        // Start is called before the first frame update
        private void Start()
        {
            mainCanvas = GetComponent<Canvas>();
            image = Instantiate(Resources.Load<Image>("Prefab/MouseTracker"));
            image.transform.SetParent(mainCanvas.transform,false);
            image.gameObject.SetActive(false);
            image.raycastTarget = false;
            rect = image.GetComponent<RectTransform>();
            // A pivot outside 0..1 sets the image away from its position point; Activate replaces
            // this value.
            rect.pivot = new Vector2(-0.1f,1.1f);

        }

        public static Sprite MainSprite {
            set {
                if (image != null) {
                    image.sprite = value;
                    // Moving to last sibling draws the image above the canvas's other children.
                    image.transform.SetAsLastSibling();
                    image.preserveAspect = true;
                }
            }
        }

        public static void Activate(MouseImagePosition position, Vector2 offset)
        {
            // The pivot picks which image corner sits at the cursor: Right puts the top-left there
            // (0,1), Left the top-right (1,1), UpRight the bottom-left (0,0), any other value the
            // bottom-right (1,0); offset pushes the image further away.
            if(position == MouseImagePosition.Right) rect.pivot = new Vector2(-offset.x,1+offset.y);
            else if(position == MouseImagePosition.Left) rect.pivot = new Vector2(1+offset.x,1+offset.y);
            else if(position == MouseImagePosition.UpRight) rect.pivot = new Vector2(-offset.x,-offset.y);
            else rect.pivot = new Vector2(1+offset.x,-offset.y);
            image.gameObject.SetActive(true);
        }

        public static void Deactivate()
        {
            image.gameObject.SetActive(false);
        }

        // Update is called once per frame
        private void Update()
        {
            if (image != null && image.gameObject.activeSelf)
            {
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas.transform as RectTransform,
                    Input.mousePosition, mainCanvas.GetComponentInParent<Camera>(), out var position);
                rect.position = mainCanvas.transform.TransformPoint(position);
            }
        }
    }
}
