using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
    /// <summary>
    /// A command binder that can hand out pools of commands.
    /// </summary>
    public interface IPooledCommandBinder
    {
        Pool<T> GetPool<T>();

        bool usePooling { get; set; }
    }
}
