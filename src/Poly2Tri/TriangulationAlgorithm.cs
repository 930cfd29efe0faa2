/*
 * Lists triangulation algorithms; the sweep is the only member.
 */
namespace Poly2Tri
{
	public enum TriangulationAlgorithm
	{
		DTSweep,
	}
}
