using strange.extensions.dispatcher.api;
using strange.extensions.injector.api;

namespace strange.extensions.context.api
{
    /// <summary>
    /// Mark contexts which communicate across contexts with <c>ICrossContextCapable</c>.
    /// 
    /// These contexts will respond to requests from child contexts and allow cross-injections
    /// and cross-dispatching.
    /// </summary>
    public interface ICrossContextCapable
    {
        /// <summary>
        /// Pass in the injection binder and cross context dispatcher associated with the child context.
        /// </summary>
        void AssignCrossContext(ICrossContextCapable childContext);

        /// <summary>
        /// Remove the injection binder and cross context dispatcher associated with the context being departed. 
        /// </summary>
        void RemoveCrossContext(ICrossContextCapable childContext);

        object GetComponent<T>();
        object GetComponent<T>(object name);

        ICrossContextInjectionBinder injectionBinder { get; set; }

        IDispatcher crossContextDispatcher { get; set; }
    }
}
