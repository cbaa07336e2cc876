/*
 * Quotes one fixed part and draws its front view using only straight lines with fixed coordinates.
 * Neither method reads or writes a field, so calling them in either order gives the same quote
 * line and the same lines. Around each of four centres on y = 2.0, outlines are drawn at growing
 * distances from the centre: a diamond with corners about 0.156 out, a five-sided outline at
 * 0.188, a twelve-sided ring at 0.282, a hexagon at 0.325 and a notched ten-cornered ring at 0.34.
 * The rest is the outer body, two small rectangles, two six-sided outlines and the bottom band,
 * laid out as mirror pairs about x = 0.
 */
namespace Tortatia.Products.SafeRAK
{
    using global::MoDraw;

    /// <summary>
    /// Front view of the joint drawn from fixed coordinates, spanning x from -3 to 3, with y = 0 as
    /// the lowest edge. It has no settings, so every instance draws and quotes the same.
    /// </summary>
    public class FestoonTrackJoint : Product
    {
        /// <summary>
        /// Every call adds one unit of this part number. Nothing here depends on the joint's
        /// properties.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            quote.AddProduct(1, "D36.812.001");
        }

        /// <summary>
        /// Four identical groups sit on y = 2.0 at x = 2.25, 0.75, -0.75 and -2.25, spaced 1.5
        /// apart. Moving a group means changing its points in every block below and the matching
        /// gap in the top edge.
        /// </summary>
        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            // Each group is a five-sided outline followed by a four-sided one around the same
            // centre. The next group repeats the points shifted by -1.5 in x, e.g. 2.438, 0.938,
            // -0.562, -2.062.
            drawer.DrawLine(2.438, 2.000, 2.308, 2.178);
            // The five corners start at (2.438, 2.0) on the +x side and all lie about 0.188 from
            // (2.25, 2.0). For example, (2.098, 2.110) is 0.152 left and 0.110 up, giving about
            // 0.188, and the last line closes back at (2.438, 2.0).
            drawer.DrawLine(2.308, 2.178, 2.098, 2.110);
            drawer.DrawLine(2.098, 2.110, 2.098, 1.890);
            drawer.DrawLine(2.098, 1.890, 2.308, 1.822);
            drawer.DrawLine(2.308, 1.822, 2.438, 2.000);
            // The four-sided outline is a diamond with its corners on the horizontal and vertical
            // through the centre, about 0.156 away, e.g. (2.407, 2.0) on the right and (2.250,
            // 2.156) at the top.
            drawer.DrawLine(2.407, 2.000, 2.250, 2.156);
            drawer.DrawLine(2.250, 2.156, 2.094, 2.000);
            drawer.DrawLine(2.094, 2.000, 2.250, 1.843);
            drawer.DrawLine(2.250, 1.843, 2.407, 2.000);
            drawer.DrawLine(0.938, 2.000, 0.808, 2.178);
            drawer.DrawLine(0.808, 2.178, 0.598, 2.110);
            drawer.DrawLine(0.598, 2.110, 0.598, 1.890);
            drawer.DrawLine(0.598, 1.890, 0.808, 1.822);
            drawer.DrawLine(0.808, 1.822, 0.938, 2.000);
            drawer.DrawLine(0.907, 2.000, 0.750, 2.156);
            drawer.DrawLine(0.750, 2.156, 0.594, 2.000);
            drawer.DrawLine(0.594, 2.000, 0.750, 1.843);
            drawer.DrawLine(0.750, 1.843, 0.907, 2.000);
            drawer.DrawLine(-0.562, 2.000, -0.692, 2.178);
            drawer.DrawLine(-0.692, 2.178, -0.902, 2.110);
            drawer.DrawLine(-0.902, 2.110, -0.902, 1.890);
            drawer.DrawLine(-0.902, 1.890, -0.692, 1.822);
            drawer.DrawLine(-0.692, 1.822, -0.562, 2.000);
            drawer.DrawLine(-0.593, 2.000, -0.750, 2.156);
            drawer.DrawLine(-0.750, 2.156, -0.906, 2.000);
            drawer.DrawLine(-0.906, 2.000, -0.750, 1.843);
            drawer.DrawLine(-0.750, 1.843, -0.593, 2.000);
            drawer.DrawLine(-2.062, 2.000, -2.192, 2.178);
            drawer.DrawLine(-2.192, 2.178, -2.402, 2.110);
            drawer.DrawLine(-2.402, 2.110, -2.402, 1.890);
            drawer.DrawLine(-2.402, 1.890, -2.192, 1.822);
            drawer.DrawLine(-2.192, 1.822, -2.062, 2.000);
            drawer.DrawLine(-2.093, 2.000, -2.250, 2.156);
            drawer.DrawLine(-2.250, 2.156, -2.406, 2.000);
            drawer.DrawLine(-2.406, 2.000, -2.250, 1.843);
            drawer.DrawLine(-2.250, 1.843, -2.093, 2.000);
            // These four outlines are not shifted copies of one another. Each is turned
            // differently around its centre, so their points have to be edited one by one.
            drawer.DrawLine(2.479, 2.166, 2.513, 2.197);
            // The line above and the next three form a notch, and the nine after them form a ring
            // whose ten corners lie about 0.34 from (2.25, 2.0), e.g. (2.264, 2.340) and (1.922,
            // 2.088). The notch takes the place of the ring's tenth side, between (2.521, 2.205)
            // and (2.473, 2.256). From each of these points a short step leads inward, then a
            // longer line heads toward the centre. Those longer lines end at (2.479, 2.166) and
            // (2.443, 2.228), which no line joins.
            drawer.DrawLine(2.465, 2.248, 2.443, 2.228);
            drawer.DrawLine(2.521, 2.205, 2.513, 2.197);
            drawer.DrawLine(2.465, 2.248, 2.473, 2.256);
            drawer.DrawLine(2.473, 2.256, 2.264, 2.340);
            drawer.DrawLine(2.264, 2.340, 2.049, 2.274);
            drawer.DrawLine(2.049, 2.274, 1.922, 2.088);
            drawer.DrawLine(1.922, 2.088, 1.939, 1.863);
            drawer.DrawLine(1.939, 1.863, 2.092, 1.699);
            drawer.DrawLine(2.092, 1.699, 2.315, 1.666);
            drawer.DrawLine(2.315, 1.666, 2.509, 1.780);
            drawer.DrawLine(2.509, 1.780, 2.590, 1.990);
            drawer.DrawLine(2.590, 1.990, 2.521, 2.205);
            // Same layout around (0.75, 2.0), but the notch sits at the top, between (0.756,
            // 2.340) and (0.686, 2.334), and its inner ends (0.761, 2.281) and (0.690, 2.281) stay
            // open.
            drawer.DrawLine(0.761, 2.281, 0.757, 2.328);
            drawer.DrawLine(0.687, 2.322, 0.690, 2.281);
            drawer.DrawLine(0.756, 2.340, 0.757, 2.328);
            drawer.DrawLine(0.687, 2.322, 0.686, 2.334);
            drawer.DrawLine(0.686, 2.334, 0.491, 2.220);
            drawer.DrawLine(0.491, 2.220, 0.410, 2.010);
            drawer.DrawLine(0.410, 2.010, 0.478, 1.796);
            drawer.DrawLine(0.478, 1.796, 0.665, 1.671);
            drawer.DrawLine(0.665, 1.671, 0.890, 1.690);
            drawer.DrawLine(0.890, 1.690, 1.053, 1.845);
            drawer.DrawLine(1.053, 1.845, 1.083, 2.068);
            drawer.DrawLine(1.083, 2.068, 0.967, 2.261);
            drawer.DrawLine(0.967, 2.261, 0.756, 2.340);
            // Same layout around (-0.75, 2.0). The notch is at the upper right, between (-0.455,
            // 2.170) and (-0.497, 2.227), and ends open at (-0.503, 2.135) and (-0.539, 2.197).
            drawer.DrawLine(-0.503, 2.135, -0.465, 2.163);
            drawer.DrawLine(-0.506, 2.220, -0.539, 2.197);
            drawer.DrawLine(-0.455, 2.170, -0.465, 2.163);
            drawer.DrawLine(-0.506, 2.220, -0.497, 2.227);
            drawer.DrawLine(-0.497, 2.227, -0.694, 2.335);
            drawer.DrawLine(-0.694, 2.335, -0.916, 2.297);
            drawer.DrawLine(-0.916, 2.297, -1.065, 2.128);
            drawer.DrawLine(-1.065, 2.128, -1.076, 1.903);
            drawer.DrawLine(-1.076, 1.903, -0.944, 1.720);
            drawer.DrawLine(-0.944, 1.720, -0.726, 1.661);
            drawer.DrawLine(-0.726, 1.661, -0.520, 1.750);
            drawer.DrawLine(-0.520, 1.750, -0.414, 1.949);
            drawer.DrawLine(-0.414, 1.949, -0.455, 2.170);
            // Same layout around (-2.25, 2.0). Here the notch faces +x, between (-1.910, 1.993)
            // and (-1.916, 2.063), and its open inner ends are (-1.930, 1.991) and (-1.959,
            // 2.059).
            drawer.DrawLine(-1.930, 1.991, -1.922, 1.992);
            drawer.DrawLine(-1.928, 2.062, -1.959, 2.059);
            drawer.DrawLine(-1.910, 1.993, -1.922, 1.992);
            drawer.DrawLine(-1.928, 2.062, -1.916, 2.063);
            drawer.DrawLine(-1.916, 2.063, -2.029, 2.258);
            drawer.DrawLine(-2.029, 2.258, -2.238, 2.340);
            drawer.DrawLine(-2.238, 2.340, -2.453, 2.272);
            drawer.DrawLine(-2.453, 2.272, -2.579, 2.085);
            drawer.DrawLine(-2.579, 2.085, -2.560, 1.861);
            drawer.DrawLine(-2.560, 1.861, -2.405, 1.698);
            drawer.DrawLine(-2.405, 1.698, -2.182, 1.667);
            drawer.DrawLine(-2.182, 1.667, -1.989, 1.782);
            drawer.DrawLine(-1.989, 1.782, -1.910, 1.993);

