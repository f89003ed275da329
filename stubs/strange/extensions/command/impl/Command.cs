// stand-in for StrangeIoC's commands and signal command binder
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;

namespace strange.extensions.command.impl
{
    /// <summary>
    /// Imitates StrangeIoC commands: each dispatch of a bound signal creates every bound command
    /// type anew, injects the dispatched values keyed by their type and runs Execute at once,
    /// unhooking Once bindings first. Retain, Release and Cancel only set flags and Fail does
    /// nothing, so no command is kept waiting.
    /// </summary>
    public class Command : ICommand
    {
        [Inject]
        public IInjectionBinder injectionBinder { get; set; }

        public bool IsClean { get; set; }
        public bool retain { get; private set; }
        public bool cancelled { get; set; }
        public object data { get; set; }
        public int sequenceId { get; set; }

        public virtual void Execute() {}

        public void Retain() { retain = true; }

        public void Release() { retain = false; }

        public void Fail() {}

        public void Cancel() { cancelled = true; }

        public virtual void Restore() { IsClean = true; }
    }

    public class CommandBinding
    {
        internal readonly List<Type> commands = new List<Type>();
        internal bool once;
        internal BaseSignal signal;
        internal Action<Type[], object[]> listener;

        public CommandBinding To<T>() where T : ICommand
        {
            commands.Add(typeof(T));
            return this;
        }

        public CommandBinding Once()
        {
            once = true;
            return this;
        }
    }

    public class SignalCommandBinder
    {
        readonly InjectionBinder injectionBinder;
        readonly Dictionary<Type, CommandBinding> bindings = new Dictionary<Type, CommandBinding>();

        public SignalCommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public CommandBinding Bind<T>() where T : BaseSignal
        {
            CommandBinding b;
            if (bindings.TryGetValue(typeof(T), out b))
                return b;
            if (injectionBinder.Find(typeof(T), null) == null)
                injectionBinder.Bind<T>().ToSingleton();
            b = new CommandBinding { signal = injectionBinder.GetInstance<T>() };
            b.listener = (types, payload) => React(typeof(T), b, types, payload);
            b.signal.commandListeners.Add(b.listener);
            bindings[typeof(T)] = b;
            return b;
        }

        void React(Type key, CommandBinding b, Type[] types, object[] payload)
        {
            if (b.once)
            {
                bindings.Remove(key);
                b.signal.commandListeners.Remove(b.listener);
            }
            var values = new Dictionary<Type, object>();
            for (int i = 0; i < types.Length; i++)
                values[types[i]] = payload[i];
            foreach (Type t in b.commands.ToArray())
            {
                var command = (ICommand)Activator.CreateInstance(t);
                injectionBinder.Inject(command, values);
                command.Execute();
            }
        }
    }
}
