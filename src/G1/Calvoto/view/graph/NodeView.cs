/*
 * Strange view for one graph node: it places and scales the node from a NodeTemplate and forwards
 * clicks as a Signal. SetTemplate has to run first. It stores the template that Id reads, caches
 * the NodeProperties component, passes on the half-alpha values and sets the label text. Active
 * and Visible hand off to NodeProperties. Until SetTemplate runs, Visible reads false and ignores
 * writes.
 */
namespace G1.Calvoto.view.graph
{
    using model.xml;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using strange.extensions.mediation.impl;
    using strange.extensions.signal.impl;

    public class NodeView : View, IPointerClickHandler
    {
        public Signal Click = new Signal();

        private NodeTemplate _template;

        private NodeProperties properties;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks on a hidden node are not dispatched.
            if (this.Visible)
            {
                this.Click.Dispatch();
            }
        }

        public int Id
        {
            get { return this._template.Id; }
        }

        public bool Active
        {
            set { this.properties.Active = value; }
        }

        public bool Visible
        {
            get
            {
                if (this.properties != null)
                {
                    return this.properties.Visible;
                }

                return false;
            }
            set
            {
                if (this.properties != null)
                {
                    this.properties.Visible = value;
                }
            }
        }

        public void SetTemplate(
            NodeTemplate template,
            Vector2      scale,
            float nodeHalfAlpha,
            float whiteCircleHalfAlpha
        )
        {
            Debug.Log("scale = " + scale);
            this._template = template;

            RectTransform transform = this.gameObject.GetComponent<RectTransform>();
            // Template coordinates are scaled per axis. For example, x 100 and y 50 with scale (2,
            // 0.5) give (200, 25).
            Vector2       position  = new Vector2(template.x * scale.x, template.y * scale.y);

            transform.SetPosition(position, CoordinateSystem.IgnoreAnchorsAndPivot, false);

            this.properties = this.GetComponent<NodeProperties>();

            this.properties.NodeHalfAlpha = nodeHalfAlpha;
            this.properties.WhiteCircleHalfAlpha = whiteCircleHalfAlpha;

            this.properties.DeserializeTemplate(template);

            // Label is only filled in by DeserializeTemplate, so this line must follow that call.
            this.properties.LabelText.text = this.properties.Label;

            // The smaller axis factor is used so the node keeps its aspect ratio; scale (2, 0.5)
            // gives 0.5 on x and y, while z stays 1.
            var localScale = System.Math.Min(scale.x, scale.y);

            transform.localScale = new Vector3(localScale, localScale, 1f);
        }
    }
}
