using System;
using TinCanUnity;

namespace Common.analytics
{
    /// <summary>
    /// Analytics front-end: builds the xAPI statement of each game event and hands it to LearningAnalytics.
    /// </summary>
    public class HA
    {
        private static readonly HA _i = new HA();
        public static HA I { get { return _i; } }

        /// <summary>
        /// A new player starts a session; the GUID is the keyed hash of the name.
        /// </summary>
        public void SetPlayerName(string playerName)
        {
            if (playerName == LearningAnalytics.currentUserID)
                return;
            LearningAnalytics.currentUserID = playerName;
            LearningAnalytics.currentUserGUID = Guid.ParseExact(LATools.HashSHA256(playerName, LearningAnalytics.hashKeyForDeviceID).Substring(0, 32), "N").ToString();
            LearningAnalytics.AddStatement(LearningAnalyticsStatementsCalvoto.SendStartSession());
        }

        public void CalvotoNextChapter(string currentChapter, string nextChapter)
        {
            LearningAnalytics.AddStatement(LearningAnalyticsStatementsCalvoto.CalvotoNextChapter(currentChapter, nextChapter));
        }

        public void CalvotoClickOnParagraph(int sourceId, int binderId)
        {
            LearningAnalytics.AddStatement(LearningAnalyticsStatementsCalvoto.CalvotoClickOnParagraph(sourceId, binderId));
        }

        public void CalvotoClickOnRule(int ruleId, int sourceId, int binderId, bool success, bool majorContradiction)
        {
            LearningAnalytics.AddStatement(LearningAnalyticsStatementsCalvoto.CalvotoClickOnRule(ruleId, sourceId, binderId, success, majorContradiction));
        }

        public void CalvotoClickOnHint(int binderId)
        {
            LearningAnalytics.AddStatement(LearningAnalyticsStatementsCalvoto.CalvotoClickOnHint(binderId));
        }
    }
}
