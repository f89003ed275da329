/*
 * A statement's verb: an identifying URI and display text per language.
 */
using System;
using System.Collections.Generic;

namespace TinCanUnity
{
    /// <summary>
    /// xAPI verb.
    /// </summary>
    public class Verb
    {
        public Uri id;
        public Dictionary<string, string> display;
    }
}
