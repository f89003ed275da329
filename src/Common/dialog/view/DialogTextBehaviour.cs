/*
 * Turns a pointer click on this UI object into a parameterless Click signal for listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using strange.extensions.signal.impl;

namespace Common.dialog.view
{
    public class DialogTextBehaviour : MonoBehaviour, IPointerClickHandler
    {
        public Signal Click = new Signal();
        public void OnPointerClick(PointerEventData eventData)
        {
            Click.Dispatch();
        }
    }
}
