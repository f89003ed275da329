using System;
using UnityEngine;

namespace TinCanUnity
{
    /// <summary>
    /// Tin can statement activity.
    /// </summary>
    public class StatementActivity
    {
        /// <summary>
        /// In xAPI the id identifies the activity, and definition adds optional metadata.
        /// </summary>
        public Uri id;
        public ActivityDefinition definition;
    }
}
