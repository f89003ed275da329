/*
 * Keeps the adversary view's text in step with UpdateAdversarySignal, replacing it with each
 * delivered line's Line. The listener added in OnRegister is removed in OnRemove, so a removed
 * view stops receiving lines.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using G2.Calvoto.signals.mediation;
using G2.Calvoto.view.go;
using G2.Calvoto.model;

namespace G2.Calvoto.view.mediators
{
    public class AdversaryMediator : Mediator
    {
        [Inject]
        public AdversaryView view { get; set; }

        [Inject]
        public UpdateAdversarySignal adversarySignal { get; set; }

        //-------------------------------------------

        public override void OnRegister()
        {
            Debug.Log("AdversaryMediator::OnRegister");
            adversarySignal.AddListener(updateView);
        }

        public override void OnRemove()
        {
            adversarySignal.RemoveListener(updateView);
        }

        public void updateView(AdversaryLine line)
        {
            view.Text = line.Line;
        }
    }
}
