/*
 * Kinds of dialog action, such as text, sprite or character changes, effects, interrupts, click
 * blocking, plus None.
 */
namespace Common.dialog.model
{
    public enum ActionTypeEnum
    {
        Text,
        ChangeSprite,
        ChangeCharacter,
        Animation,
        Pause,
        Flash,
        Shake,
        HideElement,
        InverseCharacter,
        SpecialActionDispatch,
        BringInterrupt,
        HideInterrupt,
        BlockClicks,
		UnblockClicks,
        None
    }
}
