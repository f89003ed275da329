/*
 * Menu actions: open a screen, configure, go back, return to game, run a game or chapter.
 */
namespace Menu.constant
{
    public enum ActionType
    {
        OpenScreen,
        Config,
        BackToPrevious,
        BackToGame,
        RunGame,
        RunChapter
    }
}
