/*
 * Menu view whose static flag reports the pause state from CalvotoCameras.InPause.
 */
using Menu.model;
using strange.extensions.mediation.impl;

namespace Menu.view.go
{
	public class MenuScreenView : View
	{
		public static bool IsPauseMenuActive { get { return CalvotoCameras.InPause; } }
	}
}
