/*
 * Signal carrying a CalvotoConfig, bound as a singleton in the menu context.
 */
using Menu.model.xml;
using strange.extensions.signal.impl;

namespace Menu.signals.crosscontext
{
	public class ConfigSignal : Signal<CalvotoConfig>
	{
	}
}
