/*
 * A StrangeIoC signal with no payload; listeners receive no arguments.
 */
using strange.extensions.signal.impl;

namespace G1.Calvoto.signals.controller
{
  public class LevelWinSignal : Signal{}
}
