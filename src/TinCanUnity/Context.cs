using Newtonsoft.Json.Linq;

namespace TinCanUnity
{
    /// <summary>
    /// xAPI statement context.
    /// </summary>
    public class Context
    {
        public string platform;
        public string language;
        public JObject extensions;
    }
}