            // This pattern around (2.25, 2.0) is repeated in the next three blocks, shifted by
            // -1.5 per group, e.g. 2.413, 0.913, -0.587, -2.087.
            drawer.DrawLine(2.413, 1.719, 2.250, 1.718);
            // Two outlines share the centre (2.25, 2.0). The outer one is a hexagon with corners
            // 0.325 away, e.g. (2.575, 2.0) and (2.413, 1.719), and flat sides at y 1.718 and
            // 2.281. The inner one has twelve corners 0.282 away at 30 degree steps, e.g. (2.532,
            // 2.0) and (2.391, 1.756). Since 0.325 × cos 30° ≈ 0.281, every second inner corner
            // lies at the midpoint of a hexagon side, e.g. (2.494, 1.859), and each hexagon side
            // is drawn as two halves meeting at that point.
            drawer.DrawLine(2.494, 1.859, 2.413, 1.719);
            drawer.DrawLine(2.250, 1.718, 2.391, 1.756);
            drawer.DrawLine(2.391, 1.756, 2.494, 1.859);
            drawer.DrawLine(2.088, 1.718, 2.006, 1.859);
            drawer.DrawLine(2.250, 1.718, 2.088, 1.718);
            drawer.DrawLine(2.006, 1.859, 2.110, 1.756);
            drawer.DrawLine(2.110, 1.756, 2.250, 1.718);
            drawer.DrawLine(1.925, 1.999, 2.006, 2.140);
            drawer.DrawLine(2.006, 1.859, 1.925, 1.999);
            drawer.DrawLine(2.006, 2.140, 1.969, 1.999);
            drawer.DrawLine(1.969, 1.999, 2.006, 1.859);
            drawer.DrawLine(2.006, 2.140, 2.087, 2.281);
            drawer.DrawLine(2.250, 2.281, 2.109, 2.243);
            drawer.DrawLine(2.109, 2.243, 2.006, 2.140);
            drawer.DrawLine(2.087, 2.281, 2.250, 2.281);
            drawer.DrawLine(2.250, 2.281, 2.412, 2.282);
            drawer.DrawLine(2.494, 2.141, 2.390, 2.244);
            drawer.DrawLine(2.390, 2.244, 2.250, 2.281);
            drawer.DrawLine(2.412, 2.282, 2.494, 2.141);
            drawer.DrawLine(2.494, 2.141, 2.575, 2.000);
            drawer.DrawLine(2.494, 1.859, 2.532, 2.000);
            drawer.DrawLine(2.532, 2.000, 2.494, 2.141);
            drawer.DrawLine(2.575, 2.000, 2.494, 1.859);

