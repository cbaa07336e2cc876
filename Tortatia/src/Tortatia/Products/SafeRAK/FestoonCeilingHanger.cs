/*
 * Builds the quote entry and the front-view line drawing for a ceiling hanger whose one variable
 * dimension is Height. Calculate adds a single fixed part to the quote and ignores Height.
 * DrawFront combines three pieces: a fixed base drawn at the origin, a fixed top piece handed to
 * DrawAt with a vertical offset of Height − 29, and two vertical lines computed from Height that
 * bridge the gap between them. Only the offset and the bridging lines change with Height, which is
 * read each time the drawing is made, so setting Height before drawing is the one ordering need.
 */
using Foundation.Drawing;

using MoDraw;

namespace Tortatia.Products.SafeRAK
{
    /// <summary>
    /// A product with a constant bill of materials and a drawing that stretches vertically with
    /// Height.
    /// </summary>
    public class FestoonCeilingHanger : Product
    {
        /// <summary>
        /// Read only by DrawFront and DrawFrontMiddle. The bridging lines run upward only when
        /// Height exceeds 4.182 (3.283 + 0.899); with the default of 0 they would run from y 3.283
        /// down to −0.899.
        /// </summary>
        public double Height { get; set; }

        public override void Calculate(Quote quote)
        {
            // The count argument 1 and the part code are constant, so every hanger gives the same
            // quote line whatever its Height.
            quote.AddProduct(1, "SR32.TRK.HNG.096");
        }

        /// <summary>
        /// The base and top are static geometry in their own local coordinates; only the top's
        /// placement and the middle lines depend on Height.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            drawer.DrawAt(0, 0, DrawFrontBase);
            // The offset places the top piece's lowest local y, 28.101, at Height − 0.899 and its
            // tip, 30.889, at Height + 1.889; for Height 40 the offset is 11 and the piece spans
            // 39.101 to 41.889.
            drawer.DrawAt(0, Height - 29, DrawFrontTop);
            // Drawn at the origin because its own coordinates already include Height − 29.
            drawer.DrawAt(0, 0, DrawFrontMiddle);
        }

