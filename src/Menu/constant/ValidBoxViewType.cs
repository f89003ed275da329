/*
 * Box view kinds for discarding the save, returning to landing, or quitting the game.
 */
namespace Menu.constant
{
    public enum ValidBoxViewType
    {
        DiscardSave,
        ReturnToLanding,
        QuitGame
    }
}
