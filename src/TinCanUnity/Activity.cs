using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TinCanUnity
{
    /// <summary>
    /// xAPI activity (the statement's object).
    /// </summary>
    public class Activity
    {
        public readonly string objectType = "Activity";
        public Uri id;
        public ActivityDefinition definition;
    }

    /// <summary>
    /// xAPI activity definition.
    /// </summary>
    public class ActivityDefinition
    {
        public Dictionary<string, string> name;
        public JObject extensions;
    }
}
