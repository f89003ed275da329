using System;
using UnityEngine;

namespace TinCanUnity
{
    /// <summary>
    /// Statement extension.
    /// </summary>
    public class StatementExtension
    {
        /// <summary>
        /// Holds only the extension key, with no value stored here.
        /// </summary>
        public Uri uri;
    }
}