            // Second copy around (0.75, 2.0). Like each copy, it has 24 lines: twelve hexagon
            // halves and twelve sides of the inner ring, in the same order as the first copy.
            drawer.DrawLine(0.913, 1.719, 0.750, 1.718);
            drawer.DrawLine(0.994, 1.859, 0.913, 1.719);
            drawer.DrawLine(0.750, 1.718, 0.891, 1.756);
            drawer.DrawLine(0.891, 1.756, 0.994, 1.859);
            drawer.DrawLine(0.588, 1.718, 0.506, 1.859);
            drawer.DrawLine(0.750, 1.718, 0.588, 1.718);
            drawer.DrawLine(0.506, 1.859, 0.610, 1.756);
            drawer.DrawLine(0.610, 1.756, 0.750, 1.718);
            drawer.DrawLine(0.425, 1.999, 0.506, 2.140);
            drawer.DrawLine(0.506, 1.859, 0.425, 1.999);
            drawer.DrawLine(0.506, 2.140, 0.469, 1.999);
            drawer.DrawLine(0.469, 1.999, 0.506, 1.859);
            drawer.DrawLine(0.506, 2.140, 0.587, 2.281);
            drawer.DrawLine(0.750, 2.281, 0.609, 2.243);
            drawer.DrawLine(0.609, 2.243, 0.506, 2.140);
            drawer.DrawLine(0.587, 2.281, 0.750, 2.281);
            drawer.DrawLine(0.750, 2.281, 0.912, 2.282);
            drawer.DrawLine(0.994, 2.141, 0.890, 2.244);
            drawer.DrawLine(0.890, 2.244, 0.750, 2.281);
            drawer.DrawLine(0.912, 2.282, 0.994, 2.141);
            drawer.DrawLine(0.994, 2.141, 1.075, 2.000);
            drawer.DrawLine(0.994, 1.859, 1.032, 2.000);
            drawer.DrawLine(1.032, 2.000, 0.994, 2.141);
            drawer.DrawLine(1.075, 2.000, 0.994, 1.859);

