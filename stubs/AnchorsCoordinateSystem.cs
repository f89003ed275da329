using UnityEngine;

public enum AnchorsCoordinateSystem
{
    Default,
    AsChildOfCanvas,
    ScreenSpacePixels,
    AsRect,
    OutsideContainer,
    OutsideCanvas,
    InsideCanvas
}
