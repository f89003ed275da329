/*
 * Updates the assertion line view from AssertionLineSignal. It sets the text and loads the sprite
 * from Resources at the path held in the line's Texture.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using G2.Calvoto.view.go;
using G2.Calvoto.model;
using G2.Calvoto.signals.mediation;

namespace G2.Calvoto.view.mediators
{
    public class AssertionLineMediator : Mediator
    {
        [Inject]
        public AssertionLineSignal assertionLineSignal { get; set; }

        [Inject]
        public AssertionLineView view { get; set; }
        
        public override void OnRegister()
        {
            assertionLineSignal.AddListener(updateView);
        }

        public override void OnRemove()
        {
            assertionLineSignal.RemoveListener(updateView);
        }

        public void updateView(AdversaryLine line)
        {
            view.Text = line.Line;
            // Resources.Load returns null when no sprite exists at that path, and that null is
            // what the view receives.
            view.Image = Resources.Load<Sprite>(line.Texture);
        }
    }
}
