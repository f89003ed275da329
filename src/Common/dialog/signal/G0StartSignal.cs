/*
 * Parameterless signal carrying no data; it only marks an event.
 */
using strange.extensions.signal.impl;

namespace Common.dialog.signal
{
    public class G0StartSignal : Signal
    {
    }
}
