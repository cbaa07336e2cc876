/*
 * Adds two helpers to SketchPath: a 2D view of its vertices and the flat face mesh, whose building
 * also sets each path vertex's z to 0.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;

namespace Utils.Core3D
{
    public static class SketchExtension
    {
        public static IEnumerable<Vertex2> GetVertices(this SketchPath sketch)
        {
            // Select is lazy, so the x, y pairs are read from the path each time the result is
            // enumerated.
            return sketch.Vertices.Select(v => new Vertex2(v.x, v.y));
        }

        /// <summary>
        /// The flat face of the outline, as Extrusion.Create(path).
        /// </summary>
        public static Mesh CreateMesh(this SketchPath sketch)
        {
            return Extrusion.Create(sketch);
        }
    }
}
