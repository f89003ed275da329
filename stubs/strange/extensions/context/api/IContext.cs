using strange.extensions.mediation.api;
using strange.framework.api;


namespace strange.extensions.context.api
{
    /// <summary>
    /// <c>IContext</c> is the interface for a MVCS Context.
    /// </summary>
    public interface IContext : IBinder
    {
        /// <summary>
        /// Starts the mapping and instantiation sequence of the Context.
        /// 
        /// Because the Context constructor might be executed before
        /// the proper context is established, <c>Start()</c>
        /// provides a safe alternative to executing setup in the constructor.
        /// </summary>
        IContext Start();

        /// <summary>
        /// Launches the context.
        /// </summary>
        void Launch();

        /// <summary>
        /// Adds a child <c>IContext</c>, and propagates the parent's <c>ICrossContextDispatcher</c>.
        /// </summary>
        IContext AddContext(IContext context);

        /// <summary>
        /// Removes a child <c>IContext</c>, and un-propagates the parent's <c>ICrossContextDispatcher</c>.
        /// </summary>
        IContext RemoveContext(IContext context);

        /// <summary>
        /// Adds a view to this context, and propagates the appropriate <c>ICrossContextDispatcher</c>
        /// </summary>
        void AddView(object view);

        /// <summary>
        /// Removes a view from this context, and unpropagates the appropriate <c>ICrossContextDispatcher</c>
        /// </summary>
        void RemoveView(object view);

        /// <summary>
        /// Returns the "application root". The view that represents this context.
        /// </summary>
        object GetContextView();
    }
}
