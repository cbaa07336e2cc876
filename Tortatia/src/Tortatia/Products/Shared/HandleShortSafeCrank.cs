/*
 * Draws a short handle part in two views, building on HandleShortBlackProw and overriding its name
 * constant, description and both drawing methods. The front view shifts the drawer's origin, wraps
 * the drawer in an ExtensionDrawer with dimensions hidden, and hands it to the FrontDWG value's
 * Draw. It then restores the drawer's saved state. The layout view needs no outside data: it
 * strokes a fixed outline of straight segments, with curves approximated by short chords. The
 * outline is mirror-symmetric about x = 0, so every left-half segment (x ≤ 0) has a right-half
 * twin with x negated.
 */
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;

namespace Tortatia.Products.Shared
{
    public partial class HandleShortSafeCrank : HandleShortBlackProw
    {
        /// <summary>
        /// Because of new, code that reads Name through this class gets "HSSC", while reads through
        /// the base type still see the inherited value.
        /// </summary>
        public new const string Name = "HSSC";

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        public static void Initialize()
        {

        }

        /// <summary>
        /// Returns a fixed label and ignores any state of the instance.
        /// </summary>
        public override string Description()
        {
            return "Short SafeCrank";
        }

        public override void DrawFront(IGraphics2D drawer)
        {
            // Save is paired with Restore at the end, so the translation below is undone before
            // control returns. Without the pair, every later drawing on the same drawer would be
            // shifted by (-5.54, -7.5).
            drawer.Save();
            // Shifts the origin so the drawing's coordinates land in this view's frame. The shift
            // applies only between Save and Restore.
            drawer.Translate(-5.54f, -7.5f);
            // The wrapper is built on the already translated drawer, so everything it draws
            // inherits the shift.
            ExtensionDrawer ext = new ExtensionDrawer(drawer);
            // Dimension display is switched off here, so the front view shows geometry only.
            ext.ShowDimensions = false;
            // When FrontDWG.Value is null the Draw call is skipped and nothing is drawn. Save and
            // Restore still stay balanced.
            FrontDWG.Value?.Draw(ext);
            drawer.Restore();
        }

