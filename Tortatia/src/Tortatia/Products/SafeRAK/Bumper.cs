/*
 * Draws one fixed front-view outline by making straight DrawLine calls on the given IDrawer, each
 * with hard-coded float coordinates and no inputs or state of its own. Every x lies between -2.76
 * and 0 and every y between 0 and 5.877, so the figure ends on the x = 0 line. A lower block runs
 * from y = 0 to 2.938, with three horizontal lines near its top. An upper block runs from y =
 * 3.127 to 5.877. Long edges are split into short pieces of roughly 0.2 to 0.25 units instead of
 * being drawn as single lines.
 */
using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK
{
    /// <summary>
    /// Overrides only DrawFront and holds no fields, so each drawing of a Bumper gives the same set
    /// of segments.
    /// </summary>
    public class Bumper : Product
    {
        /// <summary>
        /// Each segment is one DrawLine(x1, y1, x2, y2) call. If drawer is null, the first call
        /// throws NullReferenceException and nothing is drawn.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            // Top line of the lower block's band at y = 2.938, drawn leftward from x = -1.396 to
            // -2.27 in four steps of about 0.218.
            drawer.DrawLine(-1.396f, 2.938f, -1.614f, 2.938f);
            drawer.DrawLine(-1.614f, 2.938f, -1.833f, 2.938f);
            drawer.DrawLine(-1.833f, 2.938f, -2.051f, 2.938f);
            drawer.DrawLine(-2.051f, 2.938f, -2.27f, 2.938f);
            // Lower line of the band at y = 2.817, drawn back rightward over the same span. The
            // band is 2.938 - 2.817 = 0.121 high.
            drawer.DrawLine(-2.27f, 2.817f, -2.051f, 2.817f);
            drawer.DrawLine(-2.051f, 2.817f, -1.833f, 2.817f);
            drawer.DrawLine(-1.833f, 2.817f, -1.614f, 2.817f);
            drawer.DrawLine(-1.614f, 2.817f, -1.396f, 2.817f);
            // Closes the band's left end with a vertical line at x = -2.27.
            drawer.DrawLine(-2.27f, 2.817f, -2.27f, 2.938f);
            // With the segment below, this makes a three-segment rounded corner from (-2.27,
            // 2.938) down to (-2.51, 2.697), where the left edge drawn later ends.
            drawer.DrawLine(-2.32f, 2.932f, -2.452f, 2.854f);
            drawer.DrawLine(-2.452f, 2.854f, -2.51f, 2.697f);
            drawer.DrawLine(-2.27f, 2.938f, -2.32f, 2.932f);
            // Short joining segments from the y = 2.795 line up to the band's lower line at
            // (-2.27, 2.817).
            drawer.DrawLine(-2.339f, 2.795f, -2.333f, 2.8f);
            drawer.DrawLine(-2.333f, 2.8f, -2.27f, 2.817f);
            drawer.DrawLine(-2.44f, 2.795f, -2.51f, 2.697f);
            // Third horizontal line at y = 2.795, starting from the corner point at x = -2.44.
            drawer.DrawLine(-2.44f, 2.795f, -2.202f, 2.795f);
            drawer.DrawLine(-2.202f, 2.795f, -1.964f, 2.795f);
            drawer.DrawLine(-1.964f, 2.795f, -1.726f, 2.795f);
            drawer.DrawLine(-1.726f, 2.795f, -1.488f, 2.795f);
            drawer.DrawLine(-1.319f, 2.795f, -1.488f, 2.795f);
            // Carries both band lines on to x = -1.307, where the runs that continue to x = 0
            // begin.
            drawer.DrawLine(-1.396f, 2.938f, -1.307f, 2.938f);
            drawer.DrawLine(-1.307f, 2.817f, -1.396f, 2.817f);
            drawer.DrawLine(-1.307f, 2.938f, -1.09f, 2.938f);
            drawer.DrawLine(-1.09f, 2.938f, -0.872f, 2.938f);
            drawer.DrawLine(-0.872f, 2.938f, -0.654f, 2.938f);
            drawer.DrawLine(-0.654f, 2.938f, -0.436f, 2.938f);
            drawer.DrawLine(-0.436f, 2.938f, -0.218f, 2.938f);
            drawer.DrawLine(-0.218f, 2.938f, 0f, 2.938f);
            drawer.DrawLine(0f, 2.817f, -0.218f, 2.817f);
            drawer.DrawLine(-0.218f, 2.817f, -0.436f, 2.817f);
            drawer.DrawLine(-0.436f, 2.817f, -0.654f, 2.817f);
            drawer.DrawLine(-0.654f, 2.817f, -0.872f, 2.817f);
            drawer.DrawLine(-0.872f, 2.817f, -1.09f, 2.817f);
            drawer.DrawLine(-1.09f, 2.817f, -1.307f, 2.817f);
            // Continues the y = 2.795 line from x = -1.319 to the x = 0 edge in steps of about
            // 0.22.
            drawer.DrawLine(-1.319f, 2.795f, -1.099f, 2.795f);
            drawer.DrawLine(-1.099f, 2.795f, -0.879f, 2.795f);
            drawer.DrawLine(-0.879f, 2.795f, -0.659f, 2.795f);
            drawer.DrawLine(-0.659f, 2.795f, -0.44f, 2.795f);
            drawer.DrawLine(-0.44f, 2.795f, -0.22f, 2.795f);
            drawer.DrawLine(-0.22f, 2.795f, 0f, 2.795f);
            // Bottom edge at y = 0, from x = -0.127 leftward. Its first point matches the end of
            // the last call in this method.
            drawer.DrawLine(-0.127f, 0f, -0.365f, 0f);
            drawer.DrawLine(-0.365f, 0f, -0.604f, 0f);
            drawer.DrawLine(-0.604f, 0f, -0.842f, 0f);
            drawer.DrawLine(-0.842f, 0f, -1.08f, 0f);
            drawer.DrawLine(-1.08f, 0f, -1.319f, 0f);
            // Left edge of the lower block at x = -2.51, from 0 up to 2.697 in eleven steps of
            // about 0.245 (2.697 / 11 ≈ 0.245).
            drawer.DrawLine(-2.51f, 0f, -2.51f, 0.245f);
            drawer.DrawLine(-2.51f, 0.245f, -2.51f, 0.49f);
            drawer.DrawLine(-2.51f, 0.49f, -2.51f, 0.736f);
            drawer.DrawLine(-2.51f, 0.736f, -2.51f, 0.981f);
            drawer.DrawLine(-2.51f, 0.981f, -2.51f, 1.226f);
            drawer.DrawLine(-2.51f, 1.226f, -2.51f, 1.471f);
            drawer.DrawLine(-2.51f, 1.471f, -2.51f, 1.717f);
            drawer.DrawLine(-2.51f, 1.717f, -2.51f, 1.962f);
            drawer.DrawLine(-2.51f, 1.962f, -2.51f, 2.207f);
            drawer.DrawLine(-2.51f, 2.207f, -2.51f, 2.452f);
            drawer.DrawLine(-2.51f, 2.452f, -2.51f, 2.697f);
            // Finishes the bottom edge from x = -1.319 to the lower-left corner at x = -2.51.
            drawer.DrawLine(-1.488f, 0f, -1.319f, 0f);
            drawer.DrawLine(-1.488f, 0f, -1.693f, 0f);
            drawer.DrawLine(-1.693f, 0f, -1.897f, 0f);
            drawer.DrawLine(-1.897f, 0f, -2.101f, 0f);
            drawer.DrawLine(-2.101f, 0f, -2.306f, 0f);
            drawer.DrawLine(-2.306f, 0f, -2.51f, 0f);
            // Single diagonal from (-2.203, 2.817) down to (-2.291, 2.795), between the lower two
            // band lines.
            drawer.DrawLine(-2.203f, 2.817f, -2.291f, 2.795f);
            // Upper block's top rails start here. They run from x = 0 to -1.578 at y = 5.747,
            // 5.757 and 5.877, and they mirror the bottom rails at 3.127, 3.247 and 3.257. Each
            // mirrored pair sums to about 9.004, so the block is symmetric about y ≈ 4.502 (3.127
            // + 5.877 = 9.004).
            drawer.DrawLine(0f, 5.747f, -0.225f, 5.747f);
            drawer.DrawLine(-0.225f, 5.747f, -0.451f, 5.747f);
            drawer.DrawLine(-0.451f, 5.747f, -0.676f, 5.747f);
            drawer.DrawLine(-0.676f, 5.747f, -0.901f, 5.747f);
            drawer.DrawLine(-0.901f, 5.747f, -1.127f, 5.747f);
            drawer.DrawLine(-1.127f, 5.747f, -1.352f, 5.747f);
            drawer.DrawLine(-1.352f, 5.747f, -1.578f, 5.747f);
            // Rail at y = 3.257, in seven steps of about 0.225 from x = -1.578 to 0.
            drawer.DrawLine(-1.578f, 3.257f, -1.352f, 3.257f);
            drawer.DrawLine(-1.352f, 3.257f, -1.127f, 3.257f);
            drawer.DrawLine(-1.127f, 3.257f, -0.901f, 3.257f);
            drawer.DrawLine(-0.901f, 3.257f, -0.676f, 3.257f);
            drawer.DrawLine(-0.676f, 3.257f, -0.451f, 3.257f);
            drawer.DrawLine(-0.451f, 3.257f, -0.225f, 3.257f);
            drawer.DrawLine(-0.225f, 3.257f, 0f, 3.257f);
            // Lowest rail of the upper block, at y = 3.127.
            drawer.DrawLine(-1.578f, 3.127f, -1.352f, 3.127f);
            drawer.DrawLine(-1.352f, 3.127f, -1.127f, 3.127f);
            drawer.DrawLine(-1.127f, 3.127f, -0.901f, 3.127f);
            drawer.DrawLine(-0.901f, 3.127f, -0.676f, 3.127f);
            drawer.DrawLine(-0.676f, 3.127f, -0.451f, 3.127f);
            drawer.DrawLine(-0.451f, 3.127f, -0.225f, 3.127f);
            drawer.DrawLine(-0.225f, 3.127f, 0f, 3.127f);
            // Rail at y = 3.247, only 0.01 below the y = 3.257 rail.
            drawer.DrawLine(0f, 3.247f, -0.225f, 3.247f);
            drawer.DrawLine(-0.225f, 3.247f, -0.451f, 3.247f);
            drawer.DrawLine(-0.451f, 3.247f, -0.676f, 3.247f);
            drawer.DrawLine(-0.676f, 3.247f, -0.901f, 3.247f);
            drawer.DrawLine(-0.901f, 3.247f, -1.127f, 3.247f);
            drawer.DrawLine(-1.127f, 3.247f, -1.352f, 3.247f);
            drawer.DrawLine(-1.352f, 3.247f, -1.578f, 3.247f);
            // Closes the left end of the two lower rails at x = -1.578.
            drawer.DrawLine(-1.578f, 3.247f, -1.578f, 3.127f);
            drawer.DrawLine(-1.602f, 3.259f, -1.578f, 3.247f);
            // Diagonal from the lower rail end up to the post at (-1.729, 3.278). Its mirror image
            // near the top is drawn by the call from (-1.729, 5.725).
            drawer.DrawLine(-1.578f, 3.127f, -1.729f, 3.278f);
            drawer.DrawLine(-1.729f, 3.278f, -1.578f, 3.257f);
            // Topmost edge at y = 5.877, drawn from x = 0 leftward.
            drawer.DrawLine(0f, 5.877f, -0.225f, 5.877f);
            drawer.DrawLine(-0.225f, 5.877f, -0.451f, 5.877f);
            drawer.DrawLine(-0.451f, 5.877f, -0.676f, 5.877f);
            drawer.DrawLine(-0.676f, 5.877f, -0.901f, 5.877f);
            drawer.DrawLine(-0.901f, 5.877f, -1.127f, 5.877f);
            drawer.DrawLine(-1.127f, 5.877f, -1.352f, 5.877f);
            drawer.DrawLine(-1.352f, 5.877f, -1.578f, 5.877f);
            // Closes the left end of the upper rail pair at x = -1.578, then runs back along y =
            // 5.757.
            drawer.DrawLine(-1.578f, 5.877f, -1.578f, 5.757f);
            drawer.DrawLine(-1.578f, 5.757f, -1.352f, 5.757f);
            drawer.DrawLine(-1.352f, 5.757f, -1.127f, 5.757f);
            drawer.DrawLine(-1.127f, 5.757f, -0.901f, 5.757f);
            drawer.DrawLine(-0.901f, 5.757f, -0.676f, 5.757f);
            drawer.DrawLine(-0.676f, 5.757f, -0.451f, 5.757f);
            drawer.DrawLine(-0.451f, 5.757f, -0.225f, 5.757f);
            drawer.DrawLine(-0.225f, 5.757f, 0f, 5.757f);
            // Corner segments joining the top rails to the post at x = -1.729. They mirror the
            // three calls that start at the lower rail ends.
            drawer.DrawLine(-1.578f, 5.747f, -1.729f, 5.725f);
            drawer.DrawLine(-1.578f, 5.757f, -1.602f, 5.744f);
            drawer.DrawLine(-1.729f, 5.725f, -1.578f, 5.877f);
            // Vertical post at x = -1.729, from 3.278 to 5.725 in ten steps of about 0.245.
            drawer.DrawLine(-1.729f, 3.278f, -1.729f, 3.523f);
            drawer.DrawLine(-1.729f, 3.523f, -1.729f, 3.767f);
            drawer.DrawLine(-1.729f, 3.767f, -1.729f, 4.012f);
            drawer.DrawLine(-1.729f, 4.012f, -1.729f, 4.257f);
            drawer.DrawLine(-1.729f, 4.257f, -1.729f, 4.502f);
            drawer.DrawLine(-1.729f, 4.502f, -1.729f, 4.746f);
            drawer.DrawLine(-1.729f, 4.746f, -1.729f, 4.991f);
            drawer.DrawLine(-1.729f, 4.991f, -1.729f, 5.236f);
            drawer.DrawLine(-1.729f, 5.236f, -1.729f, 5.481f);
            drawer.DrawLine(-1.729f, 5.481f, -1.729f, 5.725f);
            // Outer left edge of the upper block at x = -2.76, from 3.502 to 5.502 in eight equal
            // steps of 0.25.
            drawer.DrawLine(-2.76f, 3.502f, -2.76f, 3.752f);
            drawer.DrawLine(-2.76f, 3.752f, -2.76f, 4.002f);
            drawer.DrawLine(-2.76f, 4.002f, -2.76f, 4.252f);
            drawer.DrawLine(-2.76f, 4.252f, -2.76f, 4.502f);
            drawer.DrawLine(-2.76f, 4.502f, -2.76f, 4.752f);
            drawer.DrawLine(-2.76f, 4.752f, -2.76f, 5.002f);
            drawer.DrawLine(-2.76f, 5.002f, -2.76f, 5.252f);
            drawer.DrawLine(-2.76f, 5.252f, -2.76f, 5.502f);
            // Short extensions that bring the post out to y = 5.752 and down to 3.252, where the
            // horizontal edges below meet it.
            drawer.DrawLine(-1.729f, 5.725f, -1.729f, 5.752f);
            drawer.DrawLine(-1.729f, 3.252f, -1.729f, 3.278f);
            // Two-segment chamfer that turns the lower-left corner from (-2.76, 3.502) to (-2.51,
            // 3.252).
            drawer.DrawLine(-2.76f, 3.502f, -2.687f, 3.325f);
            drawer.DrawLine(-2.687f, 3.325f, -2.51f, 3.252f);
            // Matching chamfer at the upper-left corner, from (-2.51, 5.752) down to (-2.76,
            // 5.502).
            drawer.DrawLine(-2.51f, 5.752f, -2.687f, 5.678f);
            drawer.DrawLine(-2.687f, 5.678f, -2.76f, 5.502f);
            // Top edge of the left part at y = 5.752, from x = -2.51 to the post in four steps of
            // about 0.195.
            drawer.DrawLine(-2.51f, 5.752f, -2.315f, 5.752f);
            drawer.DrawLine(-2.315f, 5.752f, -2.119f, 5.752f);
            drawer.DrawLine(-2.119f, 5.752f, -1.924f, 5.752f);
            drawer.DrawLine(-1.924f, 5.752f, -1.729f, 5.752f);
            // Bottom edge of the left part at y = 3.252, the mirror of the edge above (3.252 +
            // 5.752 = 9.004).
            drawer.DrawLine(-2.51f, 3.252f, -2.315f, 3.252f);
            drawer.DrawLine(-2.315f, 3.252f, -2.119f, 3.252f);
            drawer.DrawLine(-2.119f, 3.252f, -1.924f, 3.252f);
            drawer.DrawLine(-1.924f, 3.252f, -1.729f, 3.252f);
            // Right edge at x = 0, drawn downward over the full height from 5.877 to 0 in 24 steps
            // of about 0.245 (5.877 / 24 ≈ 0.2449).
            drawer.DrawLine(0f, 5.877f, 0f, 5.632f);
            drawer.DrawLine(0f, 5.632f, 0f, 5.387f);
            drawer.DrawLine(0f, 5.387f, 0f, 5.142f);
            drawer.DrawLine(0f, 5.142f, 0f, 4.897f);
            drawer.DrawLine(0f, 4.897f, 0f, 4.652f);
            drawer.DrawLine(0f, 4.652f, 0f, 4.407f);
            drawer.DrawLine(0f, 4.407f, 0f, 4.163f);
            drawer.DrawLine(0f, 4.163f, 0f, 3.918f);
            drawer.DrawLine(0f, 3.918f, 0f, 3.673f);
            drawer.DrawLine(0f, 3.673f, 0f, 3.428f);
            drawer.DrawLine(0f, 3.428f, 0f, 3.183f);
            drawer.DrawLine(0f, 3.183f, 0f, 2.938f);
            drawer.DrawLine(0f, 2.938f, 0f, 2.693f);
            drawer.DrawLine(0f, 2.693f, 0f, 2.449f);
            drawer.DrawLine(0f, 2.449f, 0f, 2.204f);
            drawer.DrawLine(0f, 2.204f, 0f, 1.959f);
            drawer.DrawLine(0f, 1.959f, 0f, 1.714f);
            drawer.DrawLine(0f, 1.714f, 0f, 1.469f);
            drawer.DrawLine(0f, 1.469f, 0f, 1.224f);
            drawer.DrawLine(0f, 1.224f, 0f, 0.979f);
            drawer.DrawLine(0f, 0.979f, 0f, 0.735f);
            drawer.DrawLine(0f, 0.735f, 0f, 0.49f);
            drawer.DrawLine(0f, 0.49f, 0f, 0.245f);
            drawer.DrawLine(0f, 0.245f, 0f, 0f);
            // Joins the bottom of the right edge to the first point of the y = 0 bottom edge at x
            // = -0.127.
            drawer.DrawLine(0f, 0f, -0.127f, 0f);
        }
    }
}
