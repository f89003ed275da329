/*
 * Links the graph canvas to the rest of the level. FeedGraphSignal builds the nodes and
 * ActivateNodeSignal reveals one of them. A node click dispatches DisplayArticleSignal with the
 * node's keyword id and a flag that is true only while the level is not yet won.
 */
using G1.Calvoto.model;
using G1.Calvoto.signals.controller;
using G1.Calvoto.signals.mediation;
using strange.extensions.mediation.impl;

namespace G1.Calvoto.view.graph
{
	public class GraphCanvasMediator : Mediator
	{
		[Inject]
		public GraphCanvasView view { get; set; }

		[Inject]
		public FeedGraphSignal feedGraphSignal { get; set; }

		[Inject]
		public ActivateNodeSignal activateNodeSignal { get; set; }

		[Inject]
		public DisplayArticleSignal articleSignal { get; set; }

		[Inject]
		public ICalvotoModel model { get; set; }

		public override void OnRegister()
		{
			feedGraphSignal.AddListener(view.Feed);
			activateNodeSignal.AddListener(view.ActivateNode);
			view.NodeClick.AddListener(nodeClicked);
		}

		public override void OnRemove()
		{
			feedGraphSignal.RemoveListener(view.Feed);
			activateNodeSignal.RemoveListener(view.ActivateNode);
			view.NodeClick.RemoveListener(nodeClicked);
		}

		void nodeClicked(int keywordId)
		{
			articleSignal.Dispatch(keywordId, !model.HasWon);
		}
	}
}
