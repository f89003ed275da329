namespace strange.extensions.command.api
{
    /// <summary>
    /// Implement Command to define a well-structured and universally synchronous Command.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Runs the Command.
        /// </summary>
        void Execute();

        /// <summary>
        /// Keeps the Command alive after Execute() returns.
        /// </summary>
        void Retain();

        /// <summary>
        /// Releases a retained Command.
        /// </summary>
        void Release();

        /// <summary>
        /// Called when the Command fails.
        /// </summary>
        void Fail();

        /// <summary>
        /// Cancels this Command.
        /// </summary>
        void Cancel();

        /// <summary>
        /// If true, Command properties have been deleted.
        /// </summary>
        bool IsClean { get; set; }

        /// <summary>
        /// Whether this Command has been retained.
        /// </summary>
        bool retain { get;}

        /// <summary>
        /// Whether this Command has been cancelled.
        /// </summary>
        bool cancelled { get; set; }

        /// <summary>
        /// A Command has a single payload that can be passed to it by a trigger.
        /// </summary>
        /// <remarks>
        /// This payload should be as generalized as possible.
        /// </remarks>
        object data { get; set; }

        /// <summary>
        /// A Command can receive a trigger order id.
        /// </summary>
        /// <remarks>
        /// This order id can be used to keep the commands order.
        /// </remarks>
        int sequenceId { get; set; }
    }
}
