namespace strange.extensions.context.api
{
    public enum ContextEvent
    {
        START //Context is initialized and ready
    }
}
