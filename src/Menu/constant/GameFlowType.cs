/*
 * Game flow choice: played as a story or by chapter.
 */
namespace Menu.constant
{
    public enum GameFlowType
    {
        Story,
        Chapter
    }
}
