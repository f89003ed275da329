// Stand-in for the Unity engine: Camera, Screen/Resolution and RectTransformUtility (screen, world and local points coincide, scale ignored).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var c in Host.components)
                {
                    if (!(c is Camera cam) || !cam.isActiveAndEnabled || cam.gameObject.IsAsset) continue;
                    if (cam.gameObject.tag == "MainCamera") return cam;
                    // Untagged cameras serve as a fallback here, while Unity's Camera.main returns
                    // null when no enabled camera has the MainCamera tag.
                    if (first == null) first = cam;
                }
                return first;
            }
        }

        public int pixelWidth { get { return Screen.width; } }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }

        public override string ToString() { return width + " x " + height; }
    }

    public static class Screen
    {
        public static Resolution currentResolution { get; private set; }
        public static int width { get { return currentResolution.width; } }

        static Screen() { Clear(); }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
        }

        internal static void Clear() { SetResolution(1920, 1080, true); }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Ignores cam and always succeeds, while Unity projects the point through the camera
            // onto the rect's plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
