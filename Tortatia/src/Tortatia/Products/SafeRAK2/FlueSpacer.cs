/*
 * Draws the front-view outline of a flue spacer as line segments. The frame runs from x 0 to Width
 * and about ±2.188 in y, with 0.177-wide end flanges. An inner panel spans x 0.364 to Width −
 * 0.364 between y ±0.75 and joins the flanges with short diagonals. A zero Width draws nothing.
 */
using Foundation.Drawing;

namespace Tortatia.Products.SafeRAK2
{
    public class FlueSpacer : global::MoDraw.Product
    {
        #region Methods

        public override void DrawFront(IDrawer drawer)
        {
            // CompareTo(0) == 0 is an exact equality test, so any other width is drawn, including
            // a negative one.
            if (Width.CompareTo(0) == 0)
            {
                return;
            }
            drawer.DrawLine(Width - 0.177, -2.187, Width - 0.177, -1.937);
            drawer.DrawLine(Width - 0.177, -2.187, Width, -2.187);

            drawer.DrawLine(Width - 0.177, 1.938, Width - 0.177, 2.188);
            drawer.DrawLine(Width, 2.188, Width - 0.177, 2.188);

            drawer.DrawLine(Width - 0.177, 1.938, Width - 0.177, -1.937);

            drawer.DrawLine(0.177, 2.188, 0.177, 1.938);
            drawer.DrawLine(0.177, -1.938, 0.177, -2.188);

            drawer.DrawLine(0, -2.188, 0.177, -2.188);

            drawer.DrawLine(0.177, 2.188, 0, 2.188);

            drawer.DrawLine(0.177, -1.938, 0.177, 1.938);

            drawer.DrawLine(0.364, 0.75, Width - 0.364, 0.75);
            drawer.DrawLine(Width - 0.364, -0.75, 0.364, -0.75);

            drawer.DrawLine(Width - 0.364, 0.75, Width - 0.364, -0.75);
            drawer.DrawLine(Width - 0.364, 0.75, Width - 0.177, 0.938);

            drawer.DrawLine(Width - 0.364, -0.75, Width - 0.177, -0.937);

            drawer.DrawLine(0.364, -0.75, 0.364, 0.75);

            drawer.DrawLine(0.364, 0.75, 0.177, 0.938);
            drawer.DrawLine(0.364, -0.75, 0.177, -0.938);

            drawer.DrawLine(Width, 2.188, Width, -2.187);
            drawer.DrawLine(0, -2.188, 0, 2.188);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Horizontal extent of the spacer. MobileCarriage sets it from FlueSpacer2 before calling
        /// DrawFront.
        /// </summary>
        public double Width { get; set; }

        #endregion
    }
}
