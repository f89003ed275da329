/*
 * Selects one of three rotation axes: x, y or z.
 */
namespace LetterboxCamera {
	public enum rotAxis {
		xAxis,
		yAxis,
		zAxis
	}
}
