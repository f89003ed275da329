/*
 * Creates the Calvoto G2 context bound to this view on Awake, then starts a screen fade-in.
 */
using UnityEngine;

namespace G2.Calvoto{
	public class CalvotoG2ContextView : strange.extensions.context.impl.ContextView {
		
		public CalvotoG2ContextView()  {
		
		}

		void Awake() {
			context = new G2.Calvoto.CalvotoG2Context(this);
			Common.FadeScript.FadeIn();	
		}

	}
}
