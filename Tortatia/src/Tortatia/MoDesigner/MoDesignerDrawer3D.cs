/*
 * Forwards transform, save/restore and cube/line calls straight to the wrapped renderer, and
 * converts the rest into renderer terms. SetMaterial resolves a name through the designer library
 * into a colour-or-image material plus a texture scale. DrawExtrusion builds its own vertex and
 * triangle lists from a 2D outline. DrawMesh converts a designer mesh and routes it through a
 * block whose name comes from the shared static map.
 */
using System.Collections.Generic;
using System.Linq;
using DrawingNET;
using Foundation.Drawing3D;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;


namespace Tortatia.MoDesigner
{
    /// <summary>
    /// Adapts the designer's 3D calls to the renderer; meshes are drawn as named reusable blocks.
    /// </summary>
    public class MoDesignerDrawer3D : Drawing.IDrawer3D
    {
        #region Fields

        /// <summary>
        /// Renderer that receives every call; assigned once in the constructor and never replaced.
        /// </summary>
        protected readonly Foundation.Drawing3D.IDrawer3D Drawer;

        /// <summary>
        /// Static, so a mesh keeps its block name across all drawer instances; entries are never
        /// removed.
        /// </summary>
        protected static Dictionary<Mesh, string> Blocks = new Dictionary<Mesh, string>();

        #endregion

        #region Constructors

        public MoDesignerDrawer3D(Foundation.Drawing3D.IDrawer3D drawer)
        {
            Drawer = drawer;
        }

        #endregion

        #region IDrawer3D Implementation

        public void Save()
        {
            Drawer.Save();
        }

        public void Restore()
        {
            Drawer.Restore();
        }

        public void SetMaterial(string name)
        {
            var material = MoDesignerLibrary.GetMaterial(name);
            // Unknown material names leave the current material in place.
            if (material == null)
                return;

            var color = material.GetColor();
            // The image is null when the material has no texture, and GetImage also gives null for
            // missing or unreadable content.
            var image = material.Texture?.GetImage();

            var m = Material3D.GetFromColorOrImage(color, image, material.RepeatDistance);
            Drawer.SetMaterial(m);
            // Texture scale is set only after a material has been found, so an unknown name
            // changes neither the material nor the scale.
            Drawer.SetTextureScale(material.TextureScaleX, material.TextureScaleY);
        }

        public void Translate(double x, double y, double z)
        {
            Drawer.Translate(x, y, z);
        }

        public void Rotate(double angle, double x, double y, double z)
        {
            Drawer.Rotate(angle, x, y, z);
        }

        public void RotateXyz(double xrot, double yrot, double zrot)
        {
            // The three per-axis angles are merged into a single axis-angle rotation and narrowed
            // to float on the way.
            var angle = AxisAngle.Create((float)xrot, (float)yrot, (float)zrot);
            Drawer.Rotate(angle.Angle, angle.X, angle.Y, angle.Z);
        }

        public void Scale(double x, double y, double z)
        {
            Drawer.Scale(x, y, z);
        }

        public void DrawCube(double width, double depth, double height)
        {
            Drawer.DrawCube(width, depth, height);
        }

        public void DrawLine(Geometry.Vertex3 v1, Geometry.Vertex3 v2)
        {
            Drawer.DrawLine(v1.X, v1.Y, v1.Z, v2.X, v2.Y, v2.Z);
        }

