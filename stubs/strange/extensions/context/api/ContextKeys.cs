namespace strange.extensions.context.api
{
    public enum ContextKeys
    {
        CONTEXT,                    //IContext instance
        CONTEXT_VIEW,               //IContextView instance
        CONTEXT_DISPATCHER,         //IContextEventDispatcher (separate from Signal dispatcher)
        CROSS_CONTEXT_DISPATCHER,     //cross-context IContextEventDispatcher
    }
}