            drawer.DrawLine(-0.587, 1.719, -0.750, 1.718);
            drawer.DrawLine(-0.506, 1.859, -0.587, 1.719);
            drawer.DrawLine(-0.750, 1.718, -0.609, 1.756);
            drawer.DrawLine(-0.609, 1.756, -0.506, 1.859);
            drawer.DrawLine(-0.912, 1.718, -0.994, 1.859);
            drawer.DrawLine(-0.750, 1.718, -0.912, 1.718);
            drawer.DrawLine(-0.994, 1.859, -0.890, 1.756);
            drawer.DrawLine(-0.890, 1.756, -0.750, 1.718);
            drawer.DrawLine(-1.075, 1.999, -0.994, 2.140);
            drawer.DrawLine(-0.994, 1.859, -1.075, 1.999);
            drawer.DrawLine(-0.994, 2.140, -1.031, 1.999);
            drawer.DrawLine(-1.031, 1.999, -0.994, 1.859);
            drawer.DrawLine(-0.994, 2.140, -0.913, 2.281);
            drawer.DrawLine(-0.750, 2.281, -0.891, 2.243);
            drawer.DrawLine(-0.891, 2.243, -0.994, 2.140);
            drawer.DrawLine(-0.913, 2.281, -0.750, 2.281);
            drawer.DrawLine(-0.750, 2.281, -0.588, 2.282);
            drawer.DrawLine(-0.506, 2.141, -0.610, 2.244);
            drawer.DrawLine(-0.610, 2.244, -0.750, 2.281);
            drawer.DrawLine(-0.588, 2.282, -0.506, 2.141);
            drawer.DrawLine(-0.506, 2.141, -0.425, 2.000);
            drawer.DrawLine(-0.506, 1.859, -0.468, 2.000);
            drawer.DrawLine(-0.468, 2.000, -0.506, 2.141);
            drawer.DrawLine(-0.425, 2.000, -0.506, 1.859);

