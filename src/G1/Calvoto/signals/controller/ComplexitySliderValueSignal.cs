/*
 * A StrangeIoC signal whose listeners receive one float each dispatch.
 */
using G1.Calvoto.model;
using strange.extensions.signal.impl;
using UnityEngine;

namespace G1.Calvoto.signals.controller
{
    public class ComplexitySliderValueSignal : Signal<float> { }
}
