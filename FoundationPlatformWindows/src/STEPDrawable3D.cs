using System.Collections.Generic;
using System.IO;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Foundation.Drawing3D;

namespace Foundation.Platform.Windows
{
    /// <summary>
    /// A part read from a STEP stream: its surfaces are turned into meshes once, when it is read,
    /// and every render draws those meshes.
    /// </summary>
    public class STEPDrawable3D : IDrawable3D
    {
        /// <summary>
        /// Surfaces are triangulated with a tolerance of 0.05, as for the 3D source generator.
        /// </summary>
        private const double Tolerance = 0.05;

        private readonly List<Mesh3> Meshes = new List<Mesh3>();

        public STEPDrawable3D(Stream stream)
        {
            var reader = new ReadSTEP(stream);
            reader.DoWork();
            AddEntities(reader.Blocks, reader.Entities, null);
        }

        public void Render(IDrawer3D drawer)
        {
            foreach (var mesh in Meshes)
            {
                mesh.Render(drawer);
            }
        }

        /// <summary>
        /// Block references are followed into their blocks, so parts nested in assemblies are
        /// placed where their references put them.
        /// </summary>
        private void AddEntities(BlockKeyedCollection blocks, IEnumerable<Entity> entities, Transformation transformation)
        {
            foreach (var entity in entities)
            {
                Mesh mesh = null;

                if (entity is BlockReference blockReference)
                {
                    AddEntities(blocks, blocks[blockReference.BlockName].Entities, blockReference.GetFullTransformation(blocks, transformation));
                }
                else if (entity is Surface surface)
                {
                    mesh = surface.ConvertToMesh(Tolerance, 0, Mesh.natureType.RichPlain, false);
                }
                else if (entity is Mesh source)
                {
                    // a copy, so the reader's mesh is not moved
                    mesh = new Mesh(source.Vertices.ToList(), source.Triangles.ToList());
                }

                if (mesh == null)
                {
                    continue;
                }

                if (transformation != null)
                {
                    mesh.TransformBy(transformation);
                }

                mesh.EdgeStyle = Mesh.edgeStyleType.AllEdges;
                mesh.ComputeEdges();
                var mesh3 = new Mesh3();
                foreach (var vertex in mesh.Vertices)
                {
                    mesh3.AddVertex(vertex.X, vertex.Y, vertex.Z);
                }

                foreach (var edge in mesh.Edges)
                {
                    mesh3.AddEdge(edge.V1, edge.V2);
                }

                foreach (var triangle in mesh.Triangles)
                {
                    mesh3.AddTriangle(triangle.V1, triangle.V2, triangle.V3);
                }

                Meshes.Add(mesh3);
            }
        }
    }
}
