/*
 * Draws a plain back stop in 2D. The front view is a vertical line Height long starting at Y +
 * 0.75. The side view is a Width by Height rectangle with a black outline and light gray fill.
 */
using System.Drawing;
using Foundation.Canvas;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class PlainBackStop : Part
    {
        public override void DrawFront(IGraphics2D G, float X, float Y)
        {
            G.DrawLine(X, Y + 0.75f, X, Y + 0.75f + Height);
        }

        public override void DrawSide(IGraphics2D G, float X, float Y)
        {
            G.DrawRectangle(X, Y, Width, Height, Color.Black, Color.LightGray);
        }
    }
}
