using UnityEngine;

public enum CoordinateSystem
{
    IgnoreAnchorsAndPivot,
    IgnoreAnchorsAndPivotNormalized,
    AsChildOfCanvas,
    AsChildOfCanvasNormalized,
    ScreenSpacePixels
}
