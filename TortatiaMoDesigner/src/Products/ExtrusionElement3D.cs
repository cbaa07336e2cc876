/*
 * Describes a 3D solid made by extruding a 2D outline. The outline is built from the Path pieces
 * in order, each given the last vertex so far. The resulting points are passed to DrawExtrusion
 * after the drawer is translated, rotated and given the material, along with the Extrusion amount
 * and the Closed flag.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoDesigner.Products
{
    public class ExtrusionElement3D : IElement3D
    {
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }
        
        public string XRot { get; set; }
        public string YRot { get; set; }
        public string ZRot { get; set; }

        /// <summary>
        /// The list cannot be replaced, only filled. Pieces are read in order, so their order
        /// defines the outline.
        /// </summary>
        public List<IPath2D> Path { get; }

        public string Extrusion { get; set; }

        public string Material { get; set; }

        public string Name { get; set; }

        public bool Closed { get; set; }

        public ExtrusionElement3D()
        {
            X = "0"; Y = "0"; Z = "0";
            XRot = "0"; YRot = "0"; ZRot = "0";

            // Closed defaults to true and Extrusion to "1".
            Closed = true;

            Extrusion = "1";

            Material = "";

            Path = new List<IPath2D>();
        }

        public void Draw(IDrawer3D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();

            var xRot = XRot.DoubleValue();
            var yRot = YRot.DoubleValue();
            var zRot = ZRot.DoubleValue();
            
            var material = Material.StringValue();

            var extrusion = Extrusion.DoubleValue();

            var vertices = new List<Vertex2>();

            foreach(var element in Path)
            {
                // On the first piece the list is empty and LastOrDefault yields the default of
                // Vertex2. Each later piece sees the final vertex added by the piece before it.
                var last = vertices.LastOrDefault();
                vertices.AddRange(element.GetVertices(last));
            }

            drawer.Save();

            drawer.Translate(x, y, z);
            drawer.RotateXyz(xRot, yRot, zRot);
            
            drawer.SetMaterial(material);
            drawer.DrawExtrusion(vertices.ToArray(), extrusion, Closed);

            drawer.Restore();
        }
    }
}