            drawer.DrawLine(-2.087, 1.719, -2.250, 1.718);
            drawer.DrawLine(-2.006, 1.859, -2.087, 1.719);
            drawer.DrawLine(-2.250, 1.718, -2.109, 1.756);
            drawer.DrawLine(-2.109, 1.756, -2.006, 1.859);
            drawer.DrawLine(-2.412, 1.718, -2.494, 1.859);
            drawer.DrawLine(-2.250, 1.718, -2.412, 1.718);
            drawer.DrawLine(-2.494, 1.859, -2.390, 1.756);
            drawer.DrawLine(-2.390, 1.756, -2.250, 1.718);
            drawer.DrawLine(-2.575, 1.999, -2.494, 2.140);
            drawer.DrawLine(-2.494, 1.859, -2.575, 1.999);
            drawer.DrawLine(-2.494, 2.140, -2.531, 1.999);
            drawer.DrawLine(-2.531, 1.999, -2.494, 1.859);
            drawer.DrawLine(-2.494, 2.140, -2.413, 2.281);
            drawer.DrawLine(-2.250, 2.281, -2.391, 2.243);
            drawer.DrawLine(-2.391, 2.243, -2.494, 2.140);
            drawer.DrawLine(-2.413, 2.281, -2.250, 2.281);
            drawer.DrawLine(-2.250, 2.281, -2.088, 2.282);
            drawer.DrawLine(-2.006, 2.141, -2.110, 2.244);
            drawer.DrawLine(-2.110, 2.244, -2.250, 2.281);
            drawer.DrawLine(-2.088, 2.282, -2.006, 2.141);
            drawer.DrawLine(-2.006, 2.141, -1.925, 2.000);
            drawer.DrawLine(-2.006, 1.859, -1.968, 2.000);
            drawer.DrawLine(-1.968, 2.000, -2.006, 2.141);
            drawer.DrawLine(-1.925, 2.000, -2.006, 1.859);

            // These lines cross the two rectangles drawn below at y = 1.75. Everything from here
            // down mirrors about x = 0, so a change on one side needs the sign-flipped change on
            // the other.
            drawer.DrawLine(-1.500, 1.750, -1.125, 1.750);
            // Both lines span exactly the rectangles' width, 1.125 to 1.5 on each side. Their
            // height of 1.75 lies between the rectangles' bottom at 1.513 and their inner line at
            // 1.768.
            drawer.DrawLine(1.125, 1.750, 1.500, 1.750);

            // The lowest band runs from y 0 to 0.067 across the full width of 6.
            drawer.DrawLine(-3.0, 0.0, -3.0, 0.067);
            drawer.DrawLine(3.0, 0.0, -3.0, 0.0);
            drawer.DrawLine(3.0, 0.0, 3.0, 0.067);

            // This rectangle spans x 1.125 to 1.5 and y 1.513 to 1.783, so it rests on the
            // full-width line at 1.513. An inner line sits 0.015 below its top.
            drawer.DrawLine(1.125,1.513,1.125,1.783);
            drawer.DrawLine(1.500,1.783,1.500,1.513);
            drawer.DrawLine(1.125,1.783,1.500,1.783);
            drawer.DrawLine(1.500,1.768,1.125,1.768);

            // Mirror of the rectangle above: x 1.125 and 1.5 become -1.125 and -1.5, with the same
            // y values 1.513, 1.768 and 1.783.
            drawer.DrawLine(-1.500,1.513,-1.500,1.783);
            drawer.DrawLine(-1.125,1.783,-1.125,1.513);
            drawer.DrawLine(-1.500,1.783,-1.125,1.783);
            drawer.DrawLine(-1.125,1.768,-1.500,1.768);

