// Stand-in for the Unity engine: Animator (no clips: it runs host-declared animation events for the states played and triggers set).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Always 1, so every state reads as finished, whereas Unity reports the state's actual
        /// progress.
        /// </summary>
        public float normalizedTime { get { return 1f; } }
    }

    public sealed class Animator : Behaviour
    {
        private readonly List<(string key, string function)> events = new List<(string, string)>();

        public void AddEvent(string stateOrTrigger, string function) { events.Add((stateOrTrigger, function)); }

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Fire(stateName);
        }

        public void SetTrigger(string name)
        {
            Fire(name);
        }

        public void ResetTrigger(string name) { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

        internal override void EngineEnable() { Fire(null); }

        private void Fire(string key)
        {
            foreach (var e in events)
                if (e.key == key) Host.animatorEvents.Add((this, e.function, Time.frameCount));
        }
    }
}
