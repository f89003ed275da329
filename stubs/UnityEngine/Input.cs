// Stand-in for the Unity engine: Input (keys and mouse set by the host; down/up edges last one frame) and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        private static readonly HashSet<int> mouseHeld = new HashSet<int>(), mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseHeld.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }

        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown ? held.Add(key) : held.Remove(key)) (isDown ? down : up).Add(key);
        }

        public static void SetMouseButton(int button, bool isDown)
        {
            if (isDown ? mouseHeld.Add(button) : mouseHeld.Remove(button)) (isDown ? mouseDown : mouseUp).Add(button);
        }

        internal static void SetClick()
        {
            mouseDown.Add(0);
            mouseUp.Add(0);
        }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); mouseDown.Clear(); mouseUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear(); mouseHeld.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
