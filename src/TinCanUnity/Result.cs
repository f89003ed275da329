namespace TinCanUnity
{
    /// <summary>
    /// xAPI statement result.
    /// </summary>
    public class Result
    {
        public bool success;
        public string response;
        public string duration;
    }
}
