/*
 * Lists triangulation modes: unconstrained, constrained, or polygon.
 */
namespace Poly2Tri
{
	public enum TriangulationMode
	{
		Unconstrained,
		Constrained,
		Polygon,
	}
}
