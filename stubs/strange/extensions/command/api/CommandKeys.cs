namespace strange.extensions.command.api
{
    public enum CommandKeys
    {
        COMMAND_POOL           //The overall CommandPool
    }
}
