// Stand-in for the Unity engine: Time and the coroutine yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Clock, frame count and coroutine yield instructions that the host sets and its coroutine
    /// runner reads; Clear puts back the starting values, with timeScale at 1.
    /// </summary>
    public static class Time
    {
        internal static double now, sinceLoad;

        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
        public static int frameCount { get; internal set; }

        internal static void Clear() { now = sinceLoad = 0; deltaTime = 0f; timeScale = 1f; frameCount = 0; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
    }
}
