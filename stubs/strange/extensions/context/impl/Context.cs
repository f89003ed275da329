// stand-in for StrangeIoC's context: ContextView and MVCSContext
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
    /// <summary>
    /// Imitates StrangeIoC's context: the constructor binds the context view, calls mapBindings,
    /// passes each View under the context view to AddView and then calls Launch. Contexts made
    /// after the first one since a host reset use its binder as their parent, and AddView injects a
    /// view once and attaches the mediators bound to it.
    /// </summary>
    public class ContextView : MonoBehaviour
    {
        public MVCSContext context { get; set; }
    }

    public class MVCSContext
    {
        static MVCSContext firstContext;

        static MVCSContext()
        {
            Host.Resetting += () => firstContext = null;
        }

        public InjectionBinder injectionBinder { get; private set; }
        public SignalCommandBinder commandBinder { get; private set; }
        public MediationBinder mediationBinder { get; private set; }

        public MVCSContext(MonoBehaviour view)
        {
            if (firstContext == null)
                firstContext = this;
            injectionBinder = new InjectionBinder { parent = firstContext == this ? null : firstContext.injectionBinder };
            commandBinder = new SignalCommandBinder(injectionBinder);
            mediationBinder = new MediationBinder();
            GameObject contextView = view.gameObject;
            injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
            injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
            mapBindings();
            var cv = view as ContextView;
            if (cv != null)
                cv.context = this;
            var views = new List<View>();
            Collect(contextView.transform, views);
            foreach (View v in views)
                AddView(v);
            Launch();
        }

        protected virtual void mapBindings() {}

        public virtual void Launch() {}

        static void Collect(Transform t, List<View> views)
        {
            views.AddRange(t.gameObject.GetComponents<View>());
            for (int i = 0; i < t.childCount; i++)
                Collect(t.GetChild(i), views);
        }

        internal void AddView(View view)
        {
            List<Mediator> mediators = View.MarkRegistered(view);
            if (mediators == null)
                return;
            injectionBinder.Inject(view, null);
            var payload = new Dictionary<Type, object> { { view.GetType(), view } };
            foreach (Type t in mediationBinder.MediatorsFor(view.GetType()).ToArray())
            {
                var mediator = (Mediator)view.gameObject.AddComponent(t);
                mediators.Add(mediator);
                injectionBinder.Inject(mediator, payload);
                mediator.OnRegister();
            }
        }
    }
}
