using strange.extensions.command.api;
using strange.framework.api;

namespace strange.extensions.command.api
{
    /// <summary>
    /// Provides a map of abstract triggers to commands registered as trigger responsein the framework.
    /// </summary>
    /// <remarks>
    /// A trigger can be any object a Command might care about, but it is commonly an instance
    /// of <code>ICommandEvent</code>.
    /// </remarks>
    public interface ICommandBinder : IBinder
    {
        /// <summary>
        /// Triggered externally, this method tells the Binder to begin processing commands mapped
        /// to the given trigger object.
        /// </summary>
        void ReactTo(object trigger);

        /// <summary>
        /// Like <code>ReactTo(trigger)</code>, except that this method allows an additional payload to be
        /// passed as an argument.
        /// </summary>
        void ReactTo(object trigger, object data);

        /// <summary>
        /// Called by ICommand when a command wants to release itself externally.
        /// </summary>
        void ReleaseCommand(ICommand command);

        /// <summary>
        /// Causes all commands on this trigger to cancel + run their Fails
        /// </summary>
        void Stop(object key);

        /// <summary>
        /// Create a <code>ICommandBinding</code> for the given type.
        /// </summary>
        /// <example>
        /// <code>
        /// _commandBinder.Bind(SpecialEvent.NAMED_EVENT).To<SpecialCommand>().Once ();
        /// _commandBinder.Bind(SpecialEvent.EVENT).To<SpecialCommand>().Once().Named("not_applicable");
        /// </code>
        /// </example>
        ICommandBinding Bind<T>();

        /// <summary>
        /// Create a <code>ICommandBinding</code> for the given key.
        /// </summary>
        /// <example>
        /// <code>
        /// _commandBinder.Bind(SpecialEvent.NAMED_EVENT).To<SpecialCommand>().Once ();
        /// _commandBinder.Bind(SpecialEvent.EVENT).To<SpecialCommand>().Once().Named("not_applicable");
        /// </code>
        /// </example>
        ICommandBinding Bind(object value);

        /// <summary>
        /// Retrieves an existing Binding for the given type.
        /// </summary>
        ICommandBinding GetBinding<T>();
    }
}
