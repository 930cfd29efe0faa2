/*
 * Contract for objects that expose their built mesh and filter, and rebuild on request.
 */
using UnityEngine;

namespace Ferr
{
    public interface IProceduralMesh
    {
        Mesh MeshData { get; }
        MeshFilter MeshFilter { get; }

        void Build(bool aFullBuild);
    }
}
