/*
 * Draws a slotted back stop in 2D. The front view matches the plain back stop. The side view adds
 * 1-unit tick marks every 2 units along the top edge; Width 6 gives ticks at 0, 2, 4 and 6.
 */
using System.Drawing;
using Foundation.Canvas;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class SlottedBackStop : Part
    {
        public override void DrawFront(IGraphics2D G, float X, float Y)
        {
            G.DrawLine(X, Y + 0.75f, X, Y + 0.75f + Height);
        }

        public override void DrawSide(IGraphics2D G, float X, float Y)
        {
            G.DrawRectangle(X, Y, Width, Height, Color.Black, Color.LightGray);
            for (float I = 0; I <= Width; I += 2)
                G.DrawLine(X + I, Y + Height - 1, X + I, Y + Height);
        }
    }
}
