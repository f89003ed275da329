/*
 * Creates the G1 context on Awake and then starts the screen fade-in.
 */
using UnityEngine;

namespace G1.Calvoto
{
    public class CalvotoG1ContextView : strange.extensions.context.impl.ContextView
    {
        void Awake()
        {
            Debug.Log("G1 Awake");
            context = new CalvotoG1Context(this);
            Common.FadeScript.FadeIn();
        }
    }
}
