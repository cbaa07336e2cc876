/*
 * A double-precision rectangle whose hit test goes through System.Drawing.RectangleF.
 */
using System.Drawing;

namespace MoDraw {
    public struct Rectangle {
        public double X;

        public double Y;

        public double Width;

        public double Height;

        public Rectangle( double x, double y, double width, double height ) {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Coordinates become floats, and RectangleF includes the left and top edges but excludes
        /// the right and bottom. For (0,0,10,5), the point (0,0) is inside and (10,2) is not.
        /// </summary>
        public bool Contains( double x, double y ) {
            return ToRectangleF().Contains( (float)x, (float)y );
        }

        public RectangleF ToRectangleF() {
            return new RectangleF( (float)X, (float)Y, (float)Width, (float)Height );
        }
    }
}
