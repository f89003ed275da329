/*
 * Strange signal carrying one bool; the win command dispatches it with true.
 */
using strange.extensions.signal.impl;

namespace Menu.signals.control
{
	public class BackToLandingSignal : Signal<bool>
	{
	}
}
