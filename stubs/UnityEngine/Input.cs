// Stand-in for the Unity engine: Input (the mouse position and clicks set by the host, a click's button-up lasting one frame; no key is ever pressed) and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32, O = 111, P = 112, RightControl = 305, LeftControl = 306
    }

    public static class Input
    {
        private static readonly HashSet<int> mouseUp = new HashSet<int>();

        /// <summary>
        /// Settable in this stub; in Unity, mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }

        internal static void SetClick()
        {
            mouseUp.Add(0);
        }

        internal static void EndFrame()
        {
            mouseUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
