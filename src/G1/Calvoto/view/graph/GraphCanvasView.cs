/*
 * Builds the keyword graph from a GraphTemplate by creating one hidden, inactive node per template
 * node, scaled from template coordinates to this RectTransform. Nodes are later shown by keyword
 * id. A click on any node is forwarded through NodeClick with that node's id.
 */
using System.Collections.Generic;
using G1.Calvoto.model.xml;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace G1.Calvoto.view.graph
{
	public class GraphCanvasView : View
	{
		public Signal<int> NodeClick = new Signal<int>();

		List<NodeView> nodes = new List<NodeView>();

		public void Feed(GraphTemplate template)
		{
			GameObject prefab = Resources.Load<GameObject>(template.PathToNodePrefab);
			if (prefab == null)
			{
				Debug.LogError("Asset not found : " + template.PathToNodePrefab);
				return;
			}

			Rect rect = GetComponent<RectTransform>().rect;
			// Template coordinates are scaled to this rect. For example, a 1920-wide rect with a
			// CanvasWidth of 960 gives an x scale of 2. A template size of zero or less keeps a
			// factor of 1.
			Vector2 scale = new Vector2(
				template.CanvasWidth > 0 ? rect.width / template.CanvasWidth : 1f,
				template.CanvasHeight > 0 ? rect.height / template.CanvasHeight : 1f);

			foreach (NodeTemplate nodeTemplate in template.Nodes)
			{
				GameObject node = Instantiate(prefab);
				node.name = "Node" + nodeTemplate.Id;
				node.transform.SetParent(transform);

				NodeView nodeView = node.GetComponent<NodeView>();
				nodeView.SetTemplate(nodeTemplate, scale, template.NodeHalfAlpha, template.WhiteCircleHalfAlpha);
				nodeView.Active = false;
				nodeView.Visible = false;
				int id = nodeTemplate.Id;
				nodeView.Click.AddListener(() => NodeClick.Dispatch(id));
				nodes.Add(nodeView);
			}
		}

		public void ActivateNode(int keywordId)
		{
			NodeView node = GetNode(keywordId);
			// An id with no matching node is ignored.
			if (node == null)
				return;

			node.Visible = true;
			node.Active = true;
		}

		public NodeView GetNode(int keywordId)
		{
			return nodes.Find(node => node.Id == keywordId);
		}
	}
}
