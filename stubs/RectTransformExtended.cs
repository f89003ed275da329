// Stands in for the "Rect Transform Extended" plug-in: RectTransform.SetPosition for CoordinateSystem.IgnoreAnchorsAndPivot only.
using UnityEngine;

public static class RectTransformExtended
{
    // IgnoreAnchorsAndPivot: position is where the rect's lower-left corner goes, from the parent rect's lower-left corner.
    public static void SetPosition(this RectTransform transform, Vector2 position, CoordinateSystem coordinateSystem, bool rtlAware)
    {
        if (coordinateSystem != CoordinateSystem.IgnoreAnchorsAndPivot || rtlAware)
            throw new System.NotSupportedException("SetPosition " + coordinateSystem + (rtlAware ? " rtlAware" : ""));
        RectTransform parent = transform.parent as RectTransform;
        float x = position.x - transform.rect.x + (parent == null ? 0f : parent.rect.x);
        float y = position.y - transform.rect.y + (parent == null ? 0f : parent.rect.y);
        transform.localPosition = new Vector3(x, y, transform.localPosition.z);
    }
}
