/*
 * An xAPI statement: actor, verb and object, with result, context and timestamp.
 */
using System;

namespace TinCanUnity
{
    /// <summary>
    /// xAPI statement.
    /// </summary>
    public class Statement
    {
        public Agent actor;
        public Verb verb;
        public Activity @object;
        public Result result;
        public Context context;
        public DateTime timestamp;
    }
}
