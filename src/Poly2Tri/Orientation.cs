/*
 * Classifies the turn of three points as clockwise, counterclockwise or collinear.
 */
namespace Poly2Tri
{
	public enum Orientation
	{
		CW,
		CCW,
		Collinear,
	}
}