            // This six-sided outline is centred near (2.25, 0.834) and spans y 0.645 to 1.023. The
            // next block is its mirror at x = -2.25.
            drawer.DrawLine(2.469, 0.83, 2.358, 1.016);
            drawer.DrawLine(2.358, 1.016, 2.142, 1.016);
            drawer.DrawLine(2.142, 1.016, 2.031, 0.83);
            // The closed outline starts here, with corners at y 0.645, 0.834 and 1.023 and a width
            // of 0.438, from x 2.031 to 2.469. The three lines before it trace only its upper
            // half, 0.007 lower (1.016 against 1.023), and end at y 0.83 instead of 0.834. They
            // therefore run just inside the outline without meeting it.
            drawer.DrawLine(2.469, 0.834, 2.359, 1.023);
            drawer.DrawLine(2.359, 1.023, 2.141, 1.023);
            drawer.DrawLine(2.141, 1.023, 2.031, 0.834);
            drawer.DrawLine(2.031, 0.834, 2.141, 0.645);
            drawer.DrawLine(2.141, 0.645, 2.359, 0.645);
            drawer.DrawLine(2.359, 0.645, 2.469, 0.834);

            drawer.DrawLine(-2.031, 0.83, -2.142, 1.016);
            drawer.DrawLine(-2.142, 1.016, -2.358, 1.016);
            drawer.DrawLine(-2.358, 1.016, -2.469, 0.83);
            drawer.DrawLine(-2.031, 0.834, -2.141, 1.023);
            drawer.DrawLine(-2.141, 1.023, -2.359, 1.023);
            drawer.DrawLine(-2.359, 1.023, -2.469, 0.834);
            drawer.DrawLine(-2.469, 0.834, -2.359, 0.645);
            drawer.DrawLine(-2.359, 0.645, -2.141, 0.645);
            drawer.DrawLine(-2.141, 0.645, -2.031, 0.834);

            // The lowest band's top line at 0.067 is drawn here, away from its sides drawn
            // earlier. The two short pieces continue the side edges from 0.067 up to 0.138.
            drawer.DrawLine(3.0, 0.067, 3.0, 0.138);
            drawer.DrawLine(-3.0, 0.138, -3.0, 0.067);
            drawer.DrawLine(-3.0, 0.067, 3.0, 0.067);

            // The top edge at y 2.337 is split to leave a short gap above each of the four groups,
            // e.g. 2.208 to 2.292 over x = 2.25.
            drawer.DrawLine(3.0, 2.337, 3.0, 1.513);
            drawer.DrawLine(-3.0, 1.513, -3.0, 2.337);
            drawer.DrawLine(-3.0, 2.337, -2.292, 2.337);
            drawer.DrawLine(-2.208, 2.337, -0.792, 2.337);
            drawer.DrawLine(-0.708, 2.337, 0.756, 2.337);
            drawer.DrawLine(0.792, 2.337, 2.208, 2.337);
            drawer.DrawLine(2.292, 2.337, 3.0, 2.337);

            // The side edges are drawn in pieces that meet at y 0.067, 0.138, 0.266, 1.402 and
            // 1.513. Only y 0, 0.067, 1.513 and 2.337 have lines across the full width.
            drawer.DrawLine(3.0, 1.402, 3.0, 1.513);
            drawer.DrawLine(-3.0, 1.402, -3.0, 1.513);
            // This full-width line at 1.513 is also the bottom of both rectangles and the start of
            // the upper side pieces. The lowest points of the groups, about 1.66, sit above it.
            drawer.DrawLine(-3.0, 1.513, 3.0, 1.513);
            // Together with the pieces drawn earlier, each side runs without a break from y 0 to
            // 2.337 in six pieces: 0 to 0.067, 0.067 to 0.138, 0.138 to 0.266, 0.266 to 1.402,
            // 1.402 to 1.513 and 1.513 to 2.337. Moving one of these heights means moving the
            // matching end on both sides.
            drawer.DrawLine(3.0, 0.266, 3.0, 1.402);
            drawer.DrawLine(-3.0, 1.402, -3.0, 0.266);
            drawer.DrawLine(3.0, 0.138, 3.0, 0.266);
            drawer.DrawLine(-3.0, 0.138, -3.0, 0.266);
        }
    }
}
