/*
 * Kinds of tutorial step: animations, clicks, text feeds, keywords, highlighting, waits, sound,
 * music and ending the tutorial.
 */
namespace Common.tutorial.actions
{
    public enum TutoActionType
    {
        Animation,
        Click,
        FeedText,
        FeedTMP,
        SetComboBar,
        Keyword,
        KeywordRightClick,
        Highlight,
        Active,
        FeedArticle,
        Wait,
		StopAnimation,
		PlaySound,
		PlayMusic,
        EndTutorial
    }
}
