// stand-in for StrangeIoC's mediation: views, mediators and the mediation binder
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Imitates StrangeIoC mediation: a view registers with the nearest ContextView above it in
    /// Awake and Start, at most once, tracked in a weak table that a host reset clears, and
    /// OnDestroy calls OnRemove on its mediators. Mediators are looked up by the view's exact type.
    /// </summary>
    public class View : MonoBehaviour
    {
        static readonly ConditionalWeakTable<View, List<Mediator>> registered = new ConditionalWeakTable<View, List<Mediator>>();

        static View()
        {
            Host.Resetting += () => registered.Clear();
        }

        protected virtual void Awake()
        {
            Register();
        }

        protected virtual void Start()
        {
            Register();
        }

        protected virtual void OnDestroy()
        {
            List<Mediator> mediators;
            if (!registered.TryGetValue(this, out mediators))
                return;
            registered.Remove(this);
            foreach (Mediator m in mediators)
                m.OnRemove();
        }

        void Register()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var contextView = t.gameObject.GetComponent<ContextView>();
                if (contextView == null)
                    continue;
                if (contextView.context != null)
                    contextView.context.AddView(this);
                return;
            }
        }

        internal static List<Mediator> MarkRegistered(View view)
        {
            List<Mediator> mediators;
            if (registered.TryGetValue(view, out mediators))
                return null;
            mediators = new List<Mediator>();
            registered.Add(view, mediators);
            return mediators;
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() {}

        public virtual void OnRemove() {}
    }

    public class MediationBinding
    {
        internal readonly List<Type> mediators = new List<Type>();

        public MediationBinding To<T>() where T : Mediator
        {
            mediators.Add(typeof(T));
            return this;
        }
    }

    public class MediationBinder
    {
        readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();

        public MediationBinding Bind<T>() where T : View
        {
            MediationBinding b;
            if (!bindings.TryGetValue(typeof(T), out b))
                bindings[typeof(T)] = b = new MediationBinding();
            return b;
        }

        internal List<Type> MediatorsFor(Type view)
        {
            MediationBinding b;
            return bindings.TryGetValue(view, out b) ? b.mediators : new List<Type>();
        }
    }
}
