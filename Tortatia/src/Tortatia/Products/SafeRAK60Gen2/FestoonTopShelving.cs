#pragma warning disable 1591

namespace Tortatia.Products.SafeRAK60Gen2
{
    using Foundation.Drawing;
    using global::MoDraw;

    #line 48 "Product.md"
    /// <summary>
    /// Derives from Product and adds no fields, so every instance draws the same picture; its only
    /// member replaces DrawFront. Many points are shared between neighbouring calls, so changing a
    /// shape means editing coordinates in several places.
    /// </summary>
    public class FestoonTopShelving : Product
    { 
        #line 50 "Product.md"
        /// <summary>
        /// Draws in the drawer's own units: x spans 0 to 9 and y spans 0 to about 10.955. Each
        /// DrawLine call takes a start point and then an end point, as consecutive calls show: (0,
        /// 1.455) to (0, 1.705) is followed by a call starting at (0, 1.705). Nothing here checks
        /// drawer for null, so a null drawer throws on the first call.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            // Save and Restore bracket the back-colour change, so with the usual save and restore
            // behaviour the white back colour applies only to the fill, and the lines below start
            // from whatever state the drawer had on entry.
            drawer.Save();
             drawer.SetBackColor(Color.White);
            // The fill is painted before any line so the outline and details land on top of it;
            // moved after them, it would cover every line inside its area. If the last two
            // arguments are width and height, the fill covers x 0 to 9 and y 0.96 to 10.96, the
            // same box the outline traces, while the two line groups that reach down to y = 0 stay
            // outside it.
            drawer.DrawFillRectangle(0, 0.96, 9, 10);
            drawer.Restore();
            // The outer outline is traced as one closed loop: along x = 0 from y = 1.455 to
            // 10.954999 in steps of about 0.25, across y = 10.954999, back along x = 9, along y =
            // 0.955 and round two corner arcs. Each segment starts where the previous one ended,
            // so moving a vertex means editing two adjacent calls.
            drawer.DrawLine(0, 1.455000, 0, 1.705000);
            drawer.DrawLine(0, 1.705000, 0, 1.955000);
            drawer.DrawLine(0, 1.955000, 0, 2.204999);
            drawer.DrawLine(0, 2.204999, 0, 2.454999);
            drawer.DrawLine(0, 2.454999, 0, 2.704999);
            drawer.DrawLine(0, 2.704999, 0, 2.954999);
            drawer.DrawLine(0, 2.954999, 0, 3.204999);
            drawer.DrawLine(0, 3.204999, 0, 3.454999);
            drawer.DrawLine(0, 3.454999, 0, 3.704999);
            drawer.DrawLine(0, 3.704999, 0, 3.954999);
            drawer.DrawLine(0, 3.954999, 0, 4.204999);
            drawer.DrawLine(0, 4.204999, 0, 4.454999);
            drawer.DrawLine(0, 4.454999, 0, 4.704999);
            drawer.DrawLine(0, 4.704999, 0, 4.954999);
            drawer.DrawLine(0, 4.954999, 0, 5.204999);
            drawer.DrawLine(0, 5.204999, 0, 5.454999);
            drawer.DrawLine(0, 5.454999, 0, 5.704999);
            drawer.DrawLine(0, 5.704999, 0, 5.954999);
            drawer.DrawLine(0, 5.954999, 0, 6.204999);
            drawer.DrawLine(0, 6.204999, 0, 6.454999);
            drawer.DrawLine(0, 6.454999, 0, 6.704999);
            drawer.DrawLine(0, 6.704999, 0, 6.954999);
            drawer.DrawLine(0, 6.954999, 0, 7.204999);
            drawer.DrawLine(0, 7.204999, 0, 7.454999);
            drawer.DrawLine(0, 7.454999, 0, 7.704999);
            drawer.DrawLine(0, 7.704999, 0, 7.954999);
            drawer.DrawLine(0, 7.954999, 0, 8.204999);
            drawer.DrawLine(0, 8.204999, 0, 8.454999);
            drawer.DrawLine(0, 8.454999, 0, 8.704999);
            drawer.DrawLine(0, 8.704999, 0, 8.954999);
            drawer.DrawLine(0, 8.954999, 0, 9.204999);
            drawer.DrawLine(0, 9.204999, 0, 9.454999);
            drawer.DrawLine(0, 9.454999, 0, 9.704999);
            drawer.DrawLine(0, 9.704999, 0, 9.954999);
            drawer.DrawLine(0, 9.954999, 0, 10.204999);
            drawer.DrawLine(0, 10.204999, 0, 10.454999);
            drawer.DrawLine(0, 10.454999, 0, 10.704999);
            drawer.DrawLine(0, 10.704999, 0, 10.954999);
            // The y = 10.954999 edge runs from x = 0 to 9 in 36 steps of exactly 0.25 and meets
            // both side edges at square corners.
            drawer.DrawLine(0, 10.954999, 0.25, 10.954999);
            drawer.DrawLine(0.25, 10.954999, 0.5, 10.954999);
            drawer.DrawLine(0.5, 10.954999, 0.75, 10.954999);
            drawer.DrawLine(0.75, 10.954999, 1, 10.954999);
            drawer.DrawLine(1, 10.954999, 1.25, 10.954999);
            drawer.DrawLine(1.25, 10.954999, 1.5, 10.954999);
            drawer.DrawLine(1.5, 10.954999, 1.75, 10.954999);
            drawer.DrawLine(1.75, 10.954999, 2, 10.954999);
            drawer.DrawLine(2, 10.954999, 2.25, 10.954999);
            drawer.DrawLine(2.25, 10.954999, 2.5, 10.954999);
            drawer.DrawLine(2.5, 10.954999, 2.75, 10.954999);
            drawer.DrawLine(2.75, 10.954999, 3, 10.954999);
            drawer.DrawLine(3, 10.954999, 3.25, 10.954999);
            drawer.DrawLine(3.25, 10.954999, 3.5, 10.954999);
            drawer.DrawLine(3.5, 10.954999, 3.75, 10.954999);
            drawer.DrawLine(3.75, 10.954999, 4, 10.954999);
            drawer.DrawLine(4, 10.954999, 4.25, 10.954999);
            drawer.DrawLine(4.25, 10.954999, 4.5, 10.954999);
            drawer.DrawLine(4.5, 10.954999, 4.75, 10.954999);
            drawer.DrawLine(4.75, 10.954999, 5, 10.954999);
            drawer.DrawLine(5, 10.954999, 5.25, 10.954999);
            drawer.DrawLine(5.25, 10.954999, 5.5, 10.954999);
            drawer.DrawLine(5.5, 10.954999, 5.75, 10.954999);
            drawer.DrawLine(5.75, 10.954999, 6, 10.954999);
            drawer.DrawLine(6, 10.954999, 6.25, 10.954999);
            drawer.DrawLine(6.25, 10.954999, 6.5, 10.954999);
            drawer.DrawLine(6.5, 10.954999, 6.75, 10.954999);
            drawer.DrawLine(6.75, 10.954999, 7, 10.954999);
            drawer.DrawLine(7, 10.954999, 7.25, 10.954999);
            drawer.DrawLine(7.25, 10.954999, 7.5, 10.954999);
            drawer.DrawLine(7.5, 10.954999, 7.75, 10.954999);
            drawer.DrawLine(7.75, 10.954999, 8, 10.954999);
            drawer.DrawLine(8, 10.954999, 8.25, 10.954999);
            drawer.DrawLine(8.25, 10.954999, 8.5, 10.954999);
            drawer.DrawLine(8.5, 10.954999, 8.75, 10.954999);
            drawer.DrawLine(8.75, 10.954999, 9, 10.954999);
            // Returns along x = 9 in the opposite direction and ends at y = 1.455, where the
            // second corner arc ends.
            drawer.DrawLine(9, 10.954999, 9, 10.704999);
            drawer.DrawLine(9, 10.704999, 9, 10.454999);
            drawer.DrawLine(9, 10.454999, 9, 10.204999);
            drawer.DrawLine(9, 10.204999, 9, 9.954999);
            drawer.DrawLine(9, 9.954999, 9, 9.704999);
            drawer.DrawLine(9, 9.704999, 9, 9.454999);
            drawer.DrawLine(9, 9.454999, 9, 9.204999);
            drawer.DrawLine(9, 9.204999, 9, 8.954999);
            drawer.DrawLine(9, 8.954999, 9, 8.704999);
            drawer.DrawLine(9, 8.704999, 9, 8.454999);
            drawer.DrawLine(9, 8.454999, 9, 8.204999);
            drawer.DrawLine(9, 8.204999, 9, 7.954999);
            drawer.DrawLine(9, 7.954999, 9, 7.704999);
            drawer.DrawLine(9, 7.704999, 9, 7.454999);
            drawer.DrawLine(9, 7.454999, 9, 7.204999);
            drawer.DrawLine(9, 7.204999, 9, 6.954999);
            drawer.DrawLine(9, 6.954999, 9, 6.704999);
            drawer.DrawLine(9, 6.704999, 9, 6.454999);
            drawer.DrawLine(9, 6.454999, 9, 6.204999);
            drawer.DrawLine(9, 6.204999, 9, 5.954999);
            drawer.DrawLine(9, 5.954999, 9, 5.704999);
            drawer.DrawLine(9, 5.704999, 9, 5.454999);
            drawer.DrawLine(9, 5.454999, 9, 5.204999);
            drawer.DrawLine(9, 5.204999, 9, 4.954999);
            drawer.DrawLine(9, 4.954999, 9, 4.704999);
            drawer.DrawLine(9, 4.704999, 9, 4.454999);
            drawer.DrawLine(9, 4.454999, 9, 4.204999);
            drawer.DrawLine(9, 4.204999, 9, 3.954999);
            drawer.DrawLine(9, 3.954999, 9, 3.704999);
            drawer.DrawLine(9, 3.704999, 9, 3.454999);
            drawer.DrawLine(9, 3.454999, 9, 3.204999);
            drawer.DrawLine(9, 3.204999, 9, 2.954999);
            drawer.DrawLine(9, 2.954999, 9, 2.704999);
            drawer.DrawLine(9, 2.704999, 9, 2.454999);
            drawer.DrawLine(9, 2.454999, 9, 2.204999);
            drawer.DrawLine(9, 2.204999, 9, 1.955000);
            drawer.DrawLine(9, 1.955000, 9, 1.705000);
            drawer.DrawLine(9, 1.705000, 9, 1.455000);
            // The y = 0.955 edge stops 0.5 short of each side, running from x = 8.5 to 0.5, which
            // leaves room for the two corner arcs of radius 0.5.
            drawer.DrawLine(8.5, 0.955000, 8.25, 0.955000);
            drawer.DrawLine(8.25, 0.955000, 8, 0.955000);
            drawer.DrawLine(8, 0.955000, 7.75, 0.955000);
            drawer.DrawLine(7.75, 0.955000, 7.5, 0.955000);
            drawer.DrawLine(7.5, 0.955000, 7.25, 0.955000);
            drawer.DrawLine(7.25, 0.955000, 7, 0.955000);
            drawer.DrawLine(7, 0.955000, 6.75, 0.955000);
            drawer.DrawLine(6.75, 0.955000, 6.5, 0.955000);
            drawer.DrawLine(6.5, 0.955000, 6.25, 0.955000);
            drawer.DrawLine(6.25, 0.955000, 6, 0.955000);
            drawer.DrawLine(6, 0.955000, 5.75, 0.955000);
            drawer.DrawLine(5.75, 0.955000, 5.5, 0.955000);
            drawer.DrawLine(5.5, 0.955000, 5.25, 0.955000);
            drawer.DrawLine(5.25, 0.955000, 5, 0.955000);
            drawer.DrawLine(5, 0.955000, 4.75, 0.955000);
            drawer.DrawLine(4.75, 0.955000, 4.5, 0.955000);
            drawer.DrawLine(4.5, 0.955000, 4.25, 0.955000);
            drawer.DrawLine(4.25, 0.955000, 4, 0.955000);
            drawer.DrawLine(4, 0.955000, 3.75, 0.955000);
            drawer.DrawLine(3.75, 0.955000, 3.5, 0.955000);
            drawer.DrawLine(3.5, 0.955000, 3.25, 0.955000);
            drawer.DrawLine(3.25, 0.955000, 3, 0.955000);
            drawer.DrawLine(3, 0.955000, 2.75, 0.955000);
            drawer.DrawLine(2.75, 0.955000, 2.5, 0.955000);
            drawer.DrawLine(2.5, 0.955000, 2.25, 0.955000);
            drawer.DrawLine(2.25, 0.955000, 2, 0.955000);
            drawer.DrawLine(2, 0.955000, 1.75, 0.955000);
            drawer.DrawLine(1.75, 0.955000, 1.5, 0.955000);
            drawer.DrawLine(1.5, 0.955000, 1.25, 0.955000);
            drawer.DrawLine(1.25, 0.955000, 1, 0.955000);
            drawer.DrawLine(1, 0.955000, 0.75, 0.955000);
            drawer.DrawLine(0.75, 0.955000, 0.5, 0.955000);
            // Each corner is a quarter circle of radius 0.5 drawn as four chords 22.5 degrees
            // apart. Here the centre is (0.5, 1.455), and the first chord ends at (0.038, 1.264):
            // that point is 0.5·(1 − cos 22.5°) = 0.038 in from x = 0 and 0.5·sin 22.5° = 0.191
            // from y = 1.455. The middle point (0.146, 1.101) sits 0.354 = 0.5·cos 45° from the
            // centre on both axes.
            drawer.DrawLine(0, 1.455000, 0.03800001, 1.264);
            drawer.DrawLine(0.03800001, 1.264, 0.146, 1.101);
            drawer.DrawLine(0.146, 1.101, 0.309, 0.9930001);
            drawer.DrawLine(0.309, 0.9930001, 0.5, 0.955000);
            // Mirror image of that corner about x = 4.5, centred on (8.5, 1.455); it runs from
            // (8.5, 0.955) to (9, 1.455) and closes the loop.
            drawer.DrawLine(8.5, 0.955000, 8.690999, 0.9930001);
            drawer.DrawLine(8.690999, 0.9930001, 8.854, 1.101);
            drawer.DrawLine(8.854, 1.101, 8.962, 1.264);
            drawer.DrawLine(8.962, 1.264, 9, 1.455000);
            // A regular hexagon of circumradius 0.21 around (7.4, 7.255). Its vertices sit at
            // ±0.21 on the x axis and at (±0.105, ±0.182), since 0.21·cos 60° = 0.105 and 0.21·sin
            // 60° ≈ 0.182. The same six calls are repeated around (7.4, 1.455), (1.6, 1.455) and
            // (1.6, 7.255), the centres of the inner rectangle's corner arcs.
            drawer.DrawLine(7.61, 7.255000, 7.505, 7.437);
            drawer.DrawLine(7.505, 7.437, 7.295, 7.437);
            drawer.DrawLine(7.295, 7.437, 7.19, 7.255000);
            drawer.DrawLine(7.19, 7.255000, 7.295, 7.073);
            drawer.DrawLine(7.295, 7.073, 7.505, 7.073);
            drawer.DrawLine(7.505, 7.073, 7.61, 7.255000);
            // Second hexagon, identical but 5.8 lower in y (7.255 − 5.8 = 1.455).
            drawer.DrawLine(7.61, 1.455000, 7.505, 1.637);
            drawer.DrawLine(7.505, 1.637, 7.295, 1.637);
            drawer.DrawLine(7.295, 1.637, 7.19, 1.455000);
            drawer.DrawLine(7.19, 1.455000, 7.295, 1.273);
            drawer.DrawLine(7.295, 1.273, 7.505, 1.273);
            drawer.DrawLine(7.505, 1.273, 7.61, 1.455000);
            // Third hexagon, the second one shifted 5.8 in x to centre x = 1.6.
            drawer.DrawLine(1.81, 1.455000, 1.705, 1.637);
            drawer.DrawLine(1.705, 1.637, 1.495, 1.637);
            drawer.DrawLine(1.495, 1.637, 1.39, 1.455000);
            drawer.DrawLine(1.39, 1.455000, 1.495, 1.273);
            drawer.DrawLine(1.495, 1.273, 1.705, 1.273);
            drawer.DrawLine(1.705, 1.273, 1.81, 1.455000);
            // Fourth hexagon at (1.6, 7.255), which completes a 5.8 by 5.8 square of centres.
            drawer.DrawLine(1.81, 7.255000, 1.705, 7.437);
            drawer.DrawLine(1.705, 7.437, 1.495, 7.437);
            drawer.DrawLine(1.495, 7.437, 1.39, 7.255000);
            drawer.DrawLine(1.39, 7.255000, 1.495, 7.073);
            drawer.DrawLine(1.495, 7.073, 1.705, 7.073);
            drawer.DrawLine(1.705, 7.073, 1.81, 7.255000);
            // The inner rounded rectangle spans x 1.1 to 7.9 and y 0.955 to 7.755 and is traced as
            // one closed loop starting at (7.9, 7.255). Its corners are quarter circles of radius
            // 0.5, drawn with the same 22.5-degree chords as the outer corners and centred on the
            // hexagon centres. For example, (7.9, 7.255) is 0.5 from (7.4, 7.255) in x, and (7.4,
            // 7.755) is 0.5 from it in y.
            drawer.DrawLine(7.9, 7.255000, 7.862, 7.446);
            drawer.DrawLine(7.862, 7.446, 7.754, 7.609);
            drawer.DrawLine(7.754, 7.609, 7.591, 7.717);
            drawer.DrawLine(7.591, 7.717, 7.4, 7.755000);
            // The straight edges between corner arcs are 5.8 long (7.4 − 1.6) and are cut into 24
            // segments of 5.8 / 24 ≈ 0.2417. Rounded to three places, the steps vary between 0.241
            // and 0.242.
            drawer.DrawLine(7.4, 7.755000, 7.158, 7.755000);
            drawer.DrawLine(7.158, 7.755000, 6.917, 7.755000);
            drawer.DrawLine(6.917, 7.755000, 6.675, 7.755000);
            drawer.DrawLine(6.675, 7.755000, 6.433, 7.755000);
            drawer.DrawLine(6.433, 7.755000, 6.192, 7.755000);
            drawer.DrawLine(6.192, 7.755000, 5.95, 7.755000);
            drawer.DrawLine(5.95, 7.755000, 5.708, 7.755000);
            drawer.DrawLine(5.708, 7.755000, 5.467, 7.755000);
            drawer.DrawLine(5.467, 7.755000, 5.225, 7.755000);
            drawer.DrawLine(5.225, 7.755000, 4.983, 7.755000);
            drawer.DrawLine(4.983, 7.755000, 4.742, 7.755000);
            drawer.DrawLine(4.742, 7.755000, 4.5, 7.755000);
            drawer.DrawLine(4.5, 7.755000, 4.258, 7.755000);
            drawer.DrawLine(4.258, 7.755000, 4.017, 7.755000);
            drawer.DrawLine(4.017, 7.755000, 3.775, 7.755000);
            drawer.DrawLine(3.775, 7.755000, 3.533, 7.755000);
            drawer.DrawLine(3.533, 7.755000, 3.292, 7.755000);
            drawer.DrawLine(3.292, 7.755000, 3.05, 7.755000);
            drawer.DrawLine(3.05, 7.755000, 2.808, 7.755000);
            drawer.DrawLine(2.808, 7.755000, 2.567, 7.755000);
            drawer.DrawLine(2.567, 7.755000, 2.325, 7.755000);
            drawer.DrawLine(2.325, 7.755000, 2.083, 7.755000);
            drawer.DrawLine(2.083, 7.755000, 1.842, 7.755000);
            drawer.DrawLine(1.842, 7.755000, 1.6, 7.755000);
            drawer.DrawLine(1.6, 7.755000, 1.409, 7.717);
            drawer.DrawLine(1.409, 7.717, 1.246, 7.609);
            drawer.DrawLine(1.246, 7.609, 1.138, 7.446);
            drawer.DrawLine(1.138, 7.446, 1.1, 7.255000);
            // The x = 1.1 edge runs from y = 7.255 to 1.455 in the same 24 steps.
            drawer.DrawLine(1.1, 7.255000, 1.1, 7.013);
            drawer.DrawLine(1.1, 7.013, 1.1, 6.772);
            drawer.DrawLine(1.1, 6.772, 1.1, 6.53);
            drawer.DrawLine(1.1, 6.53, 1.1, 6.288);
            drawer.DrawLine(1.1, 6.288, 1.1, 6.047);
            drawer.DrawLine(1.1, 6.047, 1.1, 5.805);
            drawer.DrawLine(1.1, 5.805, 1.1, 5.563);
            drawer.DrawLine(1.1, 5.563, 1.1, 5.322);
            drawer.DrawLine(1.1, 5.322, 1.1, 5.08);
            drawer.DrawLine(1.1, 5.08, 1.1, 4.838);
            drawer.DrawLine(1.1, 4.838, 1.1, 4.597);
            drawer.DrawLine(1.1, 4.597, 1.1, 4.355);
            drawer.DrawLine(1.1, 4.355, 1.1, 4.113);
            drawer.DrawLine(1.1, 4.113, 1.1, 3.872);
            drawer.DrawLine(1.1, 3.872, 1.1, 3.63);
            drawer.DrawLine(1.1, 3.63, 1.1, 3.388);
            drawer.DrawLine(1.1, 3.388, 1.1, 3.147);
            drawer.DrawLine(1.1, 3.147, 1.1, 2.905);
            drawer.DrawLine(1.1, 2.905, 1.1, 2.663);
            drawer.DrawLine(1.1, 2.663, 1.1, 2.422);
            drawer.DrawLine(1.1, 2.422, 1.1, 2.18);
            drawer.DrawLine(1.1, 2.18, 1.1, 1.938);
            drawer.DrawLine(1.1, 1.938, 1.1, 1.697);
            drawer.DrawLine(1.1, 1.697, 1.1, 1.455000);
            drawer.DrawLine(1.1, 1.455000, 1.138, 1.264);
            drawer.DrawLine(1.138, 1.264, 1.246, 1.101);
            drawer.DrawLine(1.246, 1.101, 1.409, 0.9930001);
            drawer.DrawLine(1.409, 0.9930001, 1.6, 0.955000);
            // This y = 0.955 edge lies on the same line as the outer outline's y = 0.955 edge and
            // covers x 1.6 to 7.4, so the two shapes touch along that stretch.
            drawer.DrawLine(1.6, 0.955000, 1.842, 0.955000);
            drawer.DrawLine(1.842, 0.955000, 2.083, 0.955000);
            drawer.DrawLine(2.083, 0.955000, 2.325, 0.955000);
            drawer.DrawLine(2.325, 0.955000, 2.567, 0.955000);
            drawer.DrawLine(2.567, 0.955000, 2.808, 0.955000);
            drawer.DrawLine(2.808, 0.955000, 3.05, 0.955000);
            drawer.DrawLine(3.05, 0.955000, 3.292, 0.955000);
            drawer.DrawLine(3.292, 0.955000, 3.533, 0.955000);
            drawer.DrawLine(3.533, 0.955000, 3.775, 0.955000);
            drawer.DrawLine(3.775, 0.955000, 4.017, 0.955000);
            drawer.DrawLine(4.017, 0.955000, 4.258, 0.955000);
            drawer.DrawLine(4.258, 0.955000, 4.5, 0.955000);
            drawer.DrawLine(4.5, 0.955000, 4.742, 0.955000);
            drawer.DrawLine(4.742, 0.955000, 4.983, 0.955000);
            drawer.DrawLine(4.983, 0.955000, 5.225, 0.955000);
            drawer.DrawLine(5.225, 0.955000, 5.467, 0.955000);
            drawer.DrawLine(5.467, 0.955000, 5.708, 0.955000);
            drawer.DrawLine(5.708, 0.955000, 5.95, 0.955000);
            drawer.DrawLine(5.95, 0.955000, 6.192, 0.955000);
            drawer.DrawLine(6.192, 0.955000, 6.433, 0.955000);
            drawer.DrawLine(6.433, 0.955000, 6.675, 0.955000);
            drawer.DrawLine(6.675, 0.955000, 6.917, 0.955000);
            drawer.DrawLine(6.917, 0.955000, 7.158, 0.955000);
            drawer.DrawLine(7.158, 0.955000, 7.4, 0.955000);
            // The final corner arc goes round (7.4, 1.455). The x = 7.9 edge then climbs back to
            // (7.9, 7.255), the loop's starting point.
            drawer.DrawLine(7.4, 0.955000, 7.591, 0.9930001);
            drawer.DrawLine(7.591, 0.9930001, 7.754, 1.101);
            drawer.DrawLine(7.754, 1.101, 7.862, 1.264);
            drawer.DrawLine(7.862, 1.264, 7.9, 1.455000);
            drawer.DrawLine(7.9, 1.455000, 7.9, 1.697);
            drawer.DrawLine(7.9, 1.697, 7.9, 1.938);
            drawer.DrawLine(7.9, 1.938, 7.9, 2.18);
            drawer.DrawLine(7.9, 2.18, 7.9, 2.422);
            drawer.DrawLine(7.9, 2.422, 7.9, 2.663);
            drawer.DrawLine(7.9, 2.663, 7.9, 2.905);
            drawer.DrawLine(7.9, 2.905, 7.9, 3.147);
            drawer.DrawLine(7.9, 3.147, 7.9, 3.388);
            drawer.DrawLine(7.9, 3.388, 7.9, 3.63);
            drawer.DrawLine(7.9, 3.63, 7.9, 3.872);
            drawer.DrawLine(7.9, 3.872, 7.9, 4.113);
            drawer.DrawLine(7.9, 4.113, 7.9, 4.355);
            drawer.DrawLine(7.9, 4.355, 7.9, 4.597);
            drawer.DrawLine(7.9, 4.597, 7.9, 4.838);
            drawer.DrawLine(7.9, 4.838, 7.9, 5.08);
            drawer.DrawLine(7.9, 5.08, 7.9, 5.322);
            drawer.DrawLine(7.9, 5.322, 7.9, 5.563);
            drawer.DrawLine(7.9, 5.563, 7.9, 5.805);
            drawer.DrawLine(7.9, 5.805, 7.9, 6.047);
            drawer.DrawLine(7.9, 6.047, 7.9, 6.288);
            drawer.DrawLine(7.9, 6.288, 7.9, 6.53);
            drawer.DrawLine(7.9, 6.53, 7.9, 6.772);
            drawer.DrawLine(7.9, 6.772, 7.9, 7.013);
            drawer.DrawLine(7.9, 7.013, 7.9, 7.255000);
            drawer.DrawLine(7.431, 1.624, 7.431, 1.529);
            drawer.DrawLine(7.431, 1.381, 7.431, 1.286);
            drawer.DrawLine(7.369, 1.286, 7.431, 1.286);
            drawer.DrawLine(7.369, 1.286, 7.369, 1.381);
            drawer.DrawLine(7.369, 1.529, 7.369, 1.624);
            drawer.DrawLine(7.431, 1.624, 7.369, 1.624);
            drawer.DrawLine(7.431, 1.398, 7.431, 1.381);
            drawer.DrawLine(7.4, 1.367, 7.431, 1.398);
            drawer.DrawLine(7.369, 1.398, 7.4, 1.367);
            drawer.DrawLine(7.369, 1.381, 7.369, 1.398);
            drawer.DrawLine(7.431, 1.529, 7.431, 1.512);
            drawer.DrawLine(7.369, 1.512, 7.369, 1.529);
            drawer.DrawLine(7.4, 1.543, 7.369, 1.512);
            drawer.DrawLine(7.431, 1.512, 7.4, 1.543);
            // Side arms reach out to x = 7.488 and 7.312, 0.088 from the centre, through points
            // 0.009 either side of y = 1.455, and join the slot lines at y 1.398 and 1.512. The
            // mark is therefore 0.176 wide and 0.338 tall.
            drawer.DrawLine(7.48, 1.464, 7.488, 1.455000);
            drawer.DrawLine(7.488, 1.455000, 7.48, 1.446);
            drawer.DrawLine(7.32, 1.446, 7.312, 1.455000);
            drawer.DrawLine(7.312, 1.455000, 7.32, 1.464);
            drawer.DrawLine(7.431, 1.512, 7.48, 1.464);
            drawer.DrawLine(7.32, 1.464, 7.369, 1.512);
            drawer.DrawLine(7.369, 1.398, 7.32, 1.446);
            drawer.DrawLine(7.48, 1.446, 7.431, 1.398);
            // A regular pentagon of circumradius about 0.179 around the same centre, with one
            // vertex on the x axis at (7.579, 1.455). The next vertex lies at 72 degrees, about
            // 0.179·cos 72° ≈ 0.055 and 0.179·sin 72° ≈ 0.17 from the centre, which gives (7.455,
            // 1.626).
            drawer.DrawLine(7.579, 1.455000, 7.455, 1.626);
            drawer.DrawLine(7.455, 1.626, 7.255, 1.56);
            drawer.DrawLine(7.255, 1.56, 7.255, 1.35);
            drawer.DrawLine(7.255, 1.35, 7.455, 1.284);
            drawer.DrawLine(7.455, 1.284, 7.579, 1.455000);
            // The same 27 calls of mark and pentagon are repeated around (1.6, 1.455): every x is
            // the first copy's x minus 5.8, and every y is unchanged.
            drawer.DrawLine(1.631, 1.624, 1.631, 1.529);
            drawer.DrawLine(1.631, 1.381, 1.631, 1.286);
            drawer.DrawLine(1.569, 1.286, 1.631, 1.286);
            drawer.DrawLine(1.569, 1.286, 1.569, 1.381);
            drawer.DrawLine(1.569, 1.529, 1.569, 1.624);
            drawer.DrawLine(1.631, 1.624, 1.569, 1.624);
            drawer.DrawLine(1.631, 1.398, 1.631, 1.381);
            drawer.DrawLine(1.6, 1.367, 1.631, 1.398);
            drawer.DrawLine(1.569, 1.398, 1.6, 1.367);
            drawer.DrawLine(1.569, 1.381, 1.569, 1.398);
            drawer.DrawLine(1.631, 1.529, 1.631, 1.512);
            drawer.DrawLine(1.569, 1.512, 1.569, 1.529);
            drawer.DrawLine(1.6, 1.543, 1.569, 1.512);
            drawer.DrawLine(1.631, 1.512, 1.6, 1.543);
            drawer.DrawLine(1.68, 1.464, 1.688, 1.455000);
            drawer.DrawLine(1.688, 1.455000, 1.68, 1.446);
            drawer.DrawLine(1.52, 1.446, 1.512, 1.455000);
            drawer.DrawLine(1.512, 1.455000, 1.52, 1.464);
            drawer.DrawLine(1.631, 1.512, 1.68, 1.464);
            drawer.DrawLine(1.52, 1.464, 1.569, 1.512);
            drawer.DrawLine(1.569, 1.398, 1.52, 1.446);
            drawer.DrawLine(1.68, 1.446, 1.631, 1.398);
            drawer.DrawLine(1.779, 1.455000, 1.655, 1.626);
            drawer.DrawLine(1.655, 1.626, 1.455, 1.56);
            drawer.DrawLine(1.455, 1.56, 1.455, 1.35);
            drawer.DrawLine(1.455, 1.35, 1.655, 1.284);
            drawer.DrawLine(1.655, 1.284, 1.779, 1.455000);
            // Third copy, around (7.4, 7.255): x values as in the first copy, each y raised by
            // 5.8.
            drawer.DrawLine(7.431, 7.424, 7.431, 7.328999);
            drawer.DrawLine(7.431, 7.181, 7.431, 7.085999);
            drawer.DrawLine(7.369, 7.085999, 7.431, 7.085999);
            drawer.DrawLine(7.369, 7.085999, 7.369, 7.181);
            drawer.DrawLine(7.369, 7.329, 7.369, 7.424);
            drawer.DrawLine(7.431, 7.424, 7.369, 7.424);
            drawer.DrawLine(7.431, 7.198, 7.431, 7.181);
            drawer.DrawLine(7.4, 7.167, 7.431, 7.198);
            drawer.DrawLine(7.369, 7.198, 7.4, 7.167);
            drawer.DrawLine(7.369, 7.181, 7.369, 7.198);
            drawer.DrawLine(7.431, 7.329, 7.431, 7.312);
            drawer.DrawLine(7.369, 7.312, 7.369, 7.329);
            drawer.DrawLine(7.4, 7.343, 7.369, 7.312);
            drawer.DrawLine(7.431, 7.312, 7.4, 7.343);
            drawer.DrawLine(7.48, 7.264, 7.488, 7.255000);
            drawer.DrawLine(7.488, 7.255000, 7.48, 7.246);
            drawer.DrawLine(7.32, 7.246, 7.312, 7.255000);
            drawer.DrawLine(7.312, 7.255000, 7.32, 7.264);
            drawer.DrawLine(7.431, 7.312, 7.48, 7.264);
            drawer.DrawLine(7.32, 7.264, 7.369, 7.312);
            drawer.DrawLine(7.369, 7.198, 7.32, 7.246);
            drawer.DrawLine(7.48, 7.246, 7.431, 7.198);
            drawer.DrawLine(7.579, 7.255000, 7.455, 7.426);
            drawer.DrawLine(7.455, 7.426, 7.255, 7.36);
            drawer.DrawLine(7.255, 7.36, 7.255, 7.15);
            drawer.DrawLine(7.255, 7.15, 7.455, 7.084);
            drawer.DrawLine(7.455, 7.084, 7.579, 7.255000);
            // Fourth copy, around (1.6, 7.255), so each of the four hexagons holds one mark and
            // one pentagon.
            drawer.DrawLine(1.631, 7.424, 1.631, 7.328999);
            drawer.DrawLine(1.631, 7.181, 1.631, 7.085999);
            drawer.DrawLine(1.569, 7.085999, 1.631, 7.085999);
            drawer.DrawLine(1.569, 7.085999, 1.569, 7.181);
            drawer.DrawLine(1.569, 7.329, 1.569, 7.424);
            drawer.DrawLine(1.631, 7.424, 1.569, 7.424);
            drawer.DrawLine(1.631, 7.198, 1.631, 7.181);
            drawer.DrawLine(1.6, 7.167, 1.631, 7.198);
            drawer.DrawLine(1.569, 7.198, 1.6, 7.167);
            drawer.DrawLine(1.569, 7.181, 1.569, 7.198);
            drawer.DrawLine(1.631, 7.329, 1.631, 7.312);
            drawer.DrawLine(1.569, 7.312, 1.569, 7.329);
            drawer.DrawLine(1.6, 7.343, 1.569, 7.312);
            drawer.DrawLine(1.631, 7.312, 1.6, 7.343);
            drawer.DrawLine(1.68, 7.264, 1.688, 7.255000);
            drawer.DrawLine(1.688, 7.255000, 1.68, 7.246);
            drawer.DrawLine(1.52, 7.246, 1.512, 7.255000);
            drawer.DrawLine(1.512, 7.255000, 1.52, 7.264);
            drawer.DrawLine(1.631, 7.312, 1.68, 7.264);
            drawer.DrawLine(1.52, 7.264, 1.569, 7.312);
            drawer.DrawLine(1.569, 7.198, 1.52, 7.246);
            drawer.DrawLine(1.68, 7.246, 1.631, 7.198);
            drawer.DrawLine(1.779, 7.255000, 1.655, 7.426);
            drawer.DrawLine(1.655, 7.426, 1.455, 7.36);
            drawer.DrawLine(1.455, 7.36, 1.455, 7.15);
            drawer.DrawLine(1.455, 7.15, 1.655, 7.084);
            drawer.DrawLine(1.655, 7.084, 1.779, 7.255000);
            // A line group hanging from the outer outline's y = 0.955 edge, symmetric about x = 6.
            // The y = 0.74 line from x 5.107 to 6.893 is drawn as separate pieces (5.107 to 5.116,
            // 5.116 to 5.531, 5.531 to 5.585 and so on) that together leave no gap along that
            // span.
            drawer.DrawLine(5.116, 0.7400000, 5.107, 0.7400000);
            drawer.DrawLine(5.585, 0.7400000, 5.531, 0.7400000);
            drawer.DrawLine(6.893, 0.7400000, 6.884, 0.7400000);
            drawer.DrawLine(6.469, 0.7400000, 6.415, 0.7400000);
            // Two short verticals at x = 5.107 and 6.893, each 0.893 from x = 6, join the y = 0.74
            // line to y = 0.955.
            drawer.DrawLine(5.107, 0.7400000, 5.107, 0.955000);
            drawer.DrawLine(6.893, 0.7400000, 6.893, 0.955000);
            drawer.DrawLine(5.116, 0.7400000, 5.323, 0.7400000);
            drawer.DrawLine(5.323, 0.7400000, 5.531, 0.7400000);
            drawer.DrawLine(5.585, 0.7400000, 5.792, 0.7400000);
            drawer.DrawLine(5.792, 0.7400000, 6, 0.7400000);
            drawer.DrawLine(6, 0.7400000, 6.208, 0.7400000);
            drawer.DrawLine(6.208, 0.7400000, 6.415, 0.7400000);
            drawer.DrawLine(6.677, 0.7400000, 6.884, 0.7400000);
            drawer.DrawLine(6.469, 0.7400000, 6.677, 0.7400000);
            // Below y = 0.74, a box spans x 5.179 to 6.821 and y 0 to 0.74 and is divided by
            // verticals at 5.219, 5.57, 5.644, 6.356, 6.43 and 6.781. Each pair mirrors about x =
            // 6 (for example 6 − 5.57 = 0.43 = 6.43 − 6), giving strips 0.04, 0.351, 0.074, 0.712,
            // 0.074, 0.351 and 0.04 wide. Verticals are split into three steps of about 0.247, and
            // the y = 0 line into pieces between neighbouring verticals.
            drawer.DrawLine(6.781, 0, 6.605, 0);
            drawer.DrawLine(6.605, 0, 6.43, 0);
            drawer.DrawLine(6.781, 0.7400000, 6.781, 0.493);
            drawer.DrawLine(6.781, 0.493, 6.781, 0.247);
            drawer.DrawLine(6.781, 0.247, 6.781, 0);
            drawer.DrawLine(5.644, 0, 5.644, 0.247);
            drawer.DrawLine(5.644, 0.247, 5.644, 0.493);
            drawer.DrawLine(5.644, 0.493, 5.644, 0.7400000);
            drawer.DrawLine(6.356, 0, 6.119, 0);
            drawer.DrawLine(6.119, 0, 5.881, 0);
            drawer.DrawLine(5.881, 0, 5.644, 0);
            drawer.DrawLine(6.356, 0.7400000, 6.356, 0.493);
            drawer.DrawLine(6.356, 0.493, 6.356, 0.247);
            drawer.DrawLine(6.356, 0.247, 6.356, 0);
            drawer.DrawLine(5.219, 0, 5.219, 0.247);
            drawer.DrawLine(5.219, 0.247, 5.219, 0.493);
            drawer.DrawLine(5.219, 0.493, 5.219, 0.7400000);
            drawer.DrawLine(5.57, 0, 5.395, 0);
            drawer.DrawLine(5.395, 0, 5.219, 0);
            // These short y = 0 pieces close the narrow strips at each end and on each side of the
            // central 0.712 strip.
            drawer.DrawLine(5.219, 0, 5.179, 0);
            drawer.DrawLine(6.821, 0, 6.781, 0);
            drawer.DrawLine(6.43, 0, 6.356, 0);
            drawer.DrawLine(5.644, 0, 5.57, 0);
            drawer.DrawLine(5.179, 0.7400000, 5.179, 0.493);
            drawer.DrawLine(5.179, 0.493, 5.179, 0.247);
            drawer.DrawLine(5.179, 0.247, 5.179, 0);
            drawer.DrawLine(6.821, 0.7400000, 6.821, 0.493);
            drawer.DrawLine(6.821, 0.493, 6.821, 0.247);
            drawer.DrawLine(6.821, 0.247, 6.821, 0);
            drawer.DrawLine(6.43, 0.7400000, 6.43, 0.493);
            drawer.DrawLine(6.43, 0.493, 6.43, 0.247);
            drawer.DrawLine(6.43, 0.247, 6.43, 0);
            drawer.DrawLine(5.57, 0.7400000, 5.57, 0.493);
            drawer.DrawLine(5.57, 0.493, 5.57, 0.247);
            drawer.DrawLine(5.57, 0.247, 5.57, 0);
            // The same group again around x = 3. Every x is the x of the group above minus 3
            // (5.107 becomes 2.107, 6.821 becomes 3.821) and every y is unchanged, but the calls
            // come in a different order, so match the two copies by coordinates rather than by
            // position.
            drawer.DrawLine(3.469, 0.7400000, 3.415, 0.7400000);
            drawer.DrawLine(3.893, 0.7400000, 3.884, 0.7400000);
            drawer.DrawLine(2.585, 0.7400000, 2.531, 0.7400000);
            drawer.DrawLine(2.116, 0.7400000, 2.107, 0.7400000);
            drawer.DrawLine(3.893, 0.7400000, 3.893, 0.955000);
            drawer.DrawLine(2.107, 0.7400000, 2.107, 0.955000);
            drawer.DrawLine(3.469, 0.7400000, 3.677, 0.7400000);
            drawer.DrawLine(3.677, 0.7400000, 3.884, 0.7400000);
            drawer.DrawLine(3, 0.7400000, 3.208, 0.7400000);
            drawer.DrawLine(3.208, 0.7400000, 3.415, 0.7400000);
            drawer.DrawLine(2.323, 0.7400000, 2.531, 0.7400000);
            drawer.DrawLine(2.585, 0.7400000, 2.792, 0.7400000);
            drawer.DrawLine(2.792, 0.7400000, 3, 0.7400000);
            drawer.DrawLine(2.116, 0.7400000, 2.323, 0.7400000);
            drawer.DrawLine(2.644, 0, 2.644, 0.247);
            drawer.DrawLine(2.644, 0.247, 2.644, 0.493);
            drawer.DrawLine(2.644, 0.493, 2.644, 0.7400000);
            drawer.DrawLine(3.356, 0, 3.119, 0);
            drawer.DrawLine(3.119, 0, 2.881, 0);
            drawer.DrawLine(2.881, 0, 2.644, 0);
            drawer.DrawLine(3.356, 0.7400000, 3.356, 0.493);
            drawer.DrawLine(3.356, 0.493, 3.356, 0.247);
            drawer.DrawLine(3.356, 0.247, 3.356, 0);
            drawer.DrawLine(2.219, 0, 2.219, 0.247);
            drawer.DrawLine(2.219, 0.247, 2.219, 0.493);
            drawer.DrawLine(2.219, 0.493, 2.219, 0.7400000);
            drawer.DrawLine(2.57, 0, 2.395, 0);
            drawer.DrawLine(2.395, 0, 2.219, 0);
            drawer.DrawLine(3.781, 0.7400000, 3.781, 0.493);
            drawer.DrawLine(3.781, 0.493, 3.781, 0.247);
            drawer.DrawLine(3.781, 0.247, 3.781, 0);
            drawer.DrawLine(3.781, 0, 3.605, 0);
            drawer.DrawLine(3.605, 0, 3.43, 0);
            drawer.DrawLine(3.43, 0, 3.356, 0);
            drawer.DrawLine(2.644, 0, 2.57, 0);
            // Closing pieces of the y = 0 line beside the outer strips, matching 5.219 to 5.179
            // and 6.821 to 6.781 in the x = 6 copy.
            drawer.DrawLine(2.219, 0, 2.179, 0);
            drawer.DrawLine(3.821, 0, 3.781, 0);
            drawer.DrawLine(3.43, 0.7400000, 3.43, 0.493);
            drawer.DrawLine(3.43, 0.493, 3.43, 0.247);
            drawer.DrawLine(3.43, 0.247, 3.43, 0);
            drawer.DrawLine(2.57, 0.7400000, 2.57, 0.493);
            drawer.DrawLine(2.57, 0.493, 2.57, 0.247);
            drawer.DrawLine(2.57, 0.247, 2.57, 0);
            drawer.DrawLine(2.179, 0.7400000, 2.179, 0.493);
            drawer.DrawLine(2.179, 0.493, 2.179, 0.247);
            drawer.DrawLine(2.179, 0.247, 2.179, 0);
            drawer.DrawLine(3.821, 0.7400000, 3.821, 0.493);
            drawer.DrawLine(3.821, 0.493, 3.821, 0.247);
            drawer.DrawLine(3.821, 0.247, 3.821, 0);
            // A stepped group rising from the inner rounded rectangle's y = 7.755 edge, centred on
            // x = 6. Its highest part is a box from x 5.323 to 6.677 and from y = 8.079 up to
            // 8.454, where the next group's y = 8.454 line closes it. The y = 8.079 line is split
            // into six steps of about 0.226.
            drawer.DrawLine(6.677, 8.079, 6.451, 8.079);
            drawer.DrawLine(6.451, 8.079, 6.226, 8.079);
            drawer.DrawLine(6.226, 8.079, 6, 8.079);
            drawer.DrawLine(6, 8.079, 5.774, 8.079);
            drawer.DrawLine(5.774, 8.079, 5.549, 8.079);
            drawer.DrawLine(5.549, 8.079, 5.323, 8.079);
            drawer.DrawLine(6.677, 8.454000, 6.677, 8.266);
            drawer.DrawLine(6.677, 8.266, 6.677, 8.079);
            drawer.DrawLine(5.323, 8.454000, 5.323, 8.266);
            drawer.DrawLine(5.323, 8.266, 5.323, 8.079);
            // A wider band at y = 7.953 from x 5.134 to 6.866, in eight steps of about 0.2165. The
            // calls that follow drop verticals from it to y = 7.755 at x 5.134, 5.567, 6.433 and
            // 6.866, pairs that lie 0.866 and 0.433 from x = 6.
            drawer.DrawLine(6.433, 7.953, 6.217, 7.953);
            drawer.DrawLine(6.217, 7.953, 6, 7.953);
            drawer.DrawLine(6, 7.953, 5.783, 7.953);
            drawer.DrawLine(5.783, 7.953, 5.567, 7.953);
            drawer.DrawLine(6.866, 7.953, 6.65, 7.953);
            drawer.DrawLine(6.65, 7.953, 6.433, 7.953);
            drawer.DrawLine(5.567, 7.953, 5.35, 7.953);
            drawer.DrawLine(5.35, 7.953, 5.134, 7.953);
            drawer.DrawLine(5.567, 7.953, 5.567, 7.755000);
            drawer.DrawLine(6.433, 7.953, 6.433, 7.755000);
            drawer.DrawLine(5.134, 7.953, 5.134, 7.755000);
            drawer.DrawLine(6.866, 7.755000, 6.866, 7.953);
            // Short chamfered pieces join the 7.953 band to the 8.079 box: from (6.703, 7.953) in
            // to (6.64, 8.016), up to 8.048 and out to (6.671, 8.079), with the mirror image on
            // the x ≈ 5.3 side.
            drawer.DrawLine(6.64, 8.016, 6.703, 7.953);
            drawer.DrawLine(5.297, 7.953, 5.359, 8.016);
            drawer.DrawLine(5.359, 8.016, 5.359, 8.048);
            drawer.DrawLine(6.64, 8.016, 6.64, 8.048);
            drawer.DrawLine(5.359, 8.048, 5.328, 8.079);
            drawer.DrawLine(6.671, 8.079, 6.64, 8.048);
            // The same stepped group around x = 3, with each x reduced by 3.
            drawer.DrawLine(3.677, 8.079, 3.451, 8.079);
            drawer.DrawLine(3.451, 8.079, 3.226, 8.079);
            drawer.DrawLine(3.226, 8.079, 3, 8.079);
            drawer.DrawLine(3, 8.079, 2.774, 8.079);
            drawer.DrawLine(2.774, 8.079, 2.549, 8.079);
            drawer.DrawLine(2.549, 8.079, 2.323, 8.079);
            drawer.DrawLine(3.677, 8.454000, 3.677, 8.266);
            drawer.DrawLine(3.677, 8.266, 3.677, 8.079);
            drawer.DrawLine(2.323, 8.454000, 2.323, 8.266);
            drawer.DrawLine(2.323, 8.266, 2.323, 8.079);
            drawer.DrawLine(3.433, 7.953, 3.217, 7.953);
            drawer.DrawLine(3.217, 7.953, 3, 7.953);
            drawer.DrawLine(3, 7.953, 2.783, 7.953);
            drawer.DrawLine(2.783, 7.953, 2.567, 7.953);
            drawer.DrawLine(3.866, 7.953, 3.65, 7.953);
            drawer.DrawLine(3.65, 7.953, 3.433, 7.953);
            drawer.DrawLine(2.567, 7.953, 2.35, 7.953);
            drawer.DrawLine(2.35, 7.953, 2.134, 7.953);
            drawer.DrawLine(2.567, 7.953, 2.567, 7.755000);
            drawer.DrawLine(3.433, 7.953, 3.433, 7.755000);
            drawer.DrawLine(2.134, 7.953, 2.134, 7.755000);
            drawer.DrawLine(3.866, 7.755000, 3.866, 7.953);
            drawer.DrawLine(3.64, 8.016, 3.703, 7.953);
            drawer.DrawLine(2.297, 7.953, 2.359, 8.016);
            drawer.DrawLine(2.359, 8.016, 2.359, 8.048);
            drawer.DrawLine(3.64, 8.016, 3.64, 8.048);
            drawer.DrawLine(2.359, 8.048, 2.328, 8.079);
            drawer.DrawLine(3.671, 8.079, 3.64, 8.048);
            // An outline spanning x 5.212 to 6.787 and y 8.454 to 9.429, with its corners cut at
            // 45 degrees: by 0.031 at y = 8.454 and by 0.063 at y = 9.429. The y = 8.454 edge runs
            // from 6.756 to 5.244 in seven steps of 0.216, and chamfers lead from it to the side
            // edges at y = 8.485.
            drawer.DrawLine(6.756, 8.454000, 6.54, 8.454000);
            drawer.DrawLine(6.54, 8.454000, 6.324, 8.454000);
            drawer.DrawLine(6.324, 8.454000, 6.108, 8.454000);
            drawer.DrawLine(6.108, 8.454000, 5.892, 8.454000);
            drawer.DrawLine(5.892, 8.454000, 5.676, 8.454000);
            drawer.DrawLine(5.676, 8.454000, 5.46, 8.454000);
            drawer.DrawLine(5.46, 8.454000, 5.244, 8.454000);
            drawer.DrawLine(6.756, 8.454000, 6.787, 8.485);
            drawer.DrawLine(5.212, 8.485, 5.244, 8.454000);
            // Inner lines: verticals at x 6.728 and 5.464 from y 8.516 to 9.279, each closed by
            // short horizontals and small triangles near its ends, plus verticals at 6.843 and
            // 5.331. Unlike the outline, these lines are not mirrored about x = 6 (6.728 is 0.728
            // from it, 5.464 only 0.536), so each side has to be edited on its own.
            drawer.DrawLine(6.768, 8.516, 6.728, 8.516);
            drawer.DrawLine(6.768, 9.279, 6.728, 9.279);
            drawer.DrawLine(5.464, 9.279, 5.376, 9.279);
            drawer.DrawLine(5.464, 8.516, 5.376, 8.516);
            drawer.DrawLine(6.768, 9.279, 6.797, 9.225);
            drawer.DrawLine(6.758, 9.225, 6.728, 9.279);
            drawer.DrawLine(6.758, 9.225, 6.84, 9.116);
            drawer.DrawLine(6.84, 9.116, 6.797, 9.225);
            drawer.DrawLine(5.352, 9.225, 5.376, 9.279);
            drawer.DrawLine(5.352, 9.225, 5.348, 9.116);
            drawer.DrawLine(5.348, 9.116, 5.441, 9.225);
            drawer.DrawLine(5.464, 9.279, 5.441, 9.225);
            drawer.DrawLine(6.797, 8.547, 6.768, 8.516);
            drawer.DrawLine(6.797, 8.547, 6.84, 8.61);
            drawer.DrawLine(6.84, 8.61, 6.758, 8.547);
            drawer.DrawLine(6.728, 8.516, 6.758, 8.547);
            drawer.DrawLine(5.376, 8.516, 5.352, 8.547);
            drawer.DrawLine(5.441, 8.547, 5.464, 8.516);
            drawer.DrawLine(5.441, 8.547, 5.348, 8.61);
            drawer.DrawLine(5.348, 8.61, 5.352, 8.547);
            drawer.DrawLine(6.728, 9.279, 6.728, 9.088);
            drawer.DrawLine(6.728, 9.088, 6.728, 8.897);
            drawer.DrawLine(6.728, 8.897, 6.728, 8.707);
            drawer.DrawLine(6.728, 8.707, 6.728, 8.516);
            drawer.DrawLine(5.464, 8.516, 5.464, 8.707);
            drawer.DrawLine(5.464, 8.707, 5.464, 8.897);
            drawer.DrawLine(5.464, 8.897, 5.464, 9.088);
            drawer.DrawLine(5.464, 9.088, 5.464, 9.279);
            // The x = 5.212 side runs the full height from 8.485 to 9.366 in four steps of about
            // 0.22.
            drawer.DrawLine(5.212, 8.485, 5.212, 8.705);
            drawer.DrawLine(5.212, 8.705, 5.212, 8.925000);
            drawer.DrawLine(5.212, 8.925000, 5.212, 9.146);
            drawer.DrawLine(5.212, 9.146, 5.212, 9.366);
            // The x = 6.787 side is drawn only from 8.485 to 8.537 and from 9.242 to 9.366; the
            // lines at x 6.797 to 6.843 run alongside the gap between those two pieces.
            drawer.DrawLine(6.787, 8.485, 6.787, 8.537);
            drawer.DrawLine(6.787, 9.242, 6.787, 9.366);
            drawer.DrawLine(6.843, 8.607, 6.843, 8.778);
            drawer.DrawLine(6.843, 8.778, 6.843, 8.949000);
            drawer.DrawLine(6.843, 8.949000, 6.843, 9.121);
            drawer.DrawLine(5.331, 8.594, 5.331, 8.777);
            drawer.DrawLine(5.331, 8.777, 5.331, 8.96);
            drawer.DrawLine(5.331, 8.96, 5.331, 9.143);
            // The y = 9.429 edge spans x 5.275 to 6.725 in six steps of about 0.242, and chamfers
            // of 0.063 lead from its ends to the side edges at y = 9.366.
            drawer.DrawLine(5.275, 9.429, 5.517, 9.429);
            drawer.DrawLine(5.517, 9.429, 5.758, 9.429);
            drawer.DrawLine(5.758, 9.429, 6, 9.429);
            drawer.DrawLine(6, 9.429, 6.242, 9.429);
            drawer.DrawLine(6.242, 9.429, 6.483, 9.429);
            drawer.DrawLine(6.483, 9.429, 6.725, 9.429);
            drawer.DrawLine(5.275, 9.429, 5.212, 9.366);
            drawer.DrawLine(6.787, 9.366, 6.725, 9.429);
            // The same outline and inner lines around x = 3, with each x reduced by 3. The inner
            // lines keep the same uneven offsets, 0.728 and 0.536 from x = 3.
            drawer.DrawLine(3.756, 8.454000, 3.54, 8.454000);
            drawer.DrawLine(3.54, 8.454000, 3.324, 8.454000);
            drawer.DrawLine(3.324, 8.454000, 3.108, 8.454000);
            drawer.DrawLine(3.108, 8.454000, 2.892, 8.454000);
            drawer.DrawLine(2.892, 8.454000, 2.676, 8.454000);
            drawer.DrawLine(2.676, 8.454000, 2.46, 8.454000);
            drawer.DrawLine(2.46, 8.454000, 2.244, 8.454000);
            drawer.DrawLine(3.756, 8.454000, 3.787, 8.485);
            drawer.DrawLine(2.212, 8.485, 2.244, 8.454000);
            drawer.DrawLine(3.768, 8.516, 3.728, 8.516);
            drawer.DrawLine(3.768, 9.279, 3.728, 9.279);
            drawer.DrawLine(2.464, 9.279, 2.376, 9.279);
            drawer.DrawLine(2.464, 8.516, 2.376, 8.516);
            drawer.DrawLine(3.768, 9.279, 3.797, 9.225);
            drawer.DrawLine(3.758, 9.225, 3.728, 9.279);
            drawer.DrawLine(3.758, 9.225, 3.84, 9.116);
            drawer.DrawLine(3.84, 9.116, 3.797, 9.225);
            drawer.DrawLine(2.352, 9.225, 2.376, 9.279);
            drawer.DrawLine(2.352, 9.225, 2.348, 9.116);
            drawer.DrawLine(2.348, 9.116, 2.441, 9.225);
            drawer.DrawLine(2.464, 9.279, 2.441, 9.225);
            drawer.DrawLine(3.797, 8.547, 3.768, 8.516);
            drawer.DrawLine(3.797, 8.547, 3.84, 8.61);
            drawer.DrawLine(3.84, 8.61, 3.758, 8.547);
            drawer.DrawLine(3.728, 8.516, 3.758, 8.547);
            drawer.DrawLine(2.376, 8.516, 2.352, 8.547);
            drawer.DrawLine(2.441, 8.547, 2.464, 8.516);
            drawer.DrawLine(2.441, 8.547, 2.348, 8.61);
            drawer.DrawLine(2.348, 8.61, 2.352, 8.547);
            drawer.DrawLine(3.728, 9.279, 3.728, 9.088);
            drawer.DrawLine(3.728, 9.088, 3.728, 8.897);
            drawer.DrawLine(3.728, 8.897, 3.728, 8.707);
            drawer.DrawLine(3.728, 8.707, 3.728, 8.516);
            drawer.DrawLine(2.464, 8.516, 2.464, 8.707);
            drawer.DrawLine(2.464, 8.707, 2.464, 8.897);
            drawer.DrawLine(2.464, 8.897, 2.464, 9.088);
            drawer.DrawLine(2.464, 9.088, 2.464, 9.279);
            drawer.DrawLine(2.212, 8.485, 2.212, 8.705);
            drawer.DrawLine(2.212, 8.705, 2.212, 8.925000);
            drawer.DrawLine(2.212, 8.925000, 2.212, 9.146);
            drawer.DrawLine(2.212, 9.146, 2.212, 9.366);
            drawer.DrawLine(3.787, 8.485, 3.787, 8.537);
            drawer.DrawLine(3.787, 9.242, 3.787, 9.366);
            drawer.DrawLine(3.843, 8.607, 3.843, 8.778);
            drawer.DrawLine(3.843, 8.778, 3.843, 8.949000);
            drawer.DrawLine(3.843, 8.949000, 3.843, 9.121);
            drawer.DrawLine(2.331, 8.594, 2.331, 8.777);
            drawer.DrawLine(2.331, 8.777, 2.331, 8.96);
            drawer.DrawLine(2.331, 8.96, 2.331, 9.143);
            drawer.DrawLine(2.275, 9.429, 2.517, 9.429);
            drawer.DrawLine(2.517, 9.429, 2.758, 9.429);
            drawer.DrawLine(2.758, 9.429, 3, 9.429);
            drawer.DrawLine(3, 9.429, 3.242, 9.429);
            drawer.DrawLine(3.242, 9.429, 3.483, 9.429);
            drawer.DrawLine(3.483, 9.429, 3.725, 9.429);
            // The last two calls close this copy's outline at its y = 9.429 corners, as the
            // matching calls do for the x = 6 copy.
            drawer.DrawLine(2.275, 9.429, 2.212, 9.366);
            drawer.DrawLine(3.787, 9.366, 3.725, 9.429);
        }
        #line hidden
    }
}
