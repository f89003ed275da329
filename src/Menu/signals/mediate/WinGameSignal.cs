/*
 * Parameterless signal that runs WinGameCommand through the menu context binding.
 */
using strange.extensions.signal.impl;

namespace Menu.signals.mediate
{
	public class WinGameSignal : Signal
	{
	}
}
