/*
 * A 2D shape made of fixed line segments. If Condition holds, Draw converts the placement strings,
 * translates, scales and rotates the drawer, then draws every segment with DrawLine.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class ObjectElement2D : IElement2D
    {
        public string Condition { get; set; }

        public string Name { get; set; }
             
        public string X { get; set; }
        public string Y { get; set; }
        
        public string Rotation { get; set; }

        public string    ScaleX { get; set; }
        public string    ScaleY { get; set; }

        /// <summary>
        /// Segment coordinates are plain numbers, not strings, so only the placement is computed at
        /// draw time.
        /// </summary>
        public List<Segment2> Segments { get; set; }

        /// <summary>
        /// Scales default to 1 and Condition to "true", so a new object is drawn unscaled.
        /// </summary>
        public ObjectElement2D()
        {
            Segments = new List<Segment2>();

            Condition = "true";

            X = "0";
            Y = "0";

            Rotation = "0";

            ScaleX = "1";
            ScaleY = "1";
        }

        public void Draw(IDrawer2D drawer)
        {
            if (!Condition.BooleanValue())
            {
                return;
            }

            var x = X.DoubleValue();
            var y = Y.DoubleValue();

            var rotation = Rotation.DoubleValue();

            var scaleX = ScaleX.DoubleValue();
            var scaleY = ScaleY.DoubleValue();
            
            drawer.Save();
            
            // The order here is Translate, Scale, then Rotate. This differs from the 3D object
            // element, where rotation comes before scaling.
            drawer.Translate(x, y);
            drawer.Scale(scaleX, scaleY);
            drawer.Rotate(rotation);
            
            foreach(var segment in Segments)
            {
                drawer.DrawLine(segment.V1.X, segment.V1.Y, segment.V2.X, segment.V2.Y);
            }
            
            drawer.Restore();
        }
    }
}
