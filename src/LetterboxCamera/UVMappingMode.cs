/*
 * Two UV mapping options: stretch to match, or tiling.
 */
namespace LetterboxCamera {
	public enum UVMappingMode {
		STRETCH_MATCH,
		TILING
    }
}
