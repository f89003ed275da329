using System;

namespace strange.extensions.context.api
{
    [Flags]
    public enum ContextStartupFlags
    {
        AUTOMATIC = 0x00,              //The Context automatically binds itself and propagates itself to all child contexts, then launches.
        MANUAL_MAPPING = 0x01,         //The Context waits until you call MapBindings().
        MANUAL_LAUNCH = 0x02           //The Context waits until you call Launch().
    }
}
