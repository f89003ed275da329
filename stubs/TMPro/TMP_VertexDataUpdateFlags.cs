// Stands in for TMPro.TMP_VertexDataUpdateFlags (TextMesh Pro).
namespace TMPro
{
    [System.Flags]
    public enum TMP_VertexDataUpdateFlags
    {
        None = 0x0,
        Colors32 = 0x10,
        All = 0xFF
    }
}
