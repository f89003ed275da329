// stand-in for StrangeIoC's framework: the injection attributes and the marker types the api files name
using System;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute
{
    public Inject() {}

    public Inject(object name)
    {
        this.name = name;
    }

    public object name { get; private set; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstruct : Attribute {}

namespace strange.framework.api
{
    public interface IBinder {}

    public interface IBinding {}
}

namespace strange.extensions.mediation.api
{
    public interface IView {}
}

namespace strange.extensions.dispatcher.api
{
    public interface IDispatcher {}
}

namespace strange.extensions.pool.impl
{
    public class Pool<T> {}
}
