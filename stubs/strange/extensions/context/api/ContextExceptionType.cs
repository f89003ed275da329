namespace strange.extensions.context.api
{
    public enum ContextExceptionType
    {
        NO_CONTEXT_VIEW,            //Context exists, but has no viewContainer associated
        NO_MEDIATION_BINDER,        //Context has view, but no binder associated with it
    }
}
