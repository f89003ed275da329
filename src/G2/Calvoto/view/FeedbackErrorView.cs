/*
 * Shows an error feedback object. Disabling it before enabling it re-runs its enable-time
 * behaviour even when it is already visible.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace G2.Calvoto.view
{
    public class FeedbackErrorView : View
    {
        public GameObject Feedback;

        public void activateFeedback()
        {
            Feedback.SetActive(false);
            Feedback.SetActive(true);
            Debug.Log("No paragraph selected (view)");
        }
    }
}
