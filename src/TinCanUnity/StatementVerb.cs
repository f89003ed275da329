using System;
using System.Collections.Generic;
using UnityEngine;

namespace TinCanUnity
{
    /// <summary>
    /// Tin can Statement verb.
    /// </summary>
    public class StatementVerb
    {
        /// <summary>
        /// display maps a language tag, such as en-US, to the verb's text.
        /// </summary>
        public Uri id;
        public Dictionary<string, string> display;
    }
}
