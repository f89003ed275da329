// Stands in for TMPro.TMPro_EventManager and FastAction (TextMesh Pro): TEXT_CHANGED_EVENT is called after each text generation.
using System;
using System.Collections.Generic;

namespace TMPro
{
    public static class TMPro_EventManager
    {
        public static readonly FastAction<UnityEngine.Object> TEXT_CHANGED_EVENT = new FastAction<UnityEngine.Object>();

        static TMPro_EventManager()
        {
            // Clearing on Host.Resetting belongs to this stub only; TextMesh Pro keeps listeners
            // until they are removed.
            UnityEngine.Host.Resetting += TEXT_CHANGED_EVENT.Clear;
        }
    }

    public class FastAction<A>
    {
        readonly List<Action<A>> delegates = new List<Action<A>>();

        public void Add(Action<A> rhs)
        {
            if (!delegates.Contains(rhs))
                delegates.Add(rhs);
        }

        public void Remove(Action<A> rhs)
        {
            delegates.Remove(rhs);
        }

        public void Call(A a)
        {
            foreach (Action<A> d in delegates.ToArray())
                d(a);
        }

        internal void Clear()
        {
            delegates.Clear();
        }
    }
}
