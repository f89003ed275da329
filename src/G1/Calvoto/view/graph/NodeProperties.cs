/*
 * Holds the visual state of one graph node: its sprites, images and label, plus the alpha values
 * used while the node is hidden. DeserializeTemplate copies the id and position from a
 * NodeTemplate and loads any non-empty sprite paths from Resources. It then keeps the Image's
 * existing sprite as the hover sprite and swaps in the active one. Active swaps the name-box
 * sprite and enables or disables the Animator. Visible shows or hides the label and name box and
 * sets the alpha of the selected, background and white-circle images. Pointer enter swaps in the
 * hover sprite while the node is visible, and pointer exit puts back the sprite that was saved.
 */
namespace G1.Calvoto.view.graph
{
    using model.xml;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class NodeProperties : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public int    Id;
        public float  x;
        public float  y;
        public Sprite CurrentSprite;
        public Sprite ActiveSprite;
        public Sprite NameBoxInactiveSprite;
        public Sprite NameBoxActiveSprite;
        public Image  SelectedImage;
        public Text   LabelText;
        public Image  NameBoxImage;
        public Image  NodeBackgroundImage;
        public string Label;


        /// <summary>
        /// Alpha applied to the node images while the node is not visible
        /// </summary>
        public float NodeHalfAlpha { get; set; }

        /// <summary>
        /// Alpha applied to the white circle while the node is not visible
        /// </summary>
        public float WhiteCircleHalfAlpha { get; set; }

        void Awake()
        {
            // GetComponentsInChildren also returns this object's own Image. Visible needs one of
            // these images to sit on an object named WhiteCircle, because otherwise whiteCircle
            // stays null.
            var allImages = new System.Collections.Generic.List<Image>(this.GetComponentsInChildren<Image>());
            this.whiteCircle = allImages.Find(key => key.gameObject.name == "WhiteCircle");
        }

        /// <summary>
        /// Fetched on the first use of Active and reused after that.
        /// </summary>
        private Animator animator;

        /// <summary>
        /// The Image's sprite as it was just before DeserializeTemplate replaced it with
        /// ActiveSprite; it is shown on pointer enter.
        /// </summary>
        private Sprite        _hoverSprite;
        private Image         whiteCircle;

        public bool Active
        {
            set
            {
                this.SelectedImage.gameObject.SetActive(value);
                if (this.animator == null)
                {
                    this.animator = this.GetComponent<Animator>();
                }
                if (value)
                {
                    this.NameBoxImage.sprite = this.NameBoxActiveSprite;
                    this.animator.enabled = true;
                }
                else
                {
                    this.NameBoxImage.sprite = this.NameBoxInactiveSprite;
                    this.animator.enabled = false;
                }
            }
        }

        private bool _visible;

        public bool Visible
        {
            get { return this._visible; }
            set
            {
                this.LabelText.gameObject.SetActive(value);
                this.NameBoxImage.gameObject.SetActive(value);

                this._visible = value;

                // Color is a struct, so each image's color is copied, its alpha changed and the
                // copy written back, which keeps the RGB values. A shown node gets full alpha on
                // all three images. A hidden node gets NodeHalfAlpha on the selected and
                // background images and WhiteCircleHalfAlpha on the circle.
                if (value)
                {
                    var color = this.SelectedImage.color;
                    color.a = 1;
                    this.SelectedImage.color = color;

                    color = this.NodeBackgroundImage.color;
                    color.a = 1;
                    this.NodeBackgroundImage.color = color;

                    color = this.whiteCircle.color;
                    color.a = 1f;
                    this.whiteCircle.color = color;
                }
                else
                {
                    var color = this.SelectedImage.color;
                    color.a = NodeHalfAlpha;
                    this.SelectedImage.color = color;

                    color = this.NodeBackgroundImage.color;
                    color.a = NodeHalfAlpha;
                    this.NodeBackgroundImage.color = color;

                    color = this.whiteCircle.color;
                    color.a = WhiteCircleHalfAlpha;
                    this.whiteCircle.color = color;
                }
            }
        }

        public void SerializeTemplate(
            NodeTemplate template
        )
        {

        }



        /// <summary>
        /// Deserializes xml template object into properties in the object
        /// </summary>
        /// <param name="template"></param>
        public void DeserializeTemplate(
            NodeTemplate template
        )
        {
            this.Id = template.Id;
            this.x  = template.x;
            this.y  = template.y;
            // A null or empty path leaves the matching sprite field unchanged.
            if (template.ActiveSpritePath     != null && template.ActiveSpritePath     != string.Empty)
            {
                this.ActiveSprite  = Resources.Load<Sprite>(template.ActiveSpritePath);
            }
            if (template.NameBoxSpritePath     != null && template.NameBoxSpritePath     != string.Empty)
            {
                this.NameBoxActiveSprite  = Resources.Load<Sprite>(template.NameBoxSpritePath);
            }
            if (template.NameBoxInactiveSpritePath         != null && template.NameBoxInactiveSpritePath         != string.Empty)
            {
                this.NameBoxInactiveSprite = Resources.Load<Sprite>(template.NameBoxInactiveSpritePath);
            }
            // A missing or empty label falls back to a fixed default text.
            if (template.Label     == null || template.Label     == string.Empty)
            {
                this.Label = "Mot-Clé";
            }
            else
            {
                this.Label = template.Label;
            }

            // This capture must come before the next line overwrites the sprite; the original
            // sprite becomes the hover sprite and the Image then shows ActiveSprite.
            this._hoverSprite                    = this.GetComponent<Image>().sprite;
            this.GetComponent<Image>().sprite = this.ActiveSprite;

            Debug.Log("template deserialized");
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // When CurrentSprite is null, for example before any pointer enter has saved one, the
            // Image is left unchanged.
            if (this.CurrentSprite != null)
            {
                this.GetComponent<Image>().sprite = this.CurrentSprite;
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // A hidden node gets no hover, and CurrentSprite is not refreshed, so a later exit
            // restores the sprite that was saved last.
            if (this._visible)
            {
                this.CurrentSprite = this.GetComponent<Image>().sprite;
                this.GetComponent<Image>().sprite = this._hoverSprite;
            }
        }
    }
}
