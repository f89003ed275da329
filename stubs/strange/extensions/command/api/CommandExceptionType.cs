namespace strange.extensions.command.api
{
    public enum CommandExceptionType
    {
        EXECUTE_OVERRIDE,       //Execute was overridden.and that's not allowed
        NULL_BINDING,           //An instance was obtained, but it was null in the binding
        BAD_CONSTRUCTOR,        //The command has the wrong kind of constructor (e.g. a non-empty one)
    }
}
