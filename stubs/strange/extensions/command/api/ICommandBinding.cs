using strange.extensions.command.api;
using strange.framework.api;

namespace strange.extensions.command.api
{
    /// <summary>
    /// A mapping of a trigger to a particular ICommand class.
    /// </summary>
    public interface ICommandBinding : IBinding
    {
        /// <summary>
        /// Marks this command binding as one which should run once only.
        /// </summary>
        ICommandBinding Once();

        /// <summary>
        /// Whether this binding is a one-off, single-trigger command.
        /// </summary>
        bool isOneOff { get; set; }

        /// <summary>
        /// Tells the receiving Binder to launch this Command while all other Commands continue to run.
        /// </summary>
        ICommandBinding InParallel();

        /// <summary>
        /// Tells the receiving Binder to run this Command when all others have completed - i.e. to queue it up.
        /// </summary>
        ICommandBinding InSequence();

        /// <summary>
        /// Use a pooled command. This may be ignored if the command doesn't allows pooling or if the global
        /// usePooling is set to false.
        /// </summary>
        ICommandBinding Pooled();

        /// <summary>
        /// Whether this is a sequential command.
        /// </summary>
        bool isSequence { get; set; }

        /// <summary>Whether this is a pooled command.</summary>
        bool isPooled { get; set; }

        ICommandBinding Bind<T>();

        ICommandBinding Bind(object key);

        ICommandBinding To<T>();

        ICommandBinding To(object o);

        ICommandBinding ToName<T>();

        ICommandBinding ToName(object o);

        ICommandBinding Named<T>();

        ICommandBinding Named(object o);
    }
}
