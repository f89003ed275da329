// stand-in for StrangeIoC's injector
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.api
{
    public interface IInjectionBinding
    {
        IInjectionBinding To<T>();
        IInjectionBinding ToSingleton();
        IInjectionBinding ToValue(object o);
        IInjectionBinding ToName(object name);
        IInjectionBinding CrossContext();
    }

    public interface IInjectionBinder
    {
        T GetInstance<T>();
    }

    public interface ICrossContextInjectionBinder : IInjectionBinder {}
}

namespace strange.extensions.injector.impl
{
    /// <summary>
    /// Carries only a message; StrangeIoC's InjectionException also takes an
    /// InjectionExceptionType.
    /// </summary>
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) {}
    }

    public class InjectionBinding : IInjectionBinding
    {
        internal readonly InjectionBinder binder;
        internal readonly Type key;
        internal Type type;
        internal object name, value;
        internal bool hasValue, singleton, crossContext, injected;

        internal InjectionBinding(InjectionBinder binder, Type key)
        {
            this.binder = binder;
            this.key = key;
        }

        public IInjectionBinding To<T>() { type = typeof(T); return this; }
        public IInjectionBinding ToSingleton() { singleton = true; return this; }
        public IInjectionBinding ToValue(object o) { value = o; hasValue = true; injected = false; return this; }
        public IInjectionBinding ToName(object name) { this.name = name; return this; }
        public IInjectionBinding CrossContext() { crossContext = true; return this; }

        internal object Resolve()
        {
            if (hasValue)
            {
                if (!injected && value != null && !(value is UnityEngine.Object))
                {
                    injected = true;
                    binder.Inject(value, null);
                }
                return value;
            }
            Type t = type ?? key;
            if (t.IsAbstract || t.IsInterface)
                throw new InjectionException("InjectionBinder cannot instantiate " + t + " bound to " + key);
            // Only a parameterless constructor is used here, while StrangeIoC can also fill
            // constructor arguments from its bindings.
            object o = Activator.CreateInstance(t);
            if (singleton)
            {
                value = o;
                hasValue = injected = true;
            }
            binder.Inject(o, null);
            return o;
        }
    }

    public class InjectionBinder : ICrossContextInjectionBinder
    {
        readonly List<InjectionBinding> bindings = new List<InjectionBinding>();
        internal InjectionBinder parent;

        public IInjectionBinding Bind<T>()
        {
            var b = new InjectionBinding(this, typeof(T));
            bindings.Add(b);
            return b;
        }

        public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }

        internal object GetInstance(Type key, object name)
        {
            InjectionBinding b = Find(key, name);
            if (b == null)
                throw new InjectionException("InjectionBinder has no binding for:\n\tkey: " + key + "\nname: " + name);
            return b.Resolve();
        }

        internal InjectionBinding Find(Type key, object name, bool crossOnly = false)
        {
            for (int i = bindings.Count - 1; i >= 0; i--)
            {
                InjectionBinding b = bindings[i];
                if (b.key == key && Equals(b.name, name) && (b.crossContext || !crossOnly))
                    return b;
            }
            return parent == null ? null : parent.Find(key, name, true);
        }

        internal void Inject(object target, IDictionary<Type, object> payload)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                Inject a = p.GetCustomAttribute<Inject>();
                if (a == null || !p.CanWrite)
                    continue;
                object v;
                if (a.name != null || payload == null || !payload.TryGetValue(p.PropertyType, out v))
                    v = GetInstance(p.PropertyType, a.name);
                p.SetValue(target, v);
            }
            var types = new List<Type>();
            for (Type t = target.GetType(); t != null; t = t.BaseType)
                types.Insert(0, t);
            var done = new HashSet<MethodInfo>();
            foreach (Type t in types)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.GetParameters().Length == 0 && m.IsDefined(typeof(PostConstruct), true) && done.Add(m.GetBaseDefinition()))
                        m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
