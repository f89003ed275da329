/*
 * Hint button with a cooldown. A click dispatches Click only when the timer has run out, and each
 * accepted click restarts the timer.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace G2.Calvoto.view
{
    public class HintButtonView : View, IPointerClickHandler
    {
        public float Delay = 10f;

        public Signal Click = new Signal();

        /// <summary>
        /// The timer starts at zero, so the first click is accepted unless ResetTimer runs first.
        /// </summary>
        private float timer;

        public void ResetTimer()
        {
            timer = Delay;
        }

        void Update()
        {
            if (timer > 0f)
                timer -= Time.deltaTime;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // With a Delay of 10, a click 4 seconds after the last accepted one is refused.
            if (timer > 0f)
            {
                Debug.Log("Hint not available yet");
                return;
            }
            timer = Delay;
            Click.Dispatch();
        }
    }
}
