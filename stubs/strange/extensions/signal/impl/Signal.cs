// stand-in for StrangeIoC's signals
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Imitates StrangeIoC signals: a dispatch calls the listeners in the order added, dropping
    /// once-listeners as it goes, then hands the argument types and values to the command bindings.
    /// A listener added again with the same once flag is kept once, and Signal&lt;T, U, V&gt; has
    /// no AddListener here.
    /// </summary>
    public abstract class BaseSignal
    {
        class Entry
        {
            public Delegate listener;
            public bool once;
        }

        readonly List<Entry> entries = new List<Entry>();
        internal readonly List<Action<Type[], object[]>> commandListeners = new List<Action<Type[], object[]>>();

        internal void Add(Delegate listener, bool once)
        {
            if (listener == null || entries.Exists(e => e.once == once && e.listener.Equals(listener)))
                return;
            entries.Add(new Entry { listener = listener, once = once });
        }

        internal void Remove(Delegate listener)
        {
            entries.RemoveAll(e => e.listener.Equals(listener));
        }

        internal List<Delegate> Take()
        {
            var taken = new List<Delegate>();
            foreach (Entry e in entries.ToArray())
            {
                taken.Add(e.listener);
                if (e.once)
                    entries.Remove(e);
            }
            return taken;
        }

        internal void ToCommands(Type[] types, object[] payload)
        {
            foreach (Action<Type[], object[]> c in commandListeners.ToArray())
                c(types, payload);
        }
    }

    public class Signal : BaseSignal
    {
        public void AddListener(Action callback) { Add(callback, false); }
        public void AddOnce(Action callback) { Add(callback, true); }
        public void RemoveListener(Action callback) { Remove(callback); }

        public void Dispatch()
        {
            foreach (Action a in Take())
                a();
            ToCommands(Type.EmptyTypes, new object[0]);
        }
    }

    public class Signal<T> : BaseSignal
    {
        public void AddListener(Action<T> callback) { Add(callback, false); }
        public void RemoveListener(Action<T> callback) { Remove(callback); }

        public void Dispatch(T t)
        {
            foreach (Action<T> a in Take())
                a(t);
            ToCommands(new[] { typeof(T) }, new object[] { t });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        public void AddListener(Action<T, U> callback) { Add(callback, false); }
        public void RemoveListener(Action<T, U> callback) { Remove(callback); }

        public void Dispatch(T t, U u)
        {
            foreach (Action<T, U> a in Take())
                a(t, u);
            ToCommands(new[] { typeof(T), typeof(U) }, new object[] { t, u });
        }
    }

    public class Signal<T, U, V> : BaseSignal
    {
        public void Dispatch(T t, U u, V v)
        {
            foreach (Action<T, U, V> a in Take())
                a(t, u, v);
            ToCommands(new[] { typeof(T), typeof(U), typeof(V) }, new object[] { t, u, v });
        }
    }
}
