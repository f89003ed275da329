/*
 * Signal carrying a chapter id and a flag. It runs RunChapterCommand.
 */
using strange.extensions.signal.impl;

namespace Menu.signals.control
{
	public class RunChapterSignal : Signal<uint, bool>
	{
	}
}
