/*
 * StrangeIoC signal that delivers a CalvotoKeywordColors instance to its listeners.
 */
using Common.model.xml;
using strange.extensions.signal.impl;

namespace Common.signals
{
    public class KeywordColorSignal : Signal<CalvotoKeywordColors>
    {
    }
}
