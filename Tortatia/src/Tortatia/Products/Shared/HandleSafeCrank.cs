/*
 * Picks product codes from a color string, gives a fixed description, and draws the product two
 * ways. The front view uses a stored drawing, and the layout view is built from hard-coded line
 * segments. Both code lookups test the color against Black, TortatiaRed and TortatiaGreen in that
 * order and return the code for the first match. DrawFront shifts the origin, draws FrontDWG
 * through an ExtensionDrawer with dimensions hidden, and then restores the drawer. DrawLayout adds
 * no transform and no saved state, so its coordinates land in whatever system the caller has set
 * on the drawer.
 */
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    public partial class HandleSafeCrank : HandleBlackProw
    {
        /// <summary>
        /// Short identifier for this handle type.
        /// </summary>
        public const string Name = "HSC";
        /// <summary>
        /// The CR LF pair splits the legend into two lines of text: the first line before it and
        /// the second after it.
        /// </summary>
        public const string LegendText = "AISLE SAFETY\r\nPUSH-BUTTON LOCK";

        /// <summary>
        /// The body is empty, so calling this method has no effect.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Overrides the base description with a fixed string that does not depend on color or any
        /// other state.
        /// </summary>
        public override string Description()
        {
            return "SafeCrank";
        }

        /// <summary>
        /// Maps a color to an 00.620.180 code. Any color that matches none of the three chart
        /// entries gets the black code, the same code an actual black returns. For example, a red
        /// color returns the ".02" code, and an unrecognized color returns ".01".
        /// </summary>
        public static string GetProductFromColor(string color)
        {
            // The tests run in order, so if a color matched more than one chart entry, the earlier
            // entry would decide the code.
            if (Tortatia.MoMoney.ColorChart.Black.IsColor(color))
                return "00.620.180.01";
            else if (Tortatia.MoMoney.ColorChart.TortatiaRed.IsColor(color))
                return "00.620.180.02";
            else if (Tortatia.MoMoney.ColorChart.TortatiaGreen.IsColor(color))
                return "00.620.180.05";
            else
                return "00.620.180.01";
        }

        /// <summary>
        /// Maps a color to an 00.620.160 code. Unlike GetProductFromColor, it sends null or empty
        /// input to the black code explicitly. Any other unmatched color gets the code ending in
        /// "XX" instead of falling back to black.
        /// </summary>
        public static string GetProduct160FromColor(string color)
        {
            // Black.IsColor is called before the null-or-empty test, so it receives null or empty
            // input first. The IsNullOrEmpty check only decides the result when IsColor returns
            // false for that input.
            if (Tortatia.MoMoney.ColorChart.Black.IsColor(color) ||
                string.IsNullOrEmpty(color))
                return "00.620.160.01";
            else if (Tortatia.MoMoney.ColorChart.TortatiaRed.IsColor(color))
                return "00.620.160.02";
            else if (Tortatia.MoMoney.ColorChart.TortatiaGreen.IsColor(color))
                return "00.620.160.05";
            else
                return "00.620.160.XX";
        }

        /// <summary>
        /// Draws the front view by replaying the stored FrontDWG drawing at a fixed offset, with
        /// dimension annotations turned off.
        /// </summary>
        public override void DrawFront(IGraphics2D drawer)
        {
            // Save is paired with the Restore below so the translation applies only inside this
            // method. Without the pair, the offset would carry over into later drawing on the same
            // drawer.
            drawer.Save();
            // Moves the origin by (-8.14, -9.25), so every coordinate in the front drawing is
            // shifted by these amounts.
            drawer.Translate(-8.14f, -9.25f);

            // The wrapper draws through the same drawer, so the translation above applies to it.
            // ShowDimensions is set to false so the front view is drawn without dimension
            // markings.
            ExtensionDrawer graphics2D = new ExtensionDrawer(drawer) { ShowDimensions = false };
            // If FrontDWG.Value is null, nothing is drawn, but Restore still runs, so the drawer
            // state stays balanced.
            FrontDWG.Value?.Draw(graphics2D);
            drawer.Restore();
        }

        /// <summary>
        /// Draws the layout outline as separate straight segments that approximate curves with
        /// short chords. Most left-half segments at negative x have a right-half partner with x
        /// negated. All y values lie between 0 and -4.106, and x spans -8.131 to 8.131. Each
        /// DrawLine call is independent, so the segments of a chain need not be listed in path
        /// order.
        /// </summary>
        public override void DrawLayout(IGraphics2D drawer)
        {
            // Left top edge along y = 0 from x = -1.884 to the centerline, in eight steps of about
            // 0.236.
            drawer.DrawLine(-1.884f, 0f, -1.648f, 0f);
            drawer.DrawLine(-1.648f, 0f, -1.413f, 0f);
            drawer.DrawLine(-1.413f, 0f, -1.177f, 0f);
            drawer.DrawLine(-1.177f, 0f, -0.942f, 0f);
            drawer.DrawLine(-0.942f, 0f, -0.706f, 0f);
            drawer.DrawLine(-0.706f, 0f, -0.471f, 0f);
            drawer.DrawLine(-0.471f, 0f, -0.235f, 0f);
            drawer.DrawLine(-0.235f, 0f, 0f, 0f);
            // Starting at (-1.884, 0), the outline slopes down to (-2.404, -0.28). The end piece
            // is drawn before the two middle pieces.
            drawer.DrawLine(-1.884f, 0f, -2.004f, -0.033f);
            drawer.DrawLine(-2.385f, -0.267f, -2.404f, -0.28f);
            drawer.DrawLine(-2.004f, -0.033f, -2.195f, -0.149f);
            drawer.DrawLine(-2.195f, -0.149f, -2.385f, -0.267f);
            // Lower edge of the left box at y = -1.906, from x = -7.824 to -6.466, in six steps of
            // about 0.226.
            drawer.DrawLine(-7.824f, -1.906f, -7.597f, -1.906f);
            drawer.DrawLine(-7.597f, -1.906f, -7.371f, -1.906f);
            drawer.DrawLine(-7.371f, -1.906f, -7.145f, -1.906f);
            drawer.DrawLine(-7.145f, -1.906f, -6.918f, -1.906f);
            drawer.DrawLine(-6.918f, -1.906f, -6.692f, -1.906f);
            drawer.DrawLine(-6.692f, -1.906f, -6.466f, -1.906f);
            // Upper edge of the left box, from (-6.541, -1.491) across to x = -7.857 at y =
            // -1.469, with a short drop to (-6.437, -1.568) at its right end.
            drawer.DrawLine(-6.541f, -1.491f, -6.437f, -1.568f);
            drawer.DrawLine(-6.541f, -1.491f, -6.572f, -1.48f);
            drawer.DrawLine(-6.572f, -1.48f, -6.788f, -1.469f);
            drawer.DrawLine(-6.788f, -1.469f, -7.002f, -1.469f);
            drawer.DrawLine(-7.002f, -1.469f, -7.216f, -1.469f);
            drawer.DrawLine(-7.216f, -1.469f, -7.43f, -1.469f);
            drawer.DrawLine(-7.43f, -1.469f, -7.643f, -1.469f);
            drawer.DrawLine(-7.643f, -1.469f, -7.857f, -1.469f);
            // Long horizontal at y = -0.313. It is drawn outward from x = -6.652, first leftward
            // to -8.131, then rightward to -2.971.
            drawer.DrawLine(-6.652f, -0.313f, -6.898f, -0.313f);
            drawer.DrawLine(-6.898f, -0.313f, -7.145f, -0.313f);
            drawer.DrawLine(-7.145f, -0.313f, -7.391f, -0.313f);
            drawer.DrawLine(-7.391f, -0.313f, -7.638f, -0.313f);
            drawer.DrawLine(-7.638f, -0.313f, -7.884f, -0.313f);
            drawer.DrawLine(-7.884f, -0.313f, -8.131f, -0.313f);
            drawer.DrawLine(-6.652f, -0.313f, -6.406f, -0.313f);
            drawer.DrawLine(-6.406f, -0.313f, -6.161f, -0.313f);
            drawer.DrawLine(-6.161f, -0.313f, -5.915f, -0.313f);
            drawer.DrawLine(-5.915f, -0.313f, -5.67f, -0.313f);
            drawer.DrawLine(-5.67f, -0.313f, -5.425f, -0.313f);
            drawer.DrawLine(-5.425f, -0.313f, -5.179f, -0.313f);
            drawer.DrawLine(-5.179f, -0.313f, -4.934f, -0.313f);
            drawer.DrawLine(-4.934f, -0.313f, -4.689f, -0.313f);
            drawer.DrawLine(-4.689f, -0.313f, -4.443f, -0.313f);
            drawer.DrawLine(-4.443f, -0.313f, -4.198f, -0.313f);
            drawer.DrawLine(-4.198f, -0.313f, -3.952f, -0.313f);
            drawer.DrawLine(-3.952f, -0.313f, -3.707f, -0.313f);
            drawer.DrawLine(-3.707f, -0.313f, -3.462f, -0.313f);
            drawer.DrawLine(-3.462f, -0.313f, -3.216f, -0.313f);
            drawer.DrawLine(-3.216f, -0.313f, -2.971f, -0.313f);
            // Finishes the y = -0.313 line at x = -2.517 and joins it to the sloped edge at
            // (-2.404, -0.28).
            drawer.DrawLine(-2.517f, -0.313f, -2.744f, -0.313f);
            drawer.DrawLine(-2.744f, -0.313f, -2.971f, -0.313f);
            drawer.DrawLine(-2.404f, -0.28f, -2.517f, -0.313f);
            drawer.DrawLine(-6.618f, -1.475f, -6.618f, -1.475f);
            // Rounded corner from (-2.023, -2.313) curving down to (-1.224, -2.882), followed by a
            // straight run along y = -2.882 to x = 0.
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
            // Short corner pieces and near-vertical sides at x ≈ -7.85 and x ≈ -6.44 close the
            // left box between y = -1.906 and y = -1.469.
            drawer.DrawLine(-6.466f, -1.906f, -6.451f, -1.892f);
            drawer.DrawLine(-7.839f, -1.892f, -7.824f, -1.906f);
            drawer.DrawLine(-7.839f, -1.892f, -7.848f, -1.68f);
            drawer.DrawLine(-7.848f, -1.68f, -7.857f, -1.469f);
            drawer.DrawLine(-6.451f, -1.892f, -6.444f, -1.73f);
            drawer.DrawLine(-6.444f, -1.73f, -6.437f, -1.568f);
            // Connects the box's top-left corner at (-7.857, -1.469) through (-7.89, -1.431)
            // toward the outer left edge.
            drawer.DrawLine(-7.857f, -1.469f, -7.89f, -1.431f);
            // Small step from the box's right side at (-6.438, -1.602) out to (-6.243, -1.614),
            // where the long sloped edge begins.
            drawer.DrawLine(-6.438f, -1.602f, -6.385f, -1.602f);
            drawer.DrawLine(-6.385f, -1.602f, -6.243f, -1.614f);
            // Outer left edge, from (-8.088, -1.294) down in y to (-8.131, -0.313), where it meets
            // the horizontal at y = -0.313.
            drawer.DrawLine(-8.088f, -1.294f, -7.989f, -1.411f);
            drawer.DrawLine(-8.088f, -1.294f, -8.099f, -1.049f);
            drawer.DrawLine(-8.099f, -1.049f, -8.11f, -0.804f);
            drawer.DrawLine(-8.11f, -0.804f, -8.12f, -0.558f);
            drawer.DrawLine(-8.12f, -0.558f, -8.131f, -0.313f);
            // Joins the end of the sloped edge at (-2.255, -2.266) to the rounded corner at
            // (-2.023, -2.313).
            drawer.DrawLine(-2.255f, -2.266f, -2.023f, -2.313f);
            drawer.DrawLine(-6.243f, -1.614f, -6.082f, -1.64f);
            // Middle run of the sloped edge, from x = -4.409 to -2.255. Each step moves about
            // 0.239 in x and 0.039 in y, a slope of about 0.164.
            drawer.DrawLine(-4.409f, -1.913f, -4.17f, -1.953f);
            drawer.DrawLine(-4.17f, -1.953f, -3.93f, -1.992f);
            drawer.DrawLine(-3.93f, -1.992f, -3.691f, -2.031f);
            drawer.DrawLine(-3.691f, -2.031f, -3.452f, -2.07f);
            drawer.DrawLine(-3.452f, -2.07f, -3.212f, -2.109f);
            drawer.DrawLine(-3.212f, -2.109f, -2.973f, -2.148f);
            drawer.DrawLine(-2.973f, -2.148f, -2.734f, -2.187f);
            drawer.DrawLine(-2.734f, -2.187f, -2.494f, -2.226f);
            drawer.DrawLine(-2.494f, -2.226f, -2.255f, -2.266f);
            // Closes the gap between the outer-edge corner at (-7.989, -1.411) and (-7.89,
            // -1.431).
            drawer.DrawLine(-7.989f, -1.411f, -7.89f, -1.431f);
            // Right side of the left lower loop, at x = -6.277 from y = -3.356 up to y = -2.106,
            // in five steps of 0.25.
            drawer.DrawLine(-6.277f, -3.356f, -6.277f, -3.106f);
            drawer.DrawLine(-6.277f, -3.106f, -6.277f, -2.856f);
            drawer.DrawLine(-6.277f, -2.856f, -6.277f, -2.606f);
            drawer.DrawLine(-6.277f, -2.606f, -6.277f, -2.356f);
            drawer.DrawLine(-6.277f, -2.356f, -6.277f, -2.106f);
            // Short curve joining the loop's bottom arc to its right side at (-6.277, -3.356).
            drawer.DrawLine(-6.431f, -3.695f, -6.324f, -3.539f);
            drawer.DrawLine(-6.324f, -3.539f, -6.277f, -3.356f);
            // Left side of the same loop, at x = -8.012, spanning the same y range as the right
            // side.
            drawer.DrawLine(-8.012f, -3.356f, -8.012f, -3.106f);
            drawer.DrawLine(-8.012f, -3.106f, -8.012f, -2.856f);
            drawer.DrawLine(-8.012f, -2.856f, -8.012f, -2.606f);
            drawer.DrawLine(-8.012f, -2.606f, -8.012f, -2.356f);
            drawer.DrawLine(-8.012f, -2.356f, -8.012f, -2.106f);
            // Bottom arc of the loop, from (-8.012, -3.356) down through (-7.267, -4.097) and
            // (-7.022, -4.097) back up to (-6.431, -3.695).
            drawer.DrawLine(-8.012f, -3.356f, -7.966f, -3.539f);
            drawer.DrawLine(-7.966f, -3.539f, -7.859f, -3.695f);
            drawer.DrawLine(-7.859f, -3.695f, -7.705f, -3.887f);
            drawer.DrawLine(-7.705f, -3.887f, -7.502f, -4.025f);
            drawer.DrawLine(-7.502f, -4.025f, -7.267f, -4.097f);
            drawer.DrawLine(-7.267f, -4.097f, -7.022f, -4.097f);
            drawer.DrawLine(-7.022f, -4.097f, -6.787f, -4.025f);
            drawer.DrawLine(-6.787f, -4.025f, -6.584f, -3.887f);
            drawer.DrawLine(-6.584f, -3.887f, -6.431f, -3.695f);
            // Two short verticals at x = -7.815 and x = -6.475 link the loop's top at y = -2.106
            // to the box edge at y = -1.906.
            drawer.DrawLine(-7.815f, -2.106f, -7.815f, -1.906f);
            drawer.DrawLine(-6.475f, -2.106f, -6.475f, -1.906f);
            // Left half of the center loop, whose lowest point is (0, -4.106). Its side rises at x
            // = -0.867 to meet the y = -2.882 run.
            drawer.DrawLine(-0.714f, -3.695f, -0.583f, -3.866f);
            drawer.DrawLine(-0.583f, -3.866f, -0.412f, -3.996f);
            drawer.DrawLine(-0.412f, -3.996f, -0.213f, -4.078f);
            drawer.DrawLine(-0.213f, -4.078f, 0f, -4.106f);
            drawer.DrawLine(-0.867f, -3.356f, -0.867f, -3.119f);
            drawer.DrawLine(-0.867f, -3.119f, -0.867f, -2.882f);
            drawer.DrawLine(-0.867f, -3.356f, -0.821f, -3.539f);
            drawer.DrawLine(-0.821f, -3.539f, -0.714f, -3.695f);
            // First run of the sloped edge, from (-6.082, -1.64) to (-4.409, -1.913). It meets the
            // middle run listed earlier at x = -4.409.
            drawer.DrawLine(-6.082f, -1.64f, -5.843f, -1.679f);
            drawer.DrawLine(-5.843f, -1.679f, -5.604f, -1.718f);
            drawer.DrawLine(-5.604f, -1.718f, -5.365f, -1.757f);
            drawer.DrawLine(-5.365f, -1.757f, -5.126f, -1.796f);
            drawer.DrawLine(-5.126f, -1.796f, -4.887f, -1.835f);
            drawer.DrawLine(-4.887f, -1.835f, -4.648f, -1.874f);
            drawer.DrawLine(-4.648f, -1.874f, -4.409f, -1.913f);
            // The right half starts here. Each shape repeats its left counterpart with x negated,
            // and in some segments the endpoints are listed in the opposite order.
            drawer.DrawLine(1.884f, 0f, 1.648f, 0f);
            drawer.DrawLine(1.648f, 0f, 1.413f, 0f);
            drawer.DrawLine(1.413f, 0f, 1.177f, 0f);
            drawer.DrawLine(1.177f, 0f, 0.942f, 0f);
            drawer.DrawLine(0.942f, 0f, 0.706f, 0f);
            drawer.DrawLine(0.706f, 0f, 0.471f, 0f);
            drawer.DrawLine(0.471f, 0f, 0.235f, 0f);
            drawer.DrawLine(0.235f, 0f, 0f, 0f);
            // Mirror of the left top slope, from (1.884, 0) down to (2.404, -0.28).
            drawer.DrawLine(1.884f, 0f, 2.004f, -0.033f);
            drawer.DrawLine(2.385f, -0.267f, 2.404f, -0.28f);
            drawer.DrawLine(2.004f, -0.033f, 2.195f, -0.149f);
            drawer.DrawLine(2.195f, -0.149f, 2.385f, -0.267f);
            drawer.DrawLine(7.824f, -1.906f, 7.597f, -1.906f);
            drawer.DrawLine(7.597f, -1.906f, 7.371f, -1.906f);
            drawer.DrawLine(7.371f, -1.906f, 7.145f, -1.906f);
            drawer.DrawLine(7.145f, -1.906f, 6.918f, -1.906f);
            drawer.DrawLine(6.918f, -1.906f, 6.692f, -1.906f);
            drawer.DrawLine(6.692f, -1.906f, 6.466f, -1.906f);
            drawer.DrawLine(6.541f, -1.491f, 6.437f, -1.568f);
            drawer.DrawLine(6.541f, -1.491f, 6.572f, -1.48f);
            drawer.DrawLine(6.572f, -1.48f, 6.788f, -1.469f);
            drawer.DrawLine(6.788f, -1.469f, 7.002f, -1.469f);
            drawer.DrawLine(7.002f, -1.469f, 7.216f, -1.469f);
            drawer.DrawLine(7.216f, -1.469f, 7.43f, -1.469f);
            drawer.DrawLine(7.43f, -1.469f, 7.643f, -1.469f);
            drawer.DrawLine(7.643f, -1.469f, 7.857f, -1.469f);
            // Right y = -0.313 horizontal, drawn outward from x = 6.652 to 8.131 and to 2.971,
            // like the left side.
            drawer.DrawLine(6.652f, -0.313f, 6.898f, -0.313f);
            drawer.DrawLine(6.898f, -0.313f, 7.145f, -0.313f);
            drawer.DrawLine(7.145f, -0.313f, 7.391f, -0.313f);
            drawer.DrawLine(7.391f, -0.313f, 7.638f, -0.313f);
            drawer.DrawLine(7.638f, -0.313f, 7.884f, -0.313f);
            drawer.DrawLine(7.884f, -0.313f, 8.131f, -0.313f);
            drawer.DrawLine(6.652f, -0.313f, 6.406f, -0.313f);
            drawer.DrawLine(6.406f, -0.313f, 6.161f, -0.313f);
            drawer.DrawLine(6.161f, -0.313f, 5.915f, -0.313f);
            drawer.DrawLine(5.915f, -0.313f, 5.67f, -0.313f);
            drawer.DrawLine(5.67f, -0.313f, 5.425f, -0.313f);
            drawer.DrawLine(5.425f, -0.313f, 5.179f, -0.313f);
            drawer.DrawLine(5.179f, -0.313f, 4.934f, -0.313f);
            drawer.DrawLine(4.934f, -0.313f, 4.689f, -0.313f);
            drawer.DrawLine(4.689f, -0.313f, 4.443f, -0.313f);
            drawer.DrawLine(4.443f, -0.313f, 4.198f, -0.313f);
            drawer.DrawLine(4.198f, -0.313f, 3.952f, -0.313f);
            drawer.DrawLine(3.952f, -0.313f, 3.707f, -0.313f);
            drawer.DrawLine(3.707f, -0.313f, 3.462f, -0.313f);
            drawer.DrawLine(3.462f, -0.313f, 3.216f, -0.313f);
            drawer.DrawLine(3.216f, -0.313f, 2.971f, -0.313f);
            drawer.DrawLine(2.517f, -0.313f, 2.744f, -0.313f);
            drawer.DrawLine(2.744f, -0.313f, 2.971f, -0.313f);
            drawer.DrawLine(2.404f, -0.28f, 2.517f, -0.313f);
            // Right rounded corner and the y = -2.882 run back to x = 0, mirroring the left
            // corner.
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
            drawer.DrawLine(6.451f, -1.892f, 6.466f, -1.906f);
            drawer.DrawLine(7.824f, -1.906f, 7.839f, -1.892f);
            drawer.DrawLine(7.839f, -1.892f, 7.848f, -1.68f);
            drawer.DrawLine(7.848f, -1.68f, 7.857f, -1.469f);
            drawer.DrawLine(6.451f, -1.892f, 6.444f, -1.73f);
            drawer.DrawLine(6.444f, -1.73f, 6.437f, -1.568f);
            drawer.DrawLine(7.89f, -1.431f, 7.857f, -1.469f);
            drawer.DrawLine(6.438f, -1.602f, 6.385f, -1.602f);
            drawer.DrawLine(6.385f, -1.602f, 6.243f, -1.614f);
            // Outer right edge at x ≈ 8.09 to 8.131, rising in y to meet y = -0.313.
            drawer.DrawLine(7.989f, -1.411f, 8.088f, -1.294f);
            drawer.DrawLine(8.088f, -1.294f, 8.099f, -1.049f);
            drawer.DrawLine(8.099f, -1.049f, 8.11f, -0.804f);
            drawer.DrawLine(8.11f, -0.804f, 8.12f, -0.558f);
            drawer.DrawLine(8.12f, -0.558f, 8.131f, -0.313f);
            drawer.DrawLine(2.255f, -2.266f, 2.023f, -2.313f);
            drawer.DrawLine(6.243f, -1.614f, 6.082f, -1.64f);
            drawer.DrawLine(4.409f, -1.913f, 4.17f, -1.953f);
            drawer.DrawLine(4.17f, -1.953f, 3.93f, -1.992f);
            drawer.DrawLine(3.93f, -1.992f, 3.691f, -2.031f);
            drawer.DrawLine(3.691f, -2.031f, 3.452f, -2.07f);
            drawer.DrawLine(3.452f, -2.07f, 3.212f, -2.109f);
            drawer.DrawLine(3.212f, -2.109f, 2.973f, -2.148f);
            drawer.DrawLine(2.973f, -2.148f, 2.734f, -2.187f);
            drawer.DrawLine(2.734f, -2.187f, 2.494f, -2.226f);
            drawer.DrawLine(2.494f, -2.226f, 2.255f, -2.266f);
            drawer.DrawLine(7.89f, -1.431f, 7.989f, -1.411f);
            // Sides and bottom arc of the right lower loop, at x = 6.277 and x = 8.012.
            drawer.DrawLine(6.277f, -3.356f, 6.277f, -3.106f);
            drawer.DrawLine(6.277f, -3.106f, 6.277f, -2.856f);
            drawer.DrawLine(6.277f, -2.856f, 6.277f, -2.606f);
            drawer.DrawLine(6.277f, -2.606f, 6.277f, -2.356f);
            drawer.DrawLine(6.277f, -2.356f, 6.277f, -2.106f);
            drawer.DrawLine(6.277f, -3.356f, 6.324f, -3.539f);
            drawer.DrawLine(6.324f, -3.539f, 6.431f, -3.695f);
            drawer.DrawLine(8.012f, -3.356f, 8.012f, -3.106f);
            drawer.DrawLine(8.012f, -3.106f, 8.012f, -2.856f);
            drawer.DrawLine(8.012f, -2.856f, 8.012f, -2.606f);
            drawer.DrawLine(8.012f, -2.606f, 8.012f, -2.356f);
            drawer.DrawLine(8.012f, -2.356f, 8.012f, -2.106f);
            drawer.DrawLine(7.859f, -3.695f, 7.966f, -3.539f);
            drawer.DrawLine(7.966f, -3.539f, 8.012f, -3.356f);
            drawer.DrawLine(6.431f, -3.695f, 6.584f, -3.887f);
            drawer.DrawLine(6.584f, -3.887f, 6.787f, -4.025f);
            drawer.DrawLine(6.787f, -4.025f, 7.022f, -4.097f);
            drawer.DrawLine(7.022f, -4.097f, 7.267f, -4.097f);
            drawer.DrawLine(7.267f, -4.097f, 7.502f, -4.025f);
            drawer.DrawLine(7.502f, -4.025f, 7.705f, -3.887f);
            drawer.DrawLine(7.705f, -3.887f, 7.859f, -3.695f);
            drawer.DrawLine(7.815f, -2.106f, 7.815f, -1.906f);
            drawer.DrawLine(6.475f, -2.106f, 6.475f, -1.906f);
            // Right half of the center loop, continuing from its lowest point at (0, -4.106) up to
            // x = 0.867.
            drawer.DrawLine(0f, -4.106f, 0.213f, -4.078f);
            drawer.DrawLine(0.213f, -4.078f, 0.412f, -3.996f);
            drawer.DrawLine(0.412f, -3.996f, 0.583f, -3.866f);
            drawer.DrawLine(0.583f, -3.866f, 0.714f, -3.695f);
            drawer.DrawLine(0.867f, -3.356f, 0.867f, -3.119f);
            drawer.DrawLine(0.867f, -3.119f, 0.867f, -2.882f);
            drawer.DrawLine(0.714f, -3.695f, 0.821f, -3.539f);
            drawer.DrawLine(0.821f, -3.539f, 0.867f, -3.356f);
            // First run of the right sloped edge, from (6.082, -1.64) to (4.409, -1.913),
            // mirroring the left side.
            drawer.DrawLine(6.082f, -1.64f, 5.843f, -1.679f);
            drawer.DrawLine(5.843f, -1.679f, 5.604f, -1.718f);
            drawer.DrawLine(5.604f, -1.718f, 5.365f, -1.757f);
            drawer.DrawLine(5.365f, -1.757f, 5.126f, -1.796f);
            drawer.DrawLine(5.126f, -1.796f, 4.887f, -1.835f);
            drawer.DrawLine(4.887f, -1.835f, 4.648f, -1.874f);
            drawer.DrawLine(4.648f, -1.874f, 4.409f, -1.913f);
            // Horizontal top edges at y = -2.106 that close both lower loops. They are drawn last:
            // the left one spans x = -8.012 to -6.277, and the right one spans x = 6.277 to 8.012.
            drawer.DrawLine(-8.012f, -2.106f, -7.764f, -2.106f);
            drawer.DrawLine(-7.764f, -2.106f, -7.516f, -2.106f);
            drawer.DrawLine(-7.516f, -2.106f, -7.269f, -2.106f);
            drawer.DrawLine(-7.269f, -2.106f, -7.021f, -2.106f);
            drawer.DrawLine(-7.021f, -2.106f, -6.773f, -2.106f);
            drawer.DrawLine(-6.773f, -2.106f, -6.525f, -2.106f);
            drawer.DrawLine(-6.525f, -2.106f, -6.277f, -2.106f);
            drawer.DrawLine(6.277f, -2.106f, 6.525f, -2.106f);
            drawer.DrawLine(6.525f, -2.106f, 6.773f, -2.106f);
            drawer.DrawLine(6.773f, -2.106f, 7.021f, -2.106f);
            drawer.DrawLine(7.021f, -2.106f, 7.269f, -2.106f);
            drawer.DrawLine(7.269f, -2.106f, 7.516f, -2.106f);
            drawer.DrawLine(7.516f, -2.106f, 7.764f, -2.106f);
            drawer.DrawLine(7.764f, -2.106f, 8.012f, -2.106f);
        }
    }
}
