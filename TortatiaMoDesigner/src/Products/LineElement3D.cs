/*
 * A 3D line between two points. Each point is built from three string coordinates, and the line is
 * drawn with the element's material.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class LineElement3D : IElement3D
    {
        public string X1 { get; set; }
        public string Y1 { get; set; }
        public string Z1 { get; set; }

        public string X2 { get; set; }
        public string Y2 { get; set; }
        public string Z2 { get; set; }

        public string Material { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Both endpoints default to the origin, so an untouched line has zero length. Material
        /// defaults to an empty string.
        /// </summary>
        public LineElement3D()
        {
            X1 = "0"; Y1 = "0"; Z1 = "0";
            X2 = "0"; Y2 = "0"; Z2 = "0";
            Material = "";
        }

        public void Draw(IDrawer3D drawer)
        {
            var vertex1 = new Vertex3()
            {
                X = X1.DoubleValue(),
                Y = Y1.DoubleValue(),
                Z = Z1.DoubleValue(),
            };

            var vertex2 = new Vertex3()
            {
                X = X2.DoubleValue(),
                Y = Y2.DoubleValue(),
                Z = Z2.DoubleValue(),
            };

            var material = Material.StringValue();

            // Unlike the cube and extrusion elements, no Translate or RotateXyz is issued. The
            // coordinates are used directly in the drawer's current frame, and only the material
            // change sits inside Save/Restore.
            drawer.Save();
              
            drawer.SetMaterial(material);
            drawer.DrawLine(vertex1, vertex2);

            drawer.Restore();
        }

        public override string ToString() => "Line - " + Name;
    }
}