        /// <summary>
        /// Bottom ring at z 0 and top ring at elevation; top vertex i sits at index points.Length +
        /// i.
        /// </summary>
        public void DrawExtrusion(Vertex2[] points, double elevation, bool closed)
        {
            var vertices = new List<Foundation.Drawing3D.Vertex3>();
            var triangles = new List<Triangle3>();

            // The bottom ring comes first, then the top ring: for four points the bottom uses
            // indices 0-3 and the top uses 4-7.
            vertices.AddRange(points.Select(x => new Foundation.Drawing3D.Vertex3(x.X, x.Y, 0)));
            vertices.AddRange(points.Select(x => new Foundation.Drawing3D.Vertex3(x.X, x.Y, elevation)));

            var start = points.Length;

            // DrawSide leaves the wall open between the last and first point; a closed outline
            // adds that wrap-around quad below.
            DrawSide(start, triangles);

            if (closed)
            {
                // For four points start is 4, so these two triangles are (3, 0, 7) and (0, 4, 7),
                // joining the wall edges of the last and first points.
                triangles.Add(new Triangle3 { V1 = start - 1, V2 = 0, V3 = start + start - 1 });
                triangles.Add(new Triangle3 { V1 = 0, V2 = start, V3 = start + start - 1 });
                // Caps are added only for closed outlines: the bottom cap from index 0 and the top
                // cap from index start, both in the same fan order.
                DrawFace(triangles, 0, points.Length);
                DrawFace(triangles, start, points.Length);
            }

            // Extrusions are sent as a plain mesh with no edges and never become a block.
            Drawer.DrawMesh(vertices.ToArray(), new Foundation.Drawing3D.Edge3[0], triangles.ToArray());
        }

        public void DrawMesh(Mesh mesh)
        {
            var vectors = mesh.Vertices.Select(VertexSelector).ToArray();
            var edges = new List<Foundation.Drawing3D.Edge3>().ToArray();
            var triangles = mesh.Triangles.Select(TriangleSelector).ToArray();

            // Looks up or assigns the mesh's block name in the shared static map, so a mesh drawn
            // again reuses its name.
            var name = GetBlockName(mesh);
            // The block is defined again on every call before it is inserted.
            Drawer.CreateBlock(name, d => d.DrawMesh(vectors, edges, triangles));
            Drawer.InsertBlock(name);
        }

        #endregion

        #region Private methods

        private static void DrawSide(int start, ICollection<Triangle3> triangles)
        {
            // Each step adds the two triangles of one wall quad: for start 4 and i 0 they are (0,
            // 1, 4) and (1, 5, 4). With fewer than two points no wall is added.
            for (var i = 0; i < start - 1; i++)
            {
                triangles.Add(new Triangle3
                {
                    V1 = i,
                    V2 = i + 1,
                    V3 = start + i
                });

                triangles.Add(new Triangle3
                {
                    V1 = i + 1,
                    V2 = start + i + 1,
                    V3 = start + i
                });
            }
        }

        private static void DrawFace(ICollection<Triangle3> triangles, int start, int length)
        {
            // Fan triangulation from the first vertex, valid only for convex outlines; the extra
            // triangle below repeats the last fan triangle.
            for (var i = 0; i < length - 2; i++)
            {
                // For length 4 from start 0 the fan gives (0, 1, 2) and (0, 2, 3), and the
                // triangle after the loop is then (2, 3, 0).
                triangles.Add(new Triangle3
                {
                    V1 = start,
                    V2 = start + i + 1,
                    V3 = start + i + 2
                });
            }
            triangles.Add(new Triangle3
            {
                V1 = start + length - 2,
                V2 = start + length - 1,
                V3 = start
            });
        }

        private static string GetBlockName(Mesh mesh)
        {
            // Block names are Block0, Block1, ... in order of first use, keyed on the mesh object.
            if (!Blocks.ContainsKey(mesh))
                Blocks.Add(mesh, $"Block{Blocks.Count}");
            return Blocks[mesh];
        }

        /// <summary>
        /// Copies the three vertex indices unchanged into the renderer's triangle type.
        /// </summary>
        private static Foundation.Drawing3D.Triangle3 TriangleSelector(Triangle x)
        {
            return new Foundation.Drawing3D.Triangle3
            {
                V1 = x.V1,
                V2 = x.V2,
                V3 = x.V3
            };
        }

        /// <summary>
        /// Copies the coordinates field by field into the renderer's vertex type.
        /// </summary>
        private static Foundation.Drawing3D.Vertex3 VertexSelector(Tortatia.MoDesigner.Geometry.Vertex3 x)
        {
            return new Foundation.Drawing3D.Vertex3
            {
                X = x.X,
                Y = x.Y,
                Z = x.Z
            };
        }

        #endregion
    }
}
