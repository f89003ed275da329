// Stands in for TMPro.TMP_VertexDataUpdateFlags (TextMesh Pro).
namespace TMPro
{
    [System.Flags]
    public enum TMP_VertexDataUpdateFlags
    {
        /// <summary>
        /// Only Colors32 is defined here; TextMesh Pro defines more flags.
        /// </summary>
        Colors32 = 0x10
    }
}
