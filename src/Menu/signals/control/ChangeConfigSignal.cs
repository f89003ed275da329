/*
 * Strange signal whose payload pairs a VolumeType with a float value.
 */
using Menu.constant;
using strange.extensions.signal.impl;

namespace Menu.signals.control
{
	public class ChangeConfigSignal : Signal<VolumeType, float>
	{

	}
}
