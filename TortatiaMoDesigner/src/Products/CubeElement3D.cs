/*
 * Describes one box in a 3D product drawing. Its position, rotation, size and material are held as
 * strings and converted only when Draw runs. Draw converts every value, then translates, rotates,
 * sets the material and draws the box, all between one Save and one Restore on the drawer.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class CubeElement3D : IElement3D
    {
        public string               X { get; set; }
        public string               Y { get; set; }
        public string               Z { get; set; }
        public string           XRot { get; set; }
        public string           YRot { get; set; }
        public string           ZRot { get; set; }

        public string         Width { get; set; }
        public string         Depth { get; set; }
        public string        Height { get; set; }

        public string      Material { get; set; }

        public string          Name { get; set; }
     
        /// <summary>
        /// Every numeric property starts as "0", so a new cube has zero size until Width, Depth and
        /// Height are set. Name is left null.
        /// </summary>
        public CubeElement3D() 
        { 
            X = "0"; Y = "0"; Z = "0";
            XRot = "0"; YRot = "0"; ZRot = "0";

            Width = "0"; Depth = "0"; Height = "0";

            Material = "";
        }

        public void Draw(IDrawer3D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();

            var xRot = XRot.DoubleValue();
            var yRot = YRot.DoubleValue();
            var zRot = ZRot.DoubleValue();
            
            var width = Width.DoubleValue();
            var depth = Depth.DoubleValue();
            var height = Height.DoubleValue();

            var material = Material.StringValue();

            drawer.Save();

            // Translate is issued before RotateXyz, the same order used by the extrusion, locator
            // and object elements.
            drawer.Translate(x, y, z);
            drawer.RotateXyz(xRot, yRot, zRot);
            
            drawer.SetMaterial(material);
            drawer.DrawCube(width, depth, height);

            drawer.Restore();
        }

        /// <summary>
        /// If Name was never set it is null, which string concatenation treats as empty, giving
        /// "Cube - ".
        /// </summary>
        public override string ToString() => "Cube - " + Name;
    }
}
