/*
 * Draws the front view of a spacer as straight line segments through an IDrawer, stretched
 * horizontally by Width and spanning roughly -2.19 to 2.19 vertically. Every x coordinate is a
 * fixed offset from the left edge at 0 or the right edge at Width.
 */
using System;
using System.Runtime.CompilerServices;
using Foundation.Drawing;
using MoDraw;
using System.Windows.Forms;

namespace Tortatia.Products.SafeRAK
{
    public class FlueSpacer : Product
    {
        public double Width { get; set; }

        public override void DrawFront(IDrawer drawer)
        {
            // Only an exact 0.0 skips drawing, so any other value, including a negative one, still
            // draws.
            if (this.Width.CompareTo(0.0) == 0)
            {
                return;
            }

            // Top Border
            drawer.DrawLine(this.Width - 0.177, -2.187, this.Width - 0.177, -1.937);
            // The right inner border sits 0.177 inside Width; with Width 10 it lies at x = 9.823.
            drawer.DrawLine(this.Width - 0.177, -2.187, this.Width, -2.187);
            drawer.DrawLine(this.Width - 0.177, 1.938, this.Width - 0.177, 2.188);
            drawer.DrawLine(this.Width, 2.188, this.Width - 0.177, 2.188);
            drawer.DrawLine(this.Width - 0.177, 1.938, this.Width - 0.177, -1.937);
            // The left side mirrors the right at x = 0.177.
            drawer.DrawLine(0.177, 2.188, 0.177, 1.938);
            drawer.DrawLine(0.177, -1.938, 0.177, -2.188);
            drawer.DrawLine(0.0, -2.188, 0.177, -2.188);
            drawer.DrawLine(0.177, 2.188, 0.0, 2.188);
            drawer.DrawLine(0.177, -1.938, 0.177, 1.938);

            // Header
            drawer.DrawLine(0.364, 0.75, this.Width - 0.364, 0.75);
            // The header rectangle is inset 0.364 from each side and is 1.5 tall, from y = -0.75
            // to 0.75.
            drawer.DrawLine(this.Width - 0.364, -0.75, 0.364, -0.75);
            drawer.DrawLine(this.Width - 0.364, 0.75, this.Width - 0.364, -0.75);
            drawer.DrawLine(this.Width - 0.364, 0.75, this.Width - 0.177, 0.938); // upper notch
            drawer.DrawLine(this.Width - 0.364, -0.75, this.Width - 0.177, -0.937); // lower notch
            drawer.DrawLine(0.364, -0.75, 0.364, 0.75);
            // The diagonals join the header corners to the inner border line at x = 0.177.
            drawer.DrawLine(0.364, 0.75, 0.177, 0.938);
            drawer.DrawLine(0.364, -0.75, 0.177, -0.938);

            // Outline
            drawer.DrawLine(this.Width, 2.188, this.Width, -2.187);
            // These verticals at x = 0 and x = Width close the outer edges.
            drawer.DrawLine(0.0, -2.188, 0.0, 2.188);
        }

        /// <summary>
        /// Width starts at 0, so DrawFront draws nothing until Width is set.
        /// </summary>
        public FlueSpacer()
        {
        }
    }
}