        /// <summary>
        /// Draws directly in the drawer's current coordinate space, with no Save, Restore or
        /// transform. Segments are listed out of path order, and no call uses the result of
        /// another. Any change to one half must be mirrored with negated x in the other half, or
        /// the outline loses its symmetry.
        /// </summary>
        public override void DrawLayout(IGraphics2D drawer)
        {
            drawer.DrawLine(-1.884f, 0f, -1.648f, 0f);
            drawer.DrawLine(-1.648f, 0f, -1.413f, 0f);
            drawer.DrawLine(-1.413f, 0f, -1.177f, 0f);
            drawer.DrawLine(-1.177f, 0f, -0.942f, 0f);
            drawer.DrawLine(-0.942f, 0f, -0.706f, 0f);
            drawer.DrawLine(-0.706f, 0f, -0.471f, 0f);
            drawer.DrawLine(-0.471f, 0f, -0.235f, 0f);
            drawer.DrawLine(-0.235f, 0f, 0f, 0f);
            drawer.DrawLine(-1.884f, 0f, -2.004f, -0.033f);
            drawer.DrawLine(-2.385f, -0.267f, -2.404f, -0.28f);
            drawer.DrawLine(-2.004f, -0.033f, -2.195f, -0.149f);
            drawer.DrawLine(-2.195f, -0.149f, -2.385f, -0.267f);
            // Six equal steps of about 0.226 cover y = -1.906 from x = -5.226 to -3.868 (1.358 /
            // 6).
            drawer.DrawLine(-5.226f, -1.906f, -4.999f, -1.906f);
            drawer.DrawLine(-4.999f, -1.906f, -4.773f, -1.906f);
            drawer.DrawLine(-4.773f, -1.906f, -4.547f, -1.906f);
            drawer.DrawLine(-4.547f, -1.906f, -4.32f, -1.906f);
            drawer.DrawLine(-4.32f, -1.906f, -4.094f, -1.906f);
            drawer.DrawLine(-4.094f, -1.906f, -3.868f, -1.906f);
            drawer.DrawLine(-3.943f, -1.491f, -3.838f, -1.568f);
            drawer.DrawLine(-3.943f, -1.491f, -3.974f, -1.48f);
            drawer.DrawLine(-3.974f, -1.48f, -4.19f, -1.469f);
            drawer.DrawLine(-4.19f, -1.469f, -4.404f, -1.469f);
            drawer.DrawLine(-4.404f, -1.469f, -4.618f, -1.469f);
            drawer.DrawLine(-4.618f, -1.469f, -4.832f, -1.469f);
            drawer.DrawLine(-4.832f, -1.469f, -5.045f, -1.469f);
            drawer.DrawLine(-5.045f, -1.469f, -5.259f, -1.469f);
            drawer.DrawLine(-2.971f, -0.313f, -3.204f, -0.313f);
            drawer.DrawLine(-3.204f, -0.313f, -3.437f, -0.313f);
            drawer.DrawLine(-3.437f, -0.313f, -3.67f, -0.313f);
            drawer.DrawLine(-3.67f, -0.313f, -3.903f, -0.313f);
            drawer.DrawLine(-3.903f, -0.313f, -4.136f, -0.313f);
            drawer.DrawLine(-4.136f, -0.313f, -4.368f, -0.313f);
            drawer.DrawLine(-4.368f, -0.313f, -4.601f, -0.313f);
            drawer.DrawLine(-4.601f, -0.313f, -4.834f, -0.313f);
            drawer.DrawLine(-4.834f, -0.313f, -5.067f, -0.313f);
            drawer.DrawLine(-5.067f, -0.313f, -5.3f, -0.313f);
            drawer.DrawLine(-5.3f, -0.313f, -5.533f, -0.313f);
            drawer.DrawLine(-2.517f, -0.313f, -2.744f, -0.313f);
            drawer.DrawLine(-2.744f, -0.313f, -2.971f, -0.313f);
            drawer.DrawLine(-2.404f, -0.28f, -2.517f, -0.313f);
            drawer.DrawLine(-4.02f, -1.475f, -4.02f, -1.475f);
            drawer.DrawLine(-2.02f, -2.389f, -2.023f, -2.313f);
            drawer.DrawLine(-2.02f, -2.389f, -1.971f, -2.578f);
            drawer.DrawLine(-1.971f, -2.578f, -1.849f, -2.731f);
            drawer.DrawLine(-1.849f, -2.731f, -1.675f, -2.821f);
            drawer.DrawLine(-1.675f, -2.821f, -1.452f, -2.867f);
            drawer.DrawLine(-1.452f, -2.867f, -1.224f, -2.882f);
            drawer.DrawLine(-1.224f, -2.882f, -0.979f, -2.882f);
            drawer.DrawLine(-0.979f, -2.882f, -0.734f, -2.882f);
            drawer.DrawLine(-0.734f, -2.882f, -0.49f, -2.882f);
            drawer.DrawLine(-0.49f, -2.882f, -0.245f, -2.882f);
            drawer.DrawLine(-0.245f, -2.882f, 0f, -2.882f);
            drawer.DrawLine(-3.868f, -1.906f, -3.853f, -1.892f);
            drawer.DrawLine(-5.241f, -1.892f, -5.226f, -1.906f);
            drawer.DrawLine(-5.241f, -1.892f, -5.25f, -1.68f);
            drawer.DrawLine(-5.25f, -1.68f, -5.259f, -1.469f);
            drawer.DrawLine(-3.853f, -1.892f, -3.846f, -1.73f);
            drawer.DrawLine(-3.846f, -1.73f, -3.838f, -1.568f);
            drawer.DrawLine(-5.259f, -1.469f, -5.292f, -1.431f);
            drawer.DrawLine(-5.49f, -1.294f, -5.391f, -1.411f);
            drawer.DrawLine(-5.49f, -1.294f, -5.501f, -1.049f);
            drawer.DrawLine(-5.501f, -1.049f, -5.512f, -0.804f);
            drawer.DrawLine(-5.512f, -0.804f, -5.522f, -0.558f);
            drawer.DrawLine(-5.522f, -0.558f, -5.533f, -0.313f);
            drawer.DrawLine(-2.255f, -2.266f, -2.023f, -2.313f);
            drawer.DrawLine(-3.851f, -1.848f, -3.623f, -1.908f);
            drawer.DrawLine(-3.623f, -1.908f, -3.395f, -1.967f);
            drawer.DrawLine(-3.395f, -1.967f, -3.167f, -2.027f);
            drawer.DrawLine(-3.167f, -2.027f, -2.939f, -2.087f);
            drawer.DrawLine(-2.939f, -2.087f, -2.711f, -2.146f);
            drawer.DrawLine(-2.711f, -2.146f, -2.483f, -2.206f);
            drawer.DrawLine(-2.483f, -2.206f, -2.255f, -2.266f);
            drawer.DrawLine(-5.391f, -1.411f, -5.292f, -1.431f);
            drawer.DrawLine(-3.679f, -3.356f, -3.679f, -3.106f);
            drawer.DrawLine(-3.679f, -3.106f, -3.679f, -2.856f);
            drawer.DrawLine(-3.679f, -2.856f, -3.679f, -2.606f);
            drawer.DrawLine(-3.679f, -2.606f, -3.679f, -2.356f);
            drawer.DrawLine(-3.679f, -2.356f, -3.679f, -2.106f);
            drawer.DrawLine(-3.833f, -3.695f, -3.726f, -3.539f);
            drawer.DrawLine(-3.726f, -3.539f, -3.679f, -3.356f);
            // This vertical side at x = -5.414 mirrors the one at x = -3.679 and spans the same y
            // range.
            drawer.DrawLine(-5.414f, -3.356f, -5.414f, -3.106f);
            drawer.DrawLine(-5.414f, -3.106f, -5.414f, -2.856f);
            drawer.DrawLine(-5.414f, -2.856f, -5.414f, -2.606f);
            drawer.DrawLine(-5.414f, -2.606f, -5.414f, -2.356f);
            drawer.DrawLine(-5.414f, -2.356f, -5.414f, -2.106f);
            drawer.DrawLine(-5.414f, -3.356f, -5.368f, -3.539f);
            drawer.DrawLine(-5.368f, -3.539f, -5.261f, -3.695f);
            drawer.DrawLine(-5.261f, -3.695f, -5.107f, -3.887f);
            drawer.DrawLine(-5.107f, -3.887f, -4.904f, -4.025f);
            drawer.DrawLine(-4.904f, -4.025f, -4.669f, -4.097f);
            drawer.DrawLine(-4.669f, -4.097f, -4.424f, -4.097f);
            drawer.DrawLine(-4.424f, -4.097f, -4.189f, -4.025f);
            drawer.DrawLine(-4.189f, -4.025f, -3.986f, -3.887f);
            drawer.DrawLine(-3.986f, -3.887f, -3.833f, -3.695f);
            // These two short verticals join y = -2.106 to y = -1.906 at x = -5.217 and -3.877,
            // linking the cap's base to the run below it.
            drawer.DrawLine(-5.217f, -2.106f, -5.217f, -1.906f);
            drawer.DrawLine(-3.877f, -2.106f, -3.877f, -1.906f);
            drawer.DrawLine(-0.714f, -3.695f, -0.583f, -3.866f);
            drawer.DrawLine(-0.583f, -3.866f, -0.412f, -3.996f);
            drawer.DrawLine(-0.412f, -3.996f, -0.213f, -4.078f);
            drawer.DrawLine(-0.213f, -4.078f, 0f, -4.106f);
            drawer.DrawLine(-0.867f, -3.356f, -0.867f, -3.119f);
            drawer.DrawLine(-0.867f, -3.119f, -0.867f, -2.882f);
            drawer.DrawLine(-0.867f, -3.356f, -0.821f, -3.539f);
            drawer.DrawLine(-0.821f, -3.539f, -0.714f, -3.695f);
            // Seven steps of about 0.248 (1.735 / 7) close the cap along y = -2.106, from x =
            // -5.414 to -3.679.
            drawer.DrawLine(-5.414f, -2.106f, -5.166f, -2.106f);
            drawer.DrawLine(-5.166f, -2.106f, -4.918f, -2.106f);
            drawer.DrawLine(-4.918f, -2.106f, -4.671f, -2.106f);
            drawer.DrawLine(-4.671f, -2.106f, -4.423f, -2.106f);
            drawer.DrawLine(-4.423f, -2.106f, -4.175f, -2.106f);
            drawer.DrawLine(-4.175f, -2.106f, -3.927f, -2.106f);
            drawer.DrawLine(-3.927f, -2.106f, -3.679f, -2.106f);
            // The mirror half starts here. Each segment repeats a left-half segment with x
            // negated, though some are listed with their endpoints swapped or in a different
            // order.
            drawer.DrawLine(1.884f, 0f, 1.648f, 0f);
            drawer.DrawLine(1.648f, 0f, 1.413f, 0f);
            drawer.DrawLine(1.413f, 0f, 1.177f, 0f);
            drawer.DrawLine(1.177f, 0f, 0.942f, 0f);
            drawer.DrawLine(0.942f, 0f, 0.706f, 0f);
            drawer.DrawLine(0.706f, 0f, 0.471f, 0f);
            drawer.DrawLine(0.471f, 0f, 0.235f, 0f);
            drawer.DrawLine(0.235f, 0f, 0f, 0f);
            drawer.DrawLine(1.884f, 0f, 2.004f, -0.033f);
            drawer.DrawLine(2.385f, -0.267f, 2.404f, -0.28f);
            drawer.DrawLine(2.004f, -0.033f, 2.195f, -0.149f);
            drawer.DrawLine(2.195f, -0.149f, 2.385f, -0.267f);
            drawer.DrawLine(5.226f, -1.906f, 4.999f, -1.906f);
            drawer.DrawLine(4.999f, -1.906f, 4.773f, -1.906f);
            drawer.DrawLine(4.773f, -1.906f, 4.547f, -1.906f);
            drawer.DrawLine(4.547f, -1.906f, 4.32f, -1.906f);
            drawer.DrawLine(4.32f, -1.906f, 4.094f, -1.906f);
            drawer.DrawLine(4.094f, -1.906f, 3.868f, -1.906f);
            drawer.DrawLine(3.943f, -1.491f, 3.838f, -1.568f);
            drawer.DrawLine(3.943f, -1.491f, 3.974f, -1.48f);
            drawer.DrawLine(3.974f, -1.48f, 4.19f, -1.469f);
            drawer.DrawLine(4.19f, -1.469f, 4.404f, -1.469f);
            drawer.DrawLine(4.404f, -1.469f, 4.618f, -1.469f);
            drawer.DrawLine(4.618f, -1.469f, 4.832f, -1.469f);
            drawer.DrawLine(4.832f, -1.469f, 5.045f, -1.469f);
            drawer.DrawLine(5.045f, -1.469f, 5.259f, -1.469f);
            drawer.DrawLine(2.971f, -0.313f, 3.204f, -0.313f);
            drawer.DrawLine(3.204f, -0.313f, 3.437f, -0.313f);
            drawer.DrawLine(3.437f, -0.313f, 3.67f, -0.313f);
            drawer.DrawLine(3.67f, -0.313f, 3.903f, -0.313f);
            drawer.DrawLine(3.903f, -0.313f, 4.136f, -0.313f);
            drawer.DrawLine(4.136f, -0.313f, 4.368f, -0.313f);
            drawer.DrawLine(4.368f, -0.313f, 4.601f, -0.313f);
            drawer.DrawLine(4.601f, -0.313f, 4.834f, -0.313f);
            drawer.DrawLine(4.834f, -0.313f, 5.067f, -0.313f);
            drawer.DrawLine(5.067f, -0.313f, 5.3f, -0.313f);
            drawer.DrawLine(5.3f, -0.313f, 5.533f, -0.313f);
            drawer.DrawLine(2.517f, -0.313f, 2.744f, -0.313f);
            drawer.DrawLine(2.744f, -0.313f, 2.971f, -0.313f);
            drawer.DrawLine(2.404f, -0.28f, 2.517f, -0.313f);
            drawer.DrawLine(4.02f, -1.475f, 4.02f, -1.475f);
            drawer.DrawLine(2.02f, -2.389f, 2.023f, -2.313f);
            drawer.DrawLine(1.675f, -2.821f, 1.849f, -2.731f);
            drawer.DrawLine(1.849f, -2.731f, 1.971f, -2.578f);
            drawer.DrawLine(1.971f, -2.578f, 2.02f, -2.389f);
            drawer.DrawLine(1.224f, -2.882f, 1.452f, -2.867f);
            drawer.DrawLine(1.452f, -2.867f, 1.675f, -2.821f);
            drawer.DrawLine(1.224f, -2.882f, 0.979f, -2.882f);
            drawer.DrawLine(0.979f, -2.882f, 0.734f, -2.882f);
            drawer.DrawLine(0.734f, -2.882f, 0.49f, -2.882f);
            drawer.DrawLine(0.49f, -2.882f, 0.245f, -2.882f);
            drawer.DrawLine(0.245f, -2.882f, 0f, -2.882f);
            drawer.DrawLine(3.853f, -1.892f, 3.868f, -1.906f);
            drawer.DrawLine(5.226f, -1.906f, 5.241f, -1.892f);
            drawer.DrawLine(5.241f, -1.892f, 5.25f, -1.68f);
            drawer.DrawLine(5.25f, -1.68f, 5.259f, -1.469f);
            drawer.DrawLine(3.853f, -1.892f, 3.846f, -1.73f);
            drawer.DrawLine(3.846f, -1.73f, 3.838f, -1.568f);
            drawer.DrawLine(5.292f, -1.431f, 5.259f, -1.469f);
            drawer.DrawLine(5.391f, -1.411f, 5.49f, -1.294f);
            drawer.DrawLine(5.49f, -1.294f, 5.501f, -1.049f);
            drawer.DrawLine(5.501f, -1.049f, 5.512f, -0.804f);
            drawer.DrawLine(5.512f, -0.804f, 5.522f, -0.558f);
            drawer.DrawLine(5.522f, -0.558f, 5.533f, -0.313f);
            drawer.DrawLine(2.255f, -2.266f, 2.023f, -2.313f);
            drawer.DrawLine(3.851f, -1.848f, 3.623f, -1.908f);
            drawer.DrawLine(3.623f, -1.908f, 3.395f, -1.967f);
            drawer.DrawLine(3.395f, -1.967f, 3.167f, -2.027f);
            drawer.DrawLine(3.167f, -2.027f, 2.939f, -2.087f);
            drawer.DrawLine(2.939f, -2.087f, 2.711f, -2.146f);
            drawer.DrawLine(2.711f, -2.146f, 2.483f, -2.206f);
            drawer.DrawLine(2.483f, -2.206f, 2.255f, -2.266f);
            drawer.DrawLine(5.292f, -1.431f, 5.391f, -1.411f);
            // This side at x = 3.679 and the one at x = 5.414 mirror the left cap's vertical
            // sides, again in steps of 0.25.
            drawer.DrawLine(3.679f, -3.356f, 3.679f, -3.106f);
            drawer.DrawLine(3.679f, -3.106f, 3.679f, -2.856f);
            drawer.DrawLine(3.679f, -2.856f, 3.679f, -2.606f);
            drawer.DrawLine(3.679f, -2.606f, 3.679f, -2.356f);
            drawer.DrawLine(3.679f, -2.356f, 3.679f, -2.106f);
            drawer.DrawLine(3.679f, -3.356f, 3.726f, -3.539f);
            drawer.DrawLine(3.726f, -3.539f, 3.833f, -3.695f);
            drawer.DrawLine(5.414f, -3.356f, 5.414f, -3.106f);
            drawer.DrawLine(5.414f, -3.106f, 5.414f, -2.856f);
            drawer.DrawLine(5.414f, -2.856f, 5.414f, -2.606f);
            drawer.DrawLine(5.414f, -2.606f, 5.414f, -2.356f);
            drawer.DrawLine(5.414f, -2.356f, 5.414f, -2.106f);
            drawer.DrawLine(5.261f, -3.695f, 5.368f, -3.539f);
            drawer.DrawLine(5.368f, -3.539f, 5.414f, -3.356f);
            drawer.DrawLine(3.833f, -3.695f, 3.986f, -3.887f);
            drawer.DrawLine(3.986f, -3.887f, 4.189f, -4.025f);
            drawer.DrawLine(4.189f, -4.025f, 4.424f, -4.097f);
            drawer.DrawLine(4.424f, -4.097f, 4.669f, -4.097f);
            drawer.DrawLine(4.669f, -4.097f, 4.904f, -4.025f);
            drawer.DrawLine(4.904f, -4.025f, 5.107f, -3.887f);
            drawer.DrawLine(5.107f, -3.887f, 5.261f, -3.695f);
            drawer.DrawLine(5.217f, -2.106f, 5.217f, -1.906f);
            drawer.DrawLine(3.877f, -2.106f, 3.877f, -1.906f);
            drawer.DrawLine(0f, -4.106f, 0.213f, -4.078f);
            drawer.DrawLine(0.213f, -4.078f, 0.412f, -3.996f);
            drawer.DrawLine(0.412f, -3.996f, 0.583f, -3.866f);
            drawer.DrawLine(0.583f, -3.866f, 0.714f, -3.695f);
            drawer.DrawLine(0.867f, -3.356f, 0.867f, -3.119f);
            drawer.DrawLine(0.867f, -3.119f, 0.867f, -2.882f);
            drawer.DrawLine(0.714f, -3.695f, 0.821f, -3.539f);
            drawer.DrawLine(0.821f, -3.539f, 0.867f, -3.356f);
            drawer.DrawLine(5.414f, -2.106f, 5.166f, -2.106f);
            drawer.DrawLine(5.166f, -2.106f, 4.918f, -2.106f);
            drawer.DrawLine(4.918f, -2.106f, 4.671f, -2.106f);
            drawer.DrawLine(4.671f, -2.106f, 4.423f, -2.106f);
            drawer.DrawLine(4.423f, -2.106f, 4.175f, -2.106f);
            drawer.DrawLine(4.175f, -2.106f, 3.927f, -2.106f);
            drawer.DrawLine(3.927f, -2.106f, 3.679f, -2.106f);
        }
    }
}
