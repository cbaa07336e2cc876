/*
 * Builds meshes from a 2D outline: flat caps at z = 0 and z = height, and side quads joining each
 * outline vertex to the next. The public Create overloads that take a height all end in the
 * private Create, which adds the caps first and then the sides. CreateSlim builds only side quads
 * and can skip chosen ones. The outline CreateFace writes each cap's z into the path's own
 * Vertex3D objects before copying them, so these calls change the caller's path.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Drawing3D;
using Utils.Core;

namespace Utils.Core3D
{
    public class Extrusion
    {
        public static Mesh Create(SketchPath path)
        {
            // A single face at z = 0 with normal +z, unlike the bottom cap below, whose normal
            // points to -z.
            return new Mesh { Faces = { CreateFace(path.Vertices, 0f, 1f) } };
        }

        public static Mesh Create(SketchPath path, float height)
        {
            return Create(path, height, true, true, Color.Empty, Color.Empty);
        }

        public static Mesh Create(SketchPath path, float height, bool hasFace, bool hasSide)
        {
            return Create(path, height, hasFace, hasSide, Color.Empty, Color.Empty);
        }

        public static Mesh Create(SketchPath path, float height, Color faceColor, Color sideColor, bool hasFace = true, bool hasSide = true)
        {
            return Create(path, height, hasFace, hasSide, faceColor, sideColor);
        }

        public static Mesh CreateSlim(SketchPath path2D, float height)
        {
            // An empty removeFaces collection means no side quad is skipped.
            return CreateSlim(path2D, height, Color.Empty, new GenericCollection<int>());
        }

        private static Mesh Create(SketchPath path, float height, bool hasFace, bool hasSide, Color faceColor, Color sideColor)
        {
            var mesh = new Mesh();
            Face face;

            if (hasFace)
            {
                // The bottom cap faces down (nz = -1). The top cap is built from path.Vertices
                // after the Reverse call, with nz = +1.
                face = CreateFace(path.Vertices, 0f, -1f);
                face.FillColor = (Material3D)faceColor;
                mesh.Faces.Add(face);

                path.Vertices.Reverse();

                // CreateFace sets z on the shared path vertices, but each cap keeps its own copies
                // at its own height.
                face = CreateFace(path.Vertices, height, 1f);
                face.FillColor = (Material3D)faceColor;
                mesh.Faces.Add(face);
            }

            // Without sides, the mesh holds only the two caps, or nothing when hasFace is false
            // too.
            if (!hasSide)
            {
                return mesh;
            }

            foreach (Vertex3D vertex in path.Vertices)
            {
                // Side quads read only x and y, so the z values written by the cap calls don't
                // matter here.
                face = CreateFace(vertex, path.Vertices.GetNextRoll(vertex), height, false);
                face.FillColor = (Material3D)sideColor;
                mesh.Faces.Add(face);
            }

            return mesh;
        }

        private static Mesh CreateSlim(SketchPath path, float height, Color fillColor, ICollection<int> removeFaces)
        {
            var mesh = new Mesh();
            var index = 0;

            foreach (Vertex3D vertex in path.Vertices)
            {
                // index counts every vertex, skipped or not, so removeFaces holds positions in the
                // path. A vertex whose GetNext is null gets no quad.
                if (!removeFaces.Contains(index) && path.Vertices.GetNext(vertex) != null)
                {
                    var face = CreateFace(vertex, path.Vertices.GetNext(vertex), height, true);
                    // An empty colour leaves the face's default FillColor in place.
                    if (!fillColor.IsEmpty)
                    {
                        face.FillColor = (Material3D)fillColor;
                    }
                    mesh.Faces.Add(face);
                }
                index++;
            }

            return mesh;
        }

        private static Face CreateFace(Vertex3D vertexA, Vertex3D vertexB, float height, bool isFlat)
        {
            var face = new Face();

            // Normals point from the origin through each vertex, not across the segment: a vertex
            // at (3, 4) gets (0.6, 0.8, 0). So they depend on where the outline lies relative to
            // the origin.
            var angleA = MathService.Atan2(vertexA.y, vertexA.x);
            var angleB = MathService.Atan2(vertexB.y, vertexB.x);

            // Cos is used for x and Sin for y.
            var normalA = Vertex3D.Create(MathService.Cos(angleA), MathService.Sin(angleA), 0f);
            // With isFlat, the whole quad takes vertex A's normal.
            var normalB = isFlat
                ? normalA
                : Vertex3D.Create(MathService.Cos(angleB), MathService.Sin(angleB), 0f);

            // The order is A bottom, B bottom, B top, A top, which goes round the quad rather than
            // across it.
            face.Vertices.Add(VertexPNT.Create(Vertex3D.Create(vertexA.x, vertexA.y, 0f), normalA));
            face.Vertices.Add(VertexPNT.Create(Vertex3D.Create(vertexB.x, vertexB.y, 0f), normalB));
            face.Vertices.Add(VertexPNT.Create(Vertex3D.Create(vertexB.x, vertexB.y, height), normalB));
            face.Vertices.Add(VertexPNT.Create(Vertex3D.Create(vertexA.x, vertexA.y, height), normalA));

            return face;
        }

        private static Face CreateFace(IEnumerable<Vertex3D> vertices, float z, float nz)
        {
            var face = new Face();

            foreach (Vertex3D vertex in vertices)
            {
                // This changes the caller's vertex objects; the face gets copies of them.
                vertex.z = z;
                face.Vertices.Add(VertexPNT.Create(Vertex3D.Create(vertex.x, vertex.y, z), Vertex3D.Create(0f, 0f, nz)));
            }

            return face;
        }
    }
}
