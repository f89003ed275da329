/*
 * Menu states: in the menu, in game, paused, or loading.
 */
namespace Menu.constant
{
	public enum MenuStateEnum
	{
		Menu,
		InGame,
		InPause,
		Loading
	}
}
