/*
 * A 3D grouping element. It translates and rotates the drawer by its own position and angles, then
 * draws each child element in order. It also implements the drawing interface, whose Draw forwards
 * here and ignores productRef.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class LocatorElement3D : IElement3D, IDrawing3D
    {
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }

        public string XRot { get; set; }
        public string YRot { get; set; }
        public string ZRot { get; set; }

        public List<IElement3D> Elements { get; set; }
        public string Name { get; set; }

        public LocatorElement3D()
        {
            X = "0"; Y = "0"; Z = "0";
            XRot = "0"; YRot = "0"; ZRot = "0";

            Elements = new List<IElement3D>();
        }

        public void Draw(IDrawer3D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var z = Z.DoubleValue();

            var xRot = XRot.DoubleValue();
            var yRot = YRot.DoubleValue();
            var zRot = ZRot.DoubleValue();
   
            // Children are drawn between Save and Restore, after the locator's Translate and
            // RotateXyz. The pair closes after the last child.
            drawer.Save();
            
            drawer.Translate(x, y, z);
            drawer.RotateXyz(xRot, yRot, zRot);

            foreach (var child in Elements)
            {
                child.Draw(drawer);
            }

            drawer.Restore();
        }

        public void Draw(IDrawer3D drawer, ProductRef productRef)
        {
            Draw(drawer);
        }
    }
}
