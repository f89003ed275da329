/*
 * Placement options for a mouse-tracking image: left, right, up-left or up-right.
 */
namespace Scripts.Common.mousetracking
{
    public enum MouseImagePosition
    {
        Left,
        Right,
        UpLeft,
        UpRight
    }
}
