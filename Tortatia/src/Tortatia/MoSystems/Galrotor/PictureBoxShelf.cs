/*
 * Draws a shelf in 2D only, and the side view shows it tilted by a rotation of 5 about the point
 * (0, Height).
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class PictureBoxShelf : Part
    {
        public override void DrawFront(IGraphics2D G, float X, float Y)
        {
            G.DrawRectangle(X, Y, Depth, 0.75f, Color.Black, Color.White);
            G.DrawRectangle(X, Y, 0.100f, 10f); 

        }
        public override void DrawSide(IGraphics2D G, float X, float Y)
        {
            // The first rectangle runs from the transformed back point to the transformed front
            // point. One rotation moves both points, so its height depends on Depth and the angle,
            // not on Height.
            G.DrawRectangle(X, Y + GetExtraYBack(), Width , GetExtraYFront(Depth) - GetExtraYBack(), Color.Black, Color.LightGray);
            G.DrawRectangle(X, Y + GetExtraYFront(Depth), Width, Height, Color.Black, Color.LightGray);
        }
        private float GetExtraYBack()
        {
            return GetMatrix().Transform(new PointF(0, 0)).Y;
        }
        private float GetExtraYFront(float Depth)
        {
            return GetMatrix().Transform(new PointF(Depth, 0)).Y;
        }
        /// <summary>
        /// A new matrix is built on each call, so both helpers always use the current Height as the
        /// pivot.
        /// </summary>
        private Matrix3x3 GetMatrix()
        {
            Matrix3x3 Matrix = new Matrix3x3();
            Matrix.RotateAt(5, new PointF(0, Height));

            return Matrix;
        }
    }
}