        void DrawFrontMiddle(IDrawer drawer)
        {
            // The float literals widen to double, so 3.283f arrives as the nearest float value
            // rather than exactly 3.283; the endpoint expression is computed in double.
            drawer.DrawLine(-0.187f, 3.283f, -0.187f, Height - 29 + 28.101);
            drawer.DrawLine(0.188f, 3.283f, 0.188f, Height - 29 + 28.101);
        }
        /// <summary>
        /// Static because it reads no instance state; coordinates are local, spanning y 28.101 to
        /// 30.889 and x −1.533 to 0.396, and are shifted into place only by the offset DrawFront
        /// passes.
        /// </summary>
        static void DrawFrontTop(IDrawer drawer)
        {
            // Short joins near x −0.30 that link the left profile to the horizontal edges at y
            // 28.320, 28.370, 30.020 and 30.070.
            drawer.DrawLine(-0.303f, 28.370f, -0.304f, 28.370f);
            drawer.DrawLine(-0.307f, 28.320f, -0.304f, 28.320f);
            drawer.DrawLine(-0.307f, 30.070f, -0.322f, 30.068f);
            drawer.DrawLine(-0.310f, 30.019f, -0.304f, 30.020f);
            drawer.DrawLine(-0.307f, 30.070f, -0.307f, 30.070f);
            drawer.DrawLine(0.396f, 30.020f, -0.178f, 30.020f);
            drawer.DrawLine(-0.155f, 30.070f, 0.346f, 30.070f);
            drawer.DrawLine(-0.173f, 30.070f, -0.188f, 30.020f);
            drawer.DrawLine(-0.188f, 30.020f, -0.178f, 30.020f);
            drawer.DrawLine(-0.155f, 30.070f, -0.173f, 30.070f);
            drawer.DrawLine(-0.303f, 30.020f, -0.304f, 30.070f);
            drawer.DrawLine(-0.303f, 30.020f, -0.188f, 30.020f);
            drawer.DrawLine(-0.173f, 30.070f, -0.304f, 30.070f);
            drawer.DrawLine(-0.304f, 30.020f, -0.303f, 30.020f);
            drawer.DrawLine(-0.304f, 30.070f, -0.307f, 30.070f);
            // Curved left profile approximated by straight segments from (−0.310, 30.019) out to x
            // −1.046 and back to (−0.310, 28.371); it is symmetric about y 29.195, since 29.311
            // and 29.079 each lie 0.116 from it.
            drawer.DrawLine(-0.310f, 30.019f, -0.513f, 29.970f);
            drawer.DrawLine(-0.513f, 29.970f, -0.697f, 29.872f);
            drawer.DrawLine(-0.697f, 29.872f, -0.850f, 29.732f);
            drawer.DrawLine(-0.859f, 29.730f, -0.850f, 29.732f);
            drawer.DrawLine(-0.859f, 29.730f, -0.982f, 29.533f);
            drawer.DrawLine(-0.982f, 29.533f, -1.046f, 29.311f);
            drawer.DrawLine(-1.046f, 29.311f, -1.046f, 29.079f);
            drawer.DrawLine(-1.046f, 29.079f, -0.982f, 28.857f);
            drawer.DrawLine(-0.982f, 28.857f, -0.859f, 28.661f);
            drawer.DrawLine(-0.850f, 28.659f, -0.859f, 28.661f);
            drawer.DrawLine(-0.850f, 28.659f, -0.697f, 28.518f);
            drawer.DrawLine(-0.697f, 28.518f, -0.513f, 28.420f);
            drawer.DrawLine(-0.513f, 28.420f, -0.310f, 28.371f);
            drawer.DrawLine(-0.304f, 28.370f, -0.310f, 28.371f);
            drawer.DrawLine(-0.307f, 28.320f, -0.307f, 28.320f);
            drawer.DrawLine(-0.188f, 28.370f, -0.173f, 28.320f);
            drawer.DrawLine(-0.188f, 28.370f, -0.303f, 28.370f);
            drawer.DrawLine(-0.304f, 28.320f, -0.173f, 28.320f);
            drawer.DrawLine(-0.178f, 28.370f, -0.188f, 28.370f);
            drawer.DrawLine(-0.173f, 28.320f, -0.155f, 28.320f);
            drawer.DrawLine(0.346f, 28.320f, -0.155f, 28.320f);
            drawer.DrawLine(-0.178f, 28.370f, 0.396f, 28.370f);
            // A 0.05 by 0.05 chamfer at each right-hand corner, joining the 0.396 edge to the
            // 0.346 ends of the 30.070 and 28.320 edges.
            drawer.DrawLine(0.396f, 30.020f, 0.346f, 30.070f);
            drawer.DrawLine(0.346f, 28.320f, 0.396f, 28.370f);
            drawer.DrawLine(-0.310f, 28.758f, -0.310f, 28.371f);
            drawer.DrawLine(-0.178f, 29.633f, -0.188f, 29.633f);
            drawer.DrawLine(-0.188f, 29.633f, -0.158f, 29.570f);
            drawer.DrawLine(-0.188f, 30.020f, -0.188f, 29.633f);
            drawer.DrawLine(-0.312f, 29.570f, -0.303f, 29.633f);
            drawer.DrawLine(-0.303f, 29.633f, -0.310f, 29.633f);
            drawer.DrawLine(-0.303f, 29.633f, -0.303f, 30.020f);
            drawer.DrawLine(-0.178f, 28.758f, -0.188f, 28.758f);
            drawer.DrawLine(-0.188f, 28.758f, -0.188f, 28.370f);
            drawer.DrawLine(-0.158f, 28.820f, -0.188f, 28.758f);
            drawer.DrawLine(-0.303f, 28.758f, -0.310f, 28.758f);
            drawer.DrawLine(-0.312f, 28.820f, -0.310f, 28.758f);
            // The horizontals at y 29.633 and 28.758 bound a 0.875-tall region centred on 29.195,
            // the same centre used by every arc in this piece.
            drawer.DrawLine(-0.178f, 29.633f, 0.396f, 29.633f);
            drawer.DrawLine(-0.408f, 28.758f, -0.310f, 28.758f);
            // Six segments arcing from (−0.408, 29.633) out to x −0.846 at y 29.195 and back to
            // (−0.408, 28.758).
            drawer.DrawLine(-0.408f, 29.633f, -0.627f, 29.574f);
            drawer.DrawLine(-0.627f, 29.574f, -0.787f, 29.414f);
            drawer.DrawLine(-0.787f, 29.414f, -0.846f, 29.195f);
            drawer.DrawLine(-0.846f, 29.195f, -0.787f, 28.976f);
            drawer.DrawLine(-0.787f, 28.976f, -0.627f, 28.816f);
            drawer.DrawLine(-0.627f, 28.816f, -0.408f, 28.758f);
            drawer.DrawLine(-0.310f, 29.633f, -0.408f, 29.633f);
            // The 29.570 and 28.820 lines sit 0.063 inside the 29.633 and 28.758 lines, and their
            // right ends meet the 0.396 edge through 0.063 by 0.063 chamfers.
            drawer.DrawLine(0.333f, 29.570f, -0.158f, 29.570f);
            drawer.DrawLine(-0.188f, 29.633f, -0.303f, 29.633f);
            drawer.DrawLine(-0.312f, 29.570f, -0.158f, 29.570f);
            drawer.DrawLine(-0.417f, 29.570f, -0.408f, 29.633f);
            drawer.DrawLine(-0.417f, 29.570f, -0.312f, 29.570f);
            drawer.DrawLine(-0.158f, 28.820f, -0.312f, 28.820f);
            drawer.DrawLine(-0.303f, 28.758f, -0.188f, 28.758f);
            drawer.DrawLine(0.396f, 28.758f, -0.178f, 28.758f);
            drawer.DrawLine(-0.158f, 28.820f, 0.333f, 28.820f);
            drawer.DrawLine(-0.312f, 28.820f, -0.417f, 28.820f);
            drawer.DrawLine(-0.408f, 28.758f, -0.417f, 28.820f);
            // Inner arc of five segments between (−0.417, 29.570) and (−0.417, 28.820), reaching x
            // −0.773.
            drawer.DrawLine(-0.417f, 29.570f, -0.637f, 29.498f);
            drawer.DrawLine(-0.637f, 29.498f, -0.773f, 29.311f);
            drawer.DrawLine(-0.773f, 29.311f, -0.773f, 29.079f);
            drawer.DrawLine(-0.773f, 29.079f, -0.637f, 28.892f);
            drawer.DrawLine(-0.637f, 28.892f, -0.417f, 28.820f);
            drawer.DrawLine(0.333f, 29.570f, 0.396f, 29.633f);
            drawer.DrawLine(0.396f, 28.758f, 0.333f, 28.820f);
            // Outermost profile of thirteen segments from (−0.310, 30.070) out to x −1.533 and
            // back to (−0.310, 28.320); the midpoint of that y range, 29.195, is again the arc
            // centre.
            drawer.DrawLine(-0.310f, 30.070f, -0.667f, 30.070f);
            drawer.DrawLine(-0.667f, 30.070f, -0.913f, 30.035f);
            drawer.DrawLine(-0.913f, 30.035f, -1.140f, 29.931f);
            drawer.DrawLine(-1.140f, 29.931f, -1.328f, 29.768f);
            drawer.DrawLine(-1.328f, 29.768f, -1.462f, 29.559f);
            drawer.DrawLine(-1.462f, 29.559f, -1.533f, 29.320f);
            drawer.DrawLine(-1.533f, 29.320f, -1.533f, 29.070f);
            drawer.DrawLine(-1.533f, 29.070f, -1.462f, 28.832f);
            drawer.DrawLine(-1.462f, 28.832f, -1.328f, 28.622f);
            drawer.DrawLine(-1.328f, 28.622f, -1.140f, 28.459f);
            drawer.DrawLine(-1.140f, 28.459f, -0.913f, 28.355f);
            drawer.DrawLine(-0.913f, 28.355f, -0.667f, 28.320f);
            drawer.DrawLine(-0.667f, 28.320f, -0.310f, 28.320f);
            drawer.DrawLine(-0.307f, 30.070f, -0.310f, 30.070f);
            drawer.DrawLine(-0.310f, 28.320f, -0.307f, 28.320f);
            // The right edge at x 0.396 is drawn in two parts, leaving room where the 29.633 and
            // 28.758 lines meet it.
            drawer.DrawLine(0.396f, 29.633f, 0.396f, 30.020f);
            drawer.DrawLine(0.396f, 28.370f, 0.396f, 28.758f);
            // Tip above the upper band: rod sides at ±0.188 from 30.639 to 30.858, closed below at
            // 30.639, rising to a shallow peak at (0, 30.887) with a flat at 30.889 between
            // ±0.156.
            drawer.DrawLine(-0.188f, 30.858f, -0.188f, 30.887f);
            drawer.DrawLine(0.188f, 30.858f, 0.000, 30.887f);
            drawer.DrawLine(0.000, 30.887f, -0.188f, 30.858f);
            drawer.DrawLine(0.188f, 30.887f, 0.188f, 30.858f);
            drawer.DrawLine(0.156f, 30.889f, -0.156f, 30.889f);
            drawer.DrawLine(-0.156f, 30.889f, -0.188f, 30.887f);
            drawer.DrawLine(0.188f, 30.887f, 0.156f, 30.889f);
            drawer.DrawLine(0.188f, 30.858f, 0.188f, 30.639f);
            drawer.DrawLine(-0.188f, 30.858f, -0.188f, 30.639f);
            drawer.DrawLine(-0.188f, 30.639f, 0.188f, 30.639f);
            // A chamfered step at y 29.139 to 29.170 inset 0.031 from the ±0.188 rod edges.
            drawer.DrawLine(0.157f, 29.139f, -0.156f, 29.139f);
            drawer.DrawLine(-0.187f, 29.170f, 0.188f, 29.170f);
            drawer.DrawLine(-0.156f, 29.139f, -0.187f, 29.170f);
            drawer.DrawLine(0.157f, 29.139f, 0.188f, 29.170f);
            // Rod edges at ±0.188 visible between the upper band and the tip, and between 29.170
            // and 29.570.
            drawer.DrawLine(0.188f, 30.639f, 0.188f, 30.289f);
            drawer.DrawLine(0.188f, 29.570f, 0.188f, 29.170f);
            drawer.DrawLine(-0.187f, 30.639f, -0.187f, 30.289f);
            drawer.DrawLine(-0.187f, 29.570f, -0.187f, 29.170f);
            drawer.DrawLine(-0.281f, 30.070f, -0.281f, 30.070f);
            drawer.DrawLine(0.281f, 30.070f, 0.281f, 30.070f);
            // A second chamfered step, at 28.836 to 28.851, inset 0.016.
            drawer.DrawLine(0.188f, 28.836f, -0.187f, 28.836f);
            drawer.DrawLine(-0.172f, 28.851f, 0.172f, 28.851f);
            drawer.DrawLine(0.172f, 28.851f, 0.188f, 28.836f);
            drawer.DrawLine(-0.172f, 28.851f, -0.187f, 28.836f);
            drawer.DrawLine(-0.187f, 28.820f, -0.187f, 28.836f);
            drawer.DrawLine(0.188f, 28.820f, 0.188f, 28.836f);
            // Lower band from y 28.101 to 28.320 with outer sides at ±0.325 and inner verticals at
            // ±0.162; its top and bottom faces bow 0.020 toward x 0, reaching 28.320 and 28.101
            // there.
            drawer.DrawLine(-0.162f, 28.300f, -0.325f, 28.300f);
            drawer.DrawLine(0.162f, 28.300f, 0.000, 28.320f);
            drawer.DrawLine(0.000, 28.320f, -0.162f, 28.300f);
            drawer.DrawLine(0.325f, 28.300f, 0.162f, 28.300f);
            drawer.DrawLine(0.162f, 28.121f, 0.325f, 28.121f);
            drawer.DrawLine(-0.162f, 28.121f, 0.000, 28.101f);
            drawer.DrawLine(0.000, 28.101f, 0.162f, 28.121f);
            drawer.DrawLine(-0.325f, 28.121f, -0.162f, 28.121f);
            // Flats at ±0.281 on the band's extreme faces, joined to the ±0.325 sides by short
            // slanted corners.
            drawer.DrawLine(-0.281f, 28.101f, 0.281f, 28.101f);
            drawer.DrawLine(0.281f, 28.320f, 0.325f, 28.300f);
            drawer.DrawLine(-0.281f, 28.320f, -0.325f, 28.300f);
            drawer.DrawLine(-0.281f, 28.101f, -0.325f, 28.121f);
            drawer.DrawLine(0.281f, 28.101f, 0.325f, 28.121f);
            drawer.DrawLine(-0.162f, 28.121f, -0.162f, 28.300f);
            drawer.DrawLine(0.162f, 28.121f, 0.162f, 28.300f);
            drawer.DrawLine(-0.325f, 28.121f, -0.325f, 28.300f);
            drawer.DrawLine(0.325f, 28.121f, 0.325f, 28.300f);
            // Ties the outer profile's lower-left corner to the band's upper-left corner.
            drawer.DrawLine(-0.310f, 28.371f, -0.325f, 28.320f);
            // The same band shape moved up by 1.969: 28.101 + 1.969 = 30.070 and 28.320 + 1.969 =
            // 30.289.
            drawer.DrawLine(-0.162f, 30.269f, -0.325f, 30.269f);
            drawer.DrawLine(0.162f, 30.269f, 0.000, 30.289f);
            drawer.DrawLine(0.000, 30.289f, -0.162f, 30.269f);
            drawer.DrawLine(0.325f, 30.269f, 0.162f, 30.269f);
            drawer.DrawLine(0.162f, 30.090f, 0.325f, 30.090f);
            drawer.DrawLine(-0.162f, 30.090f, 0.000, 30.070f);
            drawer.DrawLine(0.000, 30.070f, 0.162f, 30.090f);
            drawer.DrawLine(-0.325f, 30.090f, -0.162f, 30.090f);
            drawer.DrawLine(-0.281f, 30.070f, 0.281f, 30.070f);
            drawer.DrawLine(0.281f, 30.289f, 0.325f, 30.269f);
            drawer.DrawLine(-0.281f, 30.289f, -0.325f, 30.269f);
            drawer.DrawLine(-0.281f, 30.070f, -0.325f, 30.090f);
            drawer.DrawLine(0.281f, 30.070f, 0.325f, 30.090f);
            drawer.DrawLine(-0.162f, 30.090f, -0.162f, 30.269f);
            drawer.DrawLine(0.162f, 30.090f, 0.162f, 30.269f);
            drawer.DrawLine(-0.325f, 30.090f, -0.325f, 30.269f);
            drawer.DrawLine(0.325f, 30.090f, 0.325f, 30.269f);
            drawer.DrawLine(-0.281f, 30.289f, 0.281f, 30.289f);
        }

