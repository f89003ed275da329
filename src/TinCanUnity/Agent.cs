using System;

namespace TinCanUnity
{
    /// <summary>
    /// xAPI actor.
    /// </summary>
    public class Agent
    {
        public readonly string objectType = "Agent";
        public string name;
        public string mbox;
        public AgentAccount account;
    }

    /// <summary>
    /// xAPI agent account.
    /// </summary>
    public class AgentAccount
    {
        public Uri homePage;
        public string name;
    }
}
