/*
 * Parameterless signal, bound as a singleton in the menu context.
 */
using strange.extensions.signal.impl;

namespace Menu.signals.control
{
	public class RunTutorialSignal : Signal
	{
	}
}