        /// <summary>
        /// Static base drawn at the origin, spanning y 0 to 3.283 and, at its widest, x ±0.75.
        /// </summary>
        static void DrawFrontBase(IDrawer drawer)
        {
            // Upper collar from y 3.065 to 3.283 between x ±0.303, divided at −0.252 and 0.051;
            // its top edge at 3.283 is where the middle lines start, and their x values fall
            // inside its ±0.281 flat.
            drawer.DrawLine(-0.252f, 3.085f, -0.100f, 3.065f);
            drawer.DrawLine(-0.100f, 3.065f, 0.051f, 3.085f);
            drawer.DrawLine(-0.303f, 3.085f, -0.252f, 3.085f);
            drawer.DrawLine(0.303f, 3.085f, 0.285f, 3.066f);
            drawer.DrawLine(0.051f, 3.085f, 0.177f, 3.065f);
            drawer.DrawLine(0.177f, 3.065f, 0.303f, 3.085f);
            drawer.DrawLine(0.051f, 3.263f, -0.100f, 3.283f);
            drawer.DrawLine(-0.100f, 3.283f, -0.252f, 3.263f);
            drawer.DrawLine(0.303f, 3.263f, 0.177f, 3.283f);
            drawer.DrawLine(0.177f, 3.283f, 0.051f, 3.263f);
            drawer.DrawLine(0.285f, 3.281f, 0.303f, 3.263f);
            drawer.DrawLine(-0.252f, 3.263f, -0.303f, 3.263f);
            drawer.DrawLine(0.281f, 3.283f, -0.281f, 3.283f);
            drawer.DrawLine(-0.281f, 3.065f, -0.285f, 3.066f);
            drawer.DrawLine(0.281f, 3.065f, 0.285f, 3.066f);
            drawer.DrawLine(0.281f, 3.283f, 0.285f, 3.281f);
            drawer.DrawLine(-0.281f, 3.283f, -0.285f, 3.281f);
            drawer.DrawLine(-0.303f, 3.263f, -0.303f, 3.085f);
            drawer.DrawLine(-0.252f, 3.263f, -0.252f, 3.085f);
            drawer.DrawLine(0.051f, 3.263f, 0.051f, 3.085f);
            drawer.DrawLine(0.303f, 3.263f, 0.303f, 3.085f);
            // Plate between x ±0.562 from 2.985 to 3.065, split at 3.017; its sides continue down
            // to 2.253 where the wider body begins.
            drawer.DrawLine(0.563f, 3.065f, 0.563f, 3.017f);
            drawer.DrawLine(-0.562f, 3.065f, 0.563f, 3.065f);
            drawer.DrawLine(-0.562f, 3.065f, -0.562f, 3.017f);
            drawer.DrawLine(-0.562f, 3.017f, 0.563f, 3.017f);
            drawer.DrawLine(0.563f, 2.985f, 0.563f, 3.017f);
            drawer.DrawLine(-0.562f, 2.985f, -0.562f, 3.017f);
            drawer.DrawLine(0.563f, 2.985f, -0.562f, 2.985f);
            drawer.DrawLine(0.563f, 2.985f, 0.563f, 2.253f);
            drawer.DrawLine(-0.562f, 2.253f, -0.562f, 2.985f);
            // Body between x ±0.75 from y 0 to 2.253, divided by horizontals at 0.018, 0.129,
            // 1.315 and 1.447; the segments are not in drawing order.
            drawer.DrawLine(0.75, 0.000, 0.75, 0.018f);
            drawer.DrawLine(-0.75, 0.018f, -0.75, 0.000);
            drawer.DrawLine(-0.75, 0.000, 0.75, 0.000);
            drawer.DrawLine(0.75, 2.253f, 0.75, 1.447f);
            drawer.DrawLine(-0.75, 1.447f, -0.75, 2.253f);
            drawer.DrawLine(-0.75, 2.253f, 0.75, 2.253f);
            drawer.DrawLine(0.75, 1.447f, 0.75, 1.447f);
            drawer.DrawLine(-0.75, 1.447f, -0.75, 1.447f);
            drawer.DrawLine(0.75, 1.447f, -0.75, 1.447f);
            drawer.DrawLine(0.75, 1.447f, 0.75, 1.315f);
            drawer.DrawLine(-0.75, 1.447f, -0.75, 1.315f);
            drawer.DrawLine(0.75, 1.315f, -0.75, 1.315f);
            drawer.DrawLine(0.75, 1.447f, -0.75, 1.447f);
            drawer.DrawLine(0.75, 1.315f, 0.75, 0.129f);
            drawer.DrawLine(-0.75, 0.129f, -0.75, 1.315f);
            // Regular hexagon centred on (0, 0.743) with circumradius 0.219: the other vertices
            // sit at x ±0.109 and y 0.743 ± 0.189, since 0.219 / 2 ≈ 0.109 and 0.219 × 0.866 ≈
            // 0.190.
            drawer.DrawLine(-0.219f, 0.743f, -0.109f, 0.554f);
            drawer.DrawLine(-0.109f, 0.554f, 0.109f, 0.554f);
            drawer.DrawLine(0.109f, 0.554f, 0.219f, 0.743f);
            drawer.DrawLine(0.219f, 0.743f, 0.109f, 0.932f);
            drawer.DrawLine(0.109f, 0.932f, -0.109f, 0.932f);
            drawer.DrawLine(-0.109f, 0.932f, -0.219f, 0.743f);
            // Three more segments tracing the lower half of a hexagon set a few thousandths higher
            // than the first.
            drawer.DrawLine(-0.219f, 0.747f, -0.108f, 0.562f);
            drawer.DrawLine(-0.108f, 0.562f, 0.108f, 0.562f);
            drawer.DrawLine(0.108f, 0.562f, 0.219f, 0.747f);
            // Completes the thin strips between y 0.018 and 0.129 whose bottom edge was drawn
            // earlier.
            drawer.DrawLine(0.75, 0.018f, 0.75, 0.129f);
            drawer.DrawLine(-0.75, 0.018f, 0.75, 0.018f);
            drawer.DrawLine(-0.75, 0.018f, -0.75, 0.129f);
            drawer.DrawLine(-0.75, 0.129f, 0.75, 0.129f);
            // Five-segment outline around y 1.909, with a vertex at (0.188, 1.909) and a vertical
            // side at x −0.152 from 1.798 to 2.019, roughly 0.11 above and below that centre.
            drawer.DrawLine(0.188f, 1.909f, 0.058f, 2.087f);
            drawer.DrawLine(0.058f, 2.087f, -0.152f, 2.019f);
            drawer.DrawLine(-0.152f, 2.019f, -0.152f, 1.798f);
            drawer.DrawLine(-0.152f, 1.798f, 0.058f, 1.730f);
            drawer.DrawLine(0.058f, 1.730f, 0.188f, 1.909f);
            // Diamond with each vertex about 0.157 from (0, 1.909).
            drawer.DrawLine(0.157f, 1.909f, 0.000, 2.065f);
            drawer.DrawLine(0.000, 2.065f, -0.156f, 1.909f);
            drawer.DrawLine(-0.156f, 1.909f, 0.000, 1.752f);
            drawer.DrawLine(0.000, 1.752f, 0.157f, 1.909f);
            // Six closed four-sided loops chained around (0, 1.909), each sharing a corner with
            // the next, for example (−0.016, 1.628) with the following loop.
            drawer.DrawLine(0.146f, 1.618f, -0.016f, 1.628f);
            drawer.DrawLine(0.235f, 1.754f, 0.146f, 1.618f);
            drawer.DrawLine(-0.016f, 1.628f, 0.127f, 1.657f);
            drawer.DrawLine(0.127f, 1.657f, 0.235f, 1.754f);
            drawer.DrawLine(-0.178f, 1.637f, -0.251f, 1.782f);
            drawer.DrawLine(-0.016f, 1.628f, -0.178f, 1.637f);
            drawer.DrawLine(-0.251f, 1.782f, -0.154f, 1.673f);
            drawer.DrawLine(-0.154f, 1.673f, -0.016f, 1.628f);
            drawer.DrawLine(-0.325f, 1.927f, -0.235f, 2.063f);
            drawer.DrawLine(-0.251f, 1.782f, -0.325f, 1.927f);
            drawer.DrawLine(-0.235f, 2.063f, -0.281f, 1.925f);
            drawer.DrawLine(-0.281f, 1.925f, -0.251f, 1.782f);
            drawer.DrawLine(-0.235f, 2.063f, -0.146f, 2.199f);
            drawer.DrawLine(0.016f, 2.190f, -0.127f, 2.160f);
            drawer.DrawLine(-0.127f, 2.160f, -0.235f, 2.063f);
            drawer.DrawLine(-0.146f, 2.199f, 0.016f, 2.190f);
            drawer.DrawLine(0.016f, 2.190f, 0.178f, 2.180f);
            drawer.DrawLine(0.251f, 2.035f, 0.154f, 2.144f);
            drawer.DrawLine(0.154f, 2.144f, 0.016f, 2.190f);
            drawer.DrawLine(0.178f, 2.180f, 0.251f, 2.035f);
            drawer.DrawLine(0.251f, 2.035f, 0.325f, 1.890f);
            drawer.DrawLine(0.235f, 1.754f, 0.281f, 1.893f);
            drawer.DrawLine(0.281f, 1.893f, 0.251f, 2.035f);
            drawer.DrawLine(0.325f, 1.890f, 0.235f, 1.754f);
            // Outer and inner ring polylines around (0, 1.909), joined to each other at both ends,
            // so together they enclose a thin band whose opening on the left runs from y 1.873 to
            // 1.944, centred on 1.909.
            drawer.DrawLine(-0.326f, 1.873f, -0.338f, 1.873f);
            drawer.DrawLine(-0.338f, 1.873f, -0.242f, 1.670f);
            drawer.DrawLine(-0.242f, 1.670f, -0.040f, 1.571f);
            drawer.DrawLine(-0.040f, 1.571f, 0.180f, 1.620f);
            drawer.DrawLine(0.180f, 1.620f, 0.321f, 1.796f);
            drawer.DrawLine(0.321f, 1.796f, 0.321f, 2.021f);
            drawer.DrawLine(0.321f, 2.021f, 0.180f, 2.197f);
            drawer.DrawLine(0.180f, 2.197f, -0.040f, 2.246f);
            drawer.DrawLine(-0.040f, 2.246f, -0.242f, 2.147f);
            drawer.DrawLine(-0.242f, 2.147f, -0.338f, 1.944f);
            drawer.DrawLine(-0.338f, 1.944f, -0.326f, 1.944f);
            // Inner ring, starting and ending at x −0.326, the same points the outer ring's end
            // segments reach.
            drawer.DrawLine(-0.326f, 1.873f, -0.213f, 1.659f);
            drawer.DrawLine(-0.213f, 1.659f, 0.018f, 1.581f);
            drawer.DrawLine(0.018f, 1.581f, 0.238f, 1.683f);
            drawer.DrawLine(0.238f, 1.683f, 0.328f, 1.909f);
            drawer.DrawLine(0.328f, 1.909f, 0.238f, 2.134f);
            drawer.DrawLine(0.238f, 2.134f, 0.018f, 2.236f);
            drawer.DrawLine(0.018f, 2.236f, -0.213f, 2.159f);
            drawer.DrawLine(-0.213f, 2.159f, -0.326f, 1.944f);
            // Short ticks running right from the ring ends toward x −0.297 and −0.313.
            drawer.DrawLine(-0.326f, 1.873f, -0.297f, 1.873f);
            drawer.DrawLine(-0.313f, 1.944f, -0.326f, 1.944f);
        }
    }
}
