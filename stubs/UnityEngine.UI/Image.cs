// Stands in for UnityEngine.UI.Image (Unity UI package).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        public bool preserveAspect { get; set; }
    }
}
