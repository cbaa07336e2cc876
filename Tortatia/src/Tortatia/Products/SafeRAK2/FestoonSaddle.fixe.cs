/*
 * Adds one fixed part line to a quote and draws a front view made of hundreds of line segments,
 * all at fixed local coordinates handed to an IDrawer. Calculate and DrawFront share no state. The
 * only value DrawFront leaves on the object is Vector, an anchor point converted by the drawer's
 * GetAbsolute. Code that reads Vector depends on DrawFront having run on the same instance first,
 * while Calculate can run before, after or without any drawing. Many long edges are split into
 * short pieces that line up end to end only because their shared coordinates match exactly, so
 * moving one end point usually means moving its neighbours too.
 */
using Foundation.Drawing;
namespace Tortatia.Products.SafeRAK2
{
    /// <summary>
    /// Product with one fixed quote line and one fixed drawing; nothing set on it changes either.
    /// </summary>
    public class FestoonSaddleFixe : global::MoDraw.Product
    {
        /// <summary>
        /// Set only as a side effect of DrawFront and holds the anchor of the last front view
        /// drawn. Code that reads it must run after DrawFront.
        /// </summary>
        public Vector2 Vector { get; set; }

        /// <summary>
        /// Adds the saddle to the quote. It reads nothing from the object, Vector included, so it
        /// gives the same result before or after drawing.
        /// </summary>
        public override void Calculate(global::MoDraw.Quote quote)
        {
            // Each call adds quantity 1 of this fixed part number.
            quote.AddProduct(1, "D36.815.001");
        }

        /// <summary>
        /// Draws the front view entirely from fixed local coordinates. No argument or property
        /// alters the geometry, so resizing the saddle means editing the literals. Apart from the
        /// lines, the only output is Vector.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            // The anchor is passed through drawer.GetAbsolute as a local point, in the same
            // coordinates as the DrawLine calls below. It sits on the right-hand edge drawn at x
            // 3.873: x 3.8735 is within half a thousandth of that edge. It is level with the
            // edge's midpoint: (-1.954 + -3.404) / 2 = -2.679. If that edge is moved or resized,
            // this point has to move with it. Vector is written here and nowhere else in this
            // class, so it keeps its default value until the first DrawFront and is replaced on
            // every later call.
            Vector = drawer.GetAbsolute(3.8735, -2.6787);
            // Body outline, symmetric about x 0. The sides are at x ±2 from y -0.429 down to
            // -4.347, and the top edge is at -0.179 between x ±1.75, so the body is 4 wide.
            drawer.DrawLine(-1.75, -4.347, -2, -4.347);
            // The bottom edge at y -4.347 is drawn in three pieces: -2 to -1.75 just above, 1.75
            // to 2 here, and -1.75 to 1.75 at the end of this group. They meet at x ±1.75, the
            // same split the strip below uses, so moving one end piece means moving its neighbour
            // with it.
            drawer.DrawLine(2, -4.347, 1.75, -4.347);
            // Each top corner of the body is approximated by two chords of a quarter circle of
            // radius 0.25 about (±1.75, -0.429). The middle point is at 45°, 0.25 × 0.7071 ≈ 0.177
            // from the centre on each axis, which gives (±1.927, -0.252).
            drawer.DrawLine(-1.75, -0.179, -1.927, -0.252);
            // Second chord of the left corner. It ends at (-2, -0.429), which lies on the circle
            // exactly 0.25 left of the centre, and the left side line starts from that point.
            drawer.DrawLine(-1.927, -0.252, -2, -0.429);
            // Right corner, mirrored. It runs from the side at (2, -0.429) through (1.927, -0.252)
            // to the top edge at (1.75, -0.179), which lies 0.25 above the centre.
            drawer.DrawLine(2, -0.429, 1.927, -0.252);
            drawer.DrawLine(1.927, -0.252, 1.75, -0.179);
            // Right side of the body, 3.918 tall (-0.429 minus -4.347). It stops where the corner
            // chord begins. A separate piece drawn with the plate carries the same x 2 line on up
            // to -0.21.
            drawer.DrawLine(2, -4.347, 2, -0.429);
            // The top edge sits at y -0.179, the same height as the plate undersides, so it reads
            // as one line with them. It spans 3.5, from x -1.75 to 1.75. Further pieces at this y
            // carry it outward to x ±1.969.
            drawer.DrawLine(1.75, -0.179, -1.75, -0.179);
            // Left side, the mirror of the right one at x 2. Like that one, it is continued above
            // -0.429 by a separate piece drawn with the left plate.
            drawer.DrawLine(-2, -0.429, -2, -4.347);
            // Middle piece of the bottom edge. It joins the two end pieces at x ±1.75 and closes
            // the body outline.
            drawer.DrawLine(-1.75, -4.347, 1.75, -4.347);
            // Strip 0.071 tall (-4.347 to -4.418) across the full body width, split at x ±1.75
            // like the lines above it.
            drawer.DrawLine(2, -4.418, 2, -4.347);
            drawer.DrawLine(1.75, -4.347, 2, -4.347);
            drawer.DrawLine(1.75, -4.418, 2, -4.418);
            drawer.DrawLine(1.75, -4.347, -1.75, -4.347);
            // Middle of the strip's bottom edge at -4.418, 3.5 long. The base below uses this same
            // y as its top.
            drawer.DrawLine(1.75, -4.418, -1.75, -4.418);
            drawer.DrawLine(-2, -4.347, -1.75, -4.347);
            drawer.DrawLine(-2, -4.418, -2, -4.347);
            drawer.DrawLine(-2, -4.418, -1.75, -4.418);
            drawer.DrawLine(-2, -4.418, -1.75, -4.418);
            drawer.DrawLine(1.75, -4.418, 2, -4.418);
            // Base from -4.418 down to -4.622, closed by 45° chamfers of 0.063 on each axis. They
            // meet the bottom edge at y -4.685 between x ±1.937, the lowest point of the drawing.
            drawer.DrawLine(-2, -4.418, -2, -4.622);
            drawer.DrawLine(2, -4.622, 2, -4.418);
            drawer.DrawLine(-1.75, -4.418, 1.75, -4.418);
            // Bottom of the base. It is 3.874 long: the 4 body width less the 0.063 that each
            // chamfer takes off an end.
            drawer.DrawLine(-1.937, -4.685, 1.937, -4.685);
            // Left chamfer from (-2, -4.622) to (-1.937, -4.685). It is 0.063 on each axis, so it
            // meets both the side and the bottom at 45°.
            drawer.DrawLine(-2, -4.622, -1.937, -4.685);
            drawer.DrawLine(1.937, -4.685, 2, -4.622);
            // Right top plate, from x 1 to 3.5, with its top face at y 0.031, its underside at
            // -0.179 and 0.031 by 0.031 corners. The plates stop at x ±1, leaving the span between
            // them open above the body. The left plate below is this geometry with x negated;
            // change both together to keep the view symmetric.
            drawer.DrawLine(3.013, -0.179, 2.991, -0.188);
            // Inner top corner of the right plate: a 0.031 chamfer from the top face down to (1,
            // 0), where the inner end face begins.
            drawer.DrawLine(1.031, 0.031, 1, 0);
            // Top face of the plate, 2.438 long (3.469 − 1.031). Adding the two 0.031 corners
            // gives the 2.5 plate length from x 1 to 3.5.
            drawer.DrawLine(3.469, 0.031, 1.031, 0.031);
            drawer.DrawLine(3.5, 0, 3.469, 0.031);
            // Underside of the arm at y -0.969, 0.179 long from x 2.031 to 2.21. Its right end is
            // where the arm's slanted edge starts.
            drawer.DrawLine(2.031, -0.969, 2.21, -0.969);
            drawer.DrawLine(2, -0.21, 1.969, -0.179);
            // Inner bottom corner, from (1, -0.147) to (1.031, -0.179). It drops 0.032 over 0.031
            // across, so it is a thousandth away from 45°.
            drawer.DrawLine(1, -0.147, 1.031, -0.179);
            // Underside piece from x 1.75 to 1.969. It carries the body's top edge, which ends at
            // 1.75, out to the chamfer at the top of the body side.
            drawer.DrawLine(1.75, -0.179, 1.969, -0.179);
            // Outer underside piece, 0.456 long. Between x 1.969 and 3.013 the underside at -0.179
            // is not drawn; the arm and the body side close the outline there instead.
            drawer.DrawLine(3.013, -0.179, 3.469, -0.179);
            // Short line from the arm's foot at (2.21, -0.969) up and to the left to (2.197,
            // -0.937): 0.013 across and 0.032 up. Its upper end is level with the top of the
            // chamfer on the body side at x 2.
            drawer.DrawLine(2.21, -0.969, 2.197, -0.937);
            // Arm from the body side up to the plate underside at 45°: from (2.21, -0.969) to
            // (2.991, -0.188) is 0.781 on both axes.
            drawer.DrawLine(2.21, -0.969, 2.991, -0.188);
            // Chamfer from the body side at (2, -0.937) to the arm's underside at (2.031, -0.969),
            // 0.031 across and 0.032 down.
            drawer.DrawLine(2, -0.937, 2.031, -0.969);
            // The body side at x 2 continues up to -0.21 and meets the plate underside through a
            // 0.031 chamfer to (1.969, -0.179).
            drawer.DrawLine(2, -0.21, 2, -0.429);
            // Outer bottom corner, shaped like the inner one: 0.031 across and 0.032 up to the
            // outer end face.
            drawer.DrawLine(3.469, -0.179, 3.5, -0.147);
            // Inner end face at x 1, 0.147 tall. The plate is 0.21 tall in all, from 0.031 down to
            // -0.179; the corners take 0.031 of that at the top and 0.032 at the bottom.
            drawer.DrawLine(1, 0, 1, -0.147);
            // Outer end face at x 3.5. This plate and its mirror set the top of the whole drawing
            // at y 0.031.
            drawer.DrawLine(3.5, -0.147, 3.5, 0);
            // Mirror of the right plate and arm with x negated.
            drawer.DrawLine(-2.991, -0.188, -3.013, -0.179);
            drawer.DrawLine(-1, 0, -1.031, 0.031);
            drawer.DrawLine(-1.031, 0.031, -3.469, 0.031);
            drawer.DrawLine(-3.469, 0.031, -3.5, 0);
            // Underside of the left arm at -0.969, from x -2.21 to -2.031, the mirror of the right
            // one.
            drawer.DrawLine(-2.21, -0.969, -2.031, -0.969);
            drawer.DrawLine(-1.969, -0.179, -2, -0.21);
            drawer.DrawLine(-1.031, -0.179, -1, -0.147);
            // Left counterpart of the piece that carries the body's top edge out to the side
            // chamfer, here from -1.969 to -1.75.
            drawer.DrawLine(-1.969, -0.179, -1.75, -0.179);
            drawer.DrawLine(-2.031, -0.969, -2, -0.937);
            // Extends the body's left side from -0.429 up to -0.21, as the matching piece does at
            // x 2.
            drawer.DrawLine(-2, -0.429, -2, -0.21);
            drawer.DrawLine(-2.21, -0.969, -2.197, -0.937);
            // Left arm's slanted edge from (-2.991, -0.188) down to (-2.21, -0.969). It is 0.781
            // on both axes, the same 45° as the right arm.
            drawer.DrawLine(-2.991, -0.188, -2.21, -0.969);
            drawer.DrawLine(-3.469, -0.179, -3.013, -0.179);
            drawer.DrawLine(-3.5, -0.147, -3.469, -0.179);
            drawer.DrawLine(-1, -0.147, -1, 0);
            // Outer end face of the left plate at x -3.5, the same 0.147 tall as the right one.
            drawer.DrawLine(-3.5, 0, -3.5, -0.147);
            // Right-hand detail between x 2.18 and 3.873, y about -1.804 to -3.56. The left side
            // is drawn differently and reaches x -3.999, so the view is mirror-symmetric only in
            // the plates, the body and the details under the plates. Its overall extent, -3.999 to
            // 3.873, is not centred on x 0.
            drawer.DrawLine(2.523, -3.356, 2.523, -2.002);
            // Bottom of the box. Its y of -3.356 and the top's -2.002 average -2.679, level with
            // the Vector anchor. Most of this detail's outer outline is centred on that y the same
            // way: the cells (-1.813 and -3.545) and the outer edge (-1.954 and -3.404) both
            // average -2.679.
            drawer.DrawLine(2.898, -3.356, 2.523, -3.356);
            drawer.DrawLine(2.898, -2.002, 2.523, -2.002);
            // The cells between x 2.18 and 2.398 are split at y -1.813, -2.246, -3.112 and -3.545.
            // The outer cells are each 0.433 tall and the middle one is 0.866, twice that (-2.246
            // to -3.112).
            drawer.DrawLine(2.398, -2.246, 2.398, -1.813);
            drawer.DrawLine(2.398, -3.112, 2.398, -2.246);
            drawer.DrawLine(2.398, -3.545, 2.398, -3.112);
            // The line at x 2.18 is split into pieces. The ends of the three cells are drawn here,
            // and the stretches -1.922 to -2.136, -2.465 to -2.893 and -3.221 to -3.435 are drawn
            // only further down. Deleting either group leaves gaps in what shows as one line.
            drawer.DrawLine(2.18, -1.813, 2.18, -1.922);
            drawer.DrawLine(2.18, -2.136, 2.18, -2.246);
            drawer.DrawLine(2.18, -3.112, 2.18, -3.221);
            drawer.DrawLine(2.18, -3.435, 2.18, -3.545);
            drawer.DrawLine(2.18, -2.246, 2.18, -2.465);
            drawer.DrawLine(2.18, -2.893, 2.18, -3.112);
            // Bottom of the lowest cell, 0.218 wide from x 2.398 to 2.18. Together with the
            // horizontals at -3.112, -2.246 and -1.813 that follow, it closes the three cells.
            drawer.DrawLine(2.398, -3.545, 2.18, -3.545);
            drawer.DrawLine(2.398, -3.112, 2.18, -3.112);
            drawer.DrawLine(2.398, -2.246, 2.18, -2.246);
            drawer.DrawLine(2.18, -1.813, 2.398, -1.813);
            // Chamfered step between the cell column at x 2.398 and the box side at x 2.523. The
            // lower step rises 0.063 over 0.062 from (2.398, -3.382) to (2.46, -3.319), runs 0.032
            // across, then rises to (2.523, -3.35). The upper step, from (2.398, -1.976), is its
            // mirror about y -2.6785.
            drawer.DrawLine(2.46, -3.319, 2.398, -3.382);
            drawer.DrawLine(2.398, -1.976, 2.46, -2.038);
            drawer.DrawLine(2.46, -2.038, 2.492, -2.038);
            drawer.DrawLine(2.46, -3.319, 2.492, -3.319);
            drawer.DrawLine(2.492, -2.038, 2.523, -2.007);
            drawer.DrawLine(2.523, -3.35, 2.492, -3.319);
            // Right side of the box, 1.513 tall from -1.922 to -3.435. It is taller than the left
            // side at x 2.523, and both of its ends turn outward through chamfers to x 2.93.
            drawer.DrawLine(2.898, -3.435, 2.898, -1.922);
            // Chamfer 0.032 across and 0.031 down to (2.93, -3.466), where the bottom line of the
            // outer part starts.
            drawer.DrawLine(2.898, -3.435, 2.93, -3.466);
            drawer.DrawLine(2.93, -1.891, 2.898, -1.922);
            // Horizontal at -2.343 from x 2.961 to 3.723, 0.762 long. It is not centred on -2.679
            // like the outer outline: with its lower counterpart at -3.464 it averages -2.9035.
            drawer.DrawLine(3.723, -2.343, 2.961, -2.343);
            drawer.DrawLine(3.723, -3.464, 2.961, -3.464);
            // Top of the outer part at y -1.891, from x 2.93 to 3.811, where the chamfer down to
            // the edge at x 3.873 starts.
            drawer.DrawLine(2.93, -1.891, 3.811, -1.891);
            // The bottom at -3.466 is drawn only at its two ends, 2.93 to 2.961 here and 3.723 to
            // 3.811 next. Between them the outline drops to y -3.56 through the slanted lines
            // drawn below.
            drawer.DrawLine(2.93, -3.466, 2.961, -3.466);
            drawer.DrawLine(3.723, -3.466, 3.811, -3.466);
            // Horizontal at -2.205, 0.59 long from x 3.024 to 3.614. It lies in x between the two
            // small closed outlines at x 2.961 to 3.055 and 3.561 to 3.723.
            drawer.DrawLine(3.024, -2.205, 3.614, -2.205);
            // Lowest line of the right-hand detail, 0.506 long at -3.56. Its ends at x 3.055 and
            // 3.561 are reached both directly from the -3.466 corners and through the points at x
            // 2.992 and 3.67.
            drawer.DrawLine(3.055, -3.56, 3.561, -3.56);
            // Short verticals 0.113 tall, from -2.343 to -2.23, at x 2.961 and 3.723. Each closes
            // a small five-sided outline. The right one runs (3.723, -2.343), (3.67, -2.327),
            // (3.561, -2.238), (3.67, -2.214), (3.723, -2.23) and back down this line.
            drawer.DrawLine(2.961, -2.343, 2.961, -2.23);
            drawer.DrawLine(3.723, -2.343, 3.723, -2.23);
            // Pieces 0.002 long that join the ends of the -3.466 line to the -3.464 line, so the
            // slanted lines starting at either height begin from a connected outline.
            drawer.DrawLine(3.723, -3.466, 3.723, -3.464);
            drawer.DrawLine(2.961, -3.466, 2.961, -3.464);
            drawer.DrawLine(3.67, -3.495, 3.723, -3.464);
            drawer.DrawLine(3.67, -3.495, 3.561, -3.56);
            drawer.DrawLine(3.723, -2.343, 3.67, -2.327);
            drawer.DrawLine(3.67, -2.214, 3.723, -2.23);
            drawer.DrawLine(3.67, -2.214, 3.561, -2.238);
            drawer.DrawLine(3.561, -2.238, 3.67, -2.327);
            drawer.DrawLine(2.961, -3.464, 2.992, -3.495);
            drawer.DrawLine(3.055, -3.56, 2.992, -3.495);
            // Left five-sided outline: (2.961, -2.23), (2.992, -2.214), (3.055, -2.238), (2.992,
            // -2.327), (2.961, -2.343). Its x values are not the mirror of the right outline about
            // x 3.342, the middle of 2.961 and 3.723: that mirror would put 3.67 at 3.014, not
            // 2.992. Edit the two outlines separately.
            drawer.DrawLine(2.961, -2.23, 2.992, -2.214);
            drawer.DrawLine(2.992, -2.327, 2.961, -2.343);
            drawer.DrawLine(2.992, -2.327, 3.055, -2.238);
            drawer.DrawLine(3.055, -2.238, 2.992, -2.214);
            // Direct line from the corner at (3.723, -3.466) to (3.561, -3.56). It is drawn beside
            // the two-piece path through (3.67, -3.495), which starts 0.002 higher; the next line
            // does the same on the left.
            drawer.DrawLine(3.723, -3.466, 3.561, -3.56);
            drawer.DrawLine(2.961, -3.466, 3.055, -3.56);
            // Outer edge of the right-hand detail, at x 3.873 from -1.954 to -3.404. It is
            // chamfered 0.062 across and 0.063 down into the lines at x 3.811. The point stored in
            // Vector lies on this edge.
            drawer.DrawLine(3.873, -1.954, 3.873, -3.404);
            drawer.DrawLine(3.873, -1.954, 3.811, -1.891);
            drawer.DrawLine(3.811, -3.466, 3.873, -3.404);
            // Narrow strip 0.125 wide (x -2.027 to -2.152) from -1.929 to -3.429, with 0.005
            // corners. The right-hand strip drawn later spans -1.804 to -3.554, which is 0.25
            // longer, so it cannot be produced by negating x of this one.
            drawer.DrawLine(-2.027, -1.934, -2.027, -3.424);
            drawer.DrawLine(-2.152, -3.424, -2.152, -1.934);
            drawer.DrawLine(-2.027, -1.934, -2.032, -1.929);
            // The y -3.428999900817871 is within 0.0000001 of -3.429, the y of the strip's bottom
            // cap, so this corner meets that cap.
            drawer.DrawLine(-2.032, -3.428999900817871, -2.027, -3.424);
            drawer.DrawLine(-2.147, -1.929, -2.152, -1.934);
            drawer.DrawLine(-2.152, -3.424, -2.147, -3.428999900817871);
            // The line at x -2.18, from -2.042 to -3.315, is drawn as alternating pieces here and
            // in the block after the left strips. Break points include -2.089, -2.167, -2.6,
            // -2.757, -3.19 and -3.269, which are also the break points of the line at x -2.415.
            // Keep the pieces meeting end to end when one of them changes.
            drawer.DrawLine(-2.18, -3.216, -2.18, -3.243000030517578);
            drawer.DrawLine(-2.18, -2.767, -2.18, -3.181);
            drawer.DrawLine(-2.18, -2.652, -2.18, -2.705);
            drawer.DrawLine(-2.18, -2.177, -2.18, -2.591);
            drawer.DrawLine(-2.18, -2.115, -2.18, -2.141);
            drawer.DrawLine(-2.18, -2.042, -2.18, -2.089);
            drawer.DrawLine(-2.18, -3.269, -2.18, -3.315);
            // Outline 0.14 wide (x -2.02 to -2.16) around the strip, from -2.022 to -3.335. Its
            // 45° ends of 0.02 join the body side at x -2 and the line at x -2.18. The right-hand
            // counterpart spans -1.879 to -3.479.
            drawer.DrawLine(-2.02, -2.022, -2.02, -3.335);
            drawer.DrawLine(-2.16, -2.022, -2.16, -3.335);
            drawer.DrawLine(-2.02, -3.335, -2.027, -3.335);
            drawer.DrawLine(-2.02, -2.022, -2.027, -2.022);
            drawer.DrawLine(-2.152, -3.335, -2.16, -3.335);
            drawer.DrawLine(-2.152, -2.022, -2.16, -2.022);
            drawer.DrawLine(-2.18, -2.042, -2.16, -2.022);
            drawer.DrawLine(-2.18, -3.315, -2.16, -3.335);
            drawer.DrawLine(-2, -3.315, -2.02, -3.335);
            drawer.DrawLine(-2, -2.042, -2.02, -2.022);
            // Bottom cap, 0.115 long from x -2.032 to -2.147 at -3.429, between the 0.005 corners.
            // The top cap at -1.929 follows.
            drawer.DrawLine(-2.032, -3.429, -2.147, -3.429);
            drawer.DrawLine(-2.032, -1.929, -2.147, -1.929);
            // Right strip, from x 2.027 to 2.152: the same 0.125 width as the left one. It runs
            // from -1.809 to -3.549, with 0.005 corners out to -1.804 and -3.554. Those extremes
            // average -2.679, the same centre as the rest of the right-hand detail.
            drawer.DrawLine(2.027, -3.549, 2.027, -1.809);
            drawer.DrawLine(2.152, -1.809, 2.152, -3.549);
            drawer.DrawLine(2.027, -3.549, 2.032, -3.554);
            drawer.DrawLine(2.032, -1.804, 2.027, -1.809);
            drawer.DrawLine(2.147, -3.554, 2.152, -3.549);
            drawer.DrawLine(2.152, -1.809, 2.147, -1.804);
            // These three pieces fill the gaps left in the x 2.18 line above. With them the line
            // runs unbroken from -1.813 to -3.545.
            drawer.DrawLine(2.18, -3.435, 2.18, -3.221);
            drawer.DrawLine(2.18, -2.136, 2.18, -1.922);
            drawer.DrawLine(2.18, -2.893, 2.18, -2.465);
            // Sides of the right outline at x 2.02 and 2.16, 1.6 tall from -1.879 to -3.479,
            // against 1.313 for the left outline.
            drawer.DrawLine(2.02, -3.479, 2.02, -1.879);
            drawer.DrawLine(2.16, -3.479, 2.16, -1.879);
            drawer.DrawLine(2.02, -1.879, 2.027, -1.879);
            drawer.DrawLine(2.02, -3.479, 2.027, -3.479);
            drawer.DrawLine(2.152, -1.879, 2.16, -1.879);
            drawer.DrawLine(2.152, -3.479, 2.16, -3.479);
            // These 0.02 by 0.02 corners join the outline to the x 2.18 line and to the body side
            // at x 2. Both meet those lines partway along, at -1.899 and -3.459, not at their
            // ends.
            drawer.DrawLine(2.18, -3.459, 2.16, -3.479);
            drawer.DrawLine(2.18, -1.899, 2.16, -1.879);
            drawer.DrawLine(2, -1.899, 2.02, -1.879);
            drawer.DrawLine(2, -3.459, 2.02, -3.479);
            // Caps of the right strip at -1.804 and -3.554, 0.115 long between the 0.005 corners,
            // matching the left strip's caps.
            drawer.DrawLine(2.032, -1.804, 2.147, -1.804);
            drawer.DrawLine(2.032, -3.554, 2.147, -3.554);
            // Block between x -2.18 and -2.415 from -2.079 to -3.279, with 0.01 corners.
            drawer.DrawLine(-2.405, -2.079, -2.415, -2.089);
            drawer.DrawLine(-2.415, -3.269, -2.405, -3.279);
            drawer.DrawLine(-2.18, -2.089, -2.19, -2.079);
            drawer.DrawLine(-2.19, -2.079, -2.405, -2.079);
            drawer.DrawLine(-2.19, -3.279, -2.18, -3.269);
            drawer.DrawLine(-2.405, -3.279, -2.19, -3.279);
            // Together with the pieces drawn earlier, these cover the x -2.18 line from -2.042 to
            // -3.315 with no gaps. Going down from -2.089: -2.089 to -2.115 here, -2.115 to -2.141
            // earlier, -2.141 to -2.177 here in two pieces, -2.177 to -2.591 earlier, then -2.591
            // to -2.652 here.
            drawer.DrawLine(-2.18, -3.269, -2.18, -3.243000030517578);
            drawer.DrawLine(-2.18, -3.216, -2.18, -3.19);
            drawer.DrawLine(-2.18, -3.19, -2.18, -3.181);
            drawer.DrawLine(-2.18, -2.767, -2.18, -2.757);
            drawer.DrawLine(-2.18, -2.757, -2.18, -2.705);
            drawer.DrawLine(-2.18, -2.652, -2.18, -2.6);
            drawer.DrawLine(-2.18, -2.6, -2.18, -2.591);
            drawer.DrawLine(-2.18, -2.177, -2.18, -2.167);
            // Pieces of the line at x -2.415: -2.089 to -2.167, -2.167 to -2.6, -2.6 to -2.757,
            // -2.757 to -3.19 and -3.19 to -3.269. They cover the block's side without gaps and
            // break at the same y values as the x -2.18 line.
            drawer.DrawLine(-2.415, -2.6, -2.415, -2.757);
            drawer.DrawLine(-2.415, -2.757, -2.415, -3.19);
            drawer.DrawLine(-2.415, -2.167, -2.415, -2.6);
            drawer.DrawLine(-2.18, -2.167, -2.18, -2.141);
            drawer.DrawLine(-2.18, -2.115, -2.18, -2.089);
            drawer.DrawLine(-2.415, -3.19, -2.415, -3.269);
            drawer.DrawLine(-2.415, -2.089, -2.415, -2.167);
            // Horizontals at y -3.241 and -2.116 tie the block at x -2.415 to the vertical at x
            // -2.945.
            drawer.DrawLine(-2.415, -3.241, -2.945, -3.241);
            drawer.DrawLine(-2.415, -2.116, -2.945, -2.116);
            // Pieces of the x -2.945 line. With those in the next block they run from -2.007 to
            // -3.35 with no gaps, broken at -2.014, -2.061, -2.119, -2.134, -2.447, -2.558,
            // -2.563, -2.96, -2.969, -3.069, -3.304 and -3.321. At most of these breaks a 0.005
            // corner meets the line.
            drawer.DrawLine(-2.945, -2.558, -2.945, -2.447);
            drawer.DrawLine(-2.945, -3.069, -2.945, -2.969);
            drawer.DrawLine(-2.945, -3.35, -2.945, -3.321);
            drawer.DrawLine(-2.945, -2.119, -2.945, -2.061);
            // Left-hand outer detail. Horizontals from x -2.95 to -3.717 at y -2.002, -2.056,
            // -2.442, -3.074 and -3.355 bound the bands of rows drawn further down.
            drawer.DrawLine(-3.717, -3.074, -2.95, -3.074);
            drawer.DrawLine(-3.717, -3.355, -2.95, -3.355);
            drawer.DrawLine(-3.717, -2.002, -2.95, -2.002);
            // Slanted lines from about x -3.72 out to -3.996 widen the detail to its outer edge at
            // x -3.999, the leftmost point of the drawing.
            drawer.DrawLine(-3.993, -2.163, -3.72, -2.003);
            drawer.DrawLine(-3.719, -2.057, -3.996, -2.202);
            // Pieces 0.001 to 0.003 long like this one carry a horizontal's end at x -3.717 over
            // to where the slanted line starts, at x -3.718 to -3.72.
            drawer.DrawLine(-3.72, -3.355, -3.717, -3.355);
            drawer.DrawLine(-3.996, -3.193, -3.72, -3.355);
            drawer.DrawLine(-3.718, -3.073, -3.717, -3.074);
            drawer.DrawLine(-3.995, -2.989, -3.718, -3.073);
            drawer.DrawLine(-3.717, -2.442, -3.718, -2.442);
            drawer.DrawLine(-2.95, -2.442, -3.717, -2.442);
            drawer.DrawLine(-3.718, -2.442, -3.994, -2.486);
            drawer.DrawLine(-3.717, -2.056, -3.719, -2.057);
            drawer.DrawLine(-2.95, -2.056, -3.717, -2.056);
            drawer.DrawLine(-3.717, -2.002, -3.72, -2.003);
            drawer.DrawLine(-2.945, -2.563, -2.945, -2.558);
            drawer.DrawLine(-2.945, -2.563, -2.945, -2.96);
            drawer.DrawLine(-2.945, -2.969, -2.945, -2.96);
            drawer.DrawLine(-2.945, -3.069, -2.945, -3.304);
            drawer.DrawLine(-2.945, -3.321, -2.945, -3.304);
            drawer.DrawLine(-2.945, -2.014, -2.945, -2.007);
            drawer.DrawLine(-2.945, -2.014, -2.945, -2.061);
            drawer.DrawLine(-2.945, -2.134, -2.945, -2.119);
            drawer.DrawLine(-2.945, -2.134, -2.945, -2.447);
            drawer.DrawLine(-2.945, -2.134, -2.95, -2.132);
            drawer.DrawLine(-2.945, -2.563, -2.95, -2.566);
            drawer.DrawLine(-2.95, -2.958, -2.945, -2.96);
            drawer.DrawLine(-2.95, -3.307, -2.945, -3.304);
            // The edge at x -3.999 is drawn in pieces, each ending where a slanted line or a band
            // boundary meets the edge.
            drawer.DrawLine(-3.999, -2.206, -3.999, -2.264);
            drawer.DrawLine(-3.999, -2.206, -3.999, -2.168);
            drawer.DrawLine(-3.999, -3.189, -3.999, -3.188);
            drawer.DrawLine(-3.999, -3.159, -3.999, -3.188);
            drawer.DrawLine(-3.999, -3.154, -3.999, -3.159);
            // With the other pieces in this group, the edge runs unbroken from -2.168 to -3.189,
            // 1.021 in all. This piece, -2.985 to -3.154 (0.169), is the third longest, after
            // -2.603 to -2.883 (0.28) and -2.268 to -2.491 (0.223).
            drawer.DrawLine(-3.999, -3.154, -3.999, -2.985);
            drawer.DrawLine(-3.999, -2.885, -3.999, -2.985);
            drawer.DrawLine(-3.999, -2.883, -3.999, -2.885);
            drawer.DrawLine(-3.999, -2.883, -3.999, -2.603);
            drawer.DrawLine(-3.999, -2.602, -3.999, -2.603);
            drawer.DrawLine(-3.999, -2.491, -3.999, -2.602);
            drawer.DrawLine(-3.999, -2.491, -3.999, -2.268);
            drawer.DrawLine(-3.999, -2.264, -3.999, -2.268);
            drawer.DrawLine(-3.994, -3.157, -3.994, -3.157);
            // Links 0.005 across from the points at x -3.994, where the band boundaries end, onto
            // the edge at x -3.999.
            drawer.DrawLine(-3.994, -3.157, -3.999, -3.154);
            drawer.DrawLine(-3.994, -2.88, -3.994, -2.88);
            drawer.DrawLine(-3.994, -2.88, -3.999, -2.883);
            drawer.DrawLine(-3.999, -2.268, -3.994, -2.267);
            drawer.DrawLine(-3.994, -2.267, -3.994, -2.267);
            drawer.DrawLine(-3.999, -2.603, -3.994, -2.607);
            drawer.DrawLine(-3.994, -2.607, -3.994, -2.607);
            // Corners 0.005 by 0.005 that join the x -2.945 line to the horizontals at x -2.95.
            // Here the line's break at -2.447 meets the -2.442 boundary.
            drawer.DrawLine(-2.945, -2.447, -2.95, -2.442);
            drawer.DrawLine(-2.95, -3.074, -2.945, -3.069);
            drawer.DrawLine(-2.95, -3.355, -2.945, -3.35);
            drawer.DrawLine(-2.945, -2.014, -2.95, -2.009);
            drawer.DrawLine(-2.945, -2.061, -2.95, -2.056);
            drawer.DrawLine(-2.945, -2.007, -2.95, -2.002);
            // Links 0.003 to 0.005 across from the outer ends of the slanted lines onto the edge.
            drawer.DrawLine(-3.999, -3.188, -3.996, -3.193);
            drawer.DrawLine(-3.999, -2.985, -3.995, -2.989);
            drawer.DrawLine(-3.994, -2.486, -3.999, -2.491);
            drawer.DrawLine(-3.996, -2.202, -3.999, -2.206);
            drawer.DrawLine(-3.994, -2.163, -3.999, -2.168);
            drawer.DrawLine(-3.999, -3.189, -3.994, -3.194);
            // Each band boundary runs from x -2.95 to -3.235 and steps to a slightly different y
            // there (for example -2.132 to -2.141). It then continues to x -3.718 and bends
            // through x -3.727 and -3.768 into the outer edge near x -3.994.
            drawer.DrawLine(-2.95, -2.132, -3.235, -2.132);
            drawer.DrawLine(-3.768, -2.249, -3.994, -2.267);
            // Bend of the first boundary: from (-3.718, -2.141) to (-3.727, -2.16), a 0.001 piece
            // to x -3.728, then to (-3.768, -2.249), and finally 0.226 across to (-3.994, -2.267)
            // at the edge.
            drawer.DrawLine(-3.728, -2.16, -3.768, -2.249);
            drawer.DrawLine(-3.727, -2.16, -3.728, -2.16);
            drawer.DrawLine(-3.718, -2.141, -3.727, -2.16);
            drawer.DrawLine(-3.235, -2.141, -3.718, -2.141);
            // Third boundary, drawn from x -2.95 outward. Its bend through x -3.727 and -3.768
            // climbs to (-3.994, -2.88), so it meets the edge 0.078 above its own start at -2.958.
            drawer.DrawLine(-3.235, -2.958, -2.95, -2.958);
            drawer.DrawLine(-3.718, -2.953, -3.235, -2.953);
            drawer.DrawLine(-3.727, -2.942, -3.718, -2.953);
            drawer.DrawLine(-3.728, -2.942, -3.727, -2.942);
            drawer.DrawLine(-3.768, -2.891, -3.728, -2.942);
            drawer.DrawLine(-3.994, -2.88, -3.768, -2.891);
            drawer.DrawLine(-2.95, -2.566, -3.235, -2.566);
            drawer.DrawLine(-3.768, -2.601, -3.994, -2.607);
            drawer.DrawLine(-3.728, -2.575, -3.768, -2.601);
            drawer.DrawLine(-3.727, -2.575, -3.728, -2.575);
            drawer.DrawLine(-3.718, -2.569, -3.727, -2.575);
            drawer.DrawLine(-3.235, -2.569, -3.718, -2.569);
            // Fourth boundary. Its outer end at (-3.994, -3.157) is 0.15 above its start at
            // -3.307.
            drawer.DrawLine(-3.235, -3.307, -2.95, -3.307);
            drawer.DrawLine(-3.718, -3.297, -3.235, -3.297);
            drawer.DrawLine(-3.727, -3.276, -3.718, -3.297);
            drawer.DrawLine(-3.728, -3.276, -3.727, -3.276);
            drawer.DrawLine(-3.768, -3.177, -3.728, -3.276);
            drawer.DrawLine(-3.994, -3.157, -3.768, -3.177);
            // The edge at x -3.235 is drawn as short pieces between neighbouring rows, not as one
            // line per band. The piece ends therefore coincide with row y values: the first runs
            // from -2.132 to -2.152, where a row starts. Moving or adding a row means re-splitting
            // these pieces as well.
            drawer.DrawLine(-3.235, -2.152, -3.235, -2.132);
            drawer.DrawLine(-3.235, -2.168, -3.235, -2.154);
            drawer.DrawLine(-3.235, -2.183, -3.235, -2.169);
            drawer.DrawLine(-3.235, -2.2, -3.235, -2.184);
            drawer.DrawLine(-3.235, -2.217, -3.235, -2.201);
            drawer.DrawLine(-3.235, -2.234, -3.235, -2.218);
            drawer.DrawLine(-3.235, -2.252, -3.235, -2.235);
            drawer.DrawLine(-3.235, -2.271, -3.235, -2.253);
            drawer.DrawLine(-3.235, -2.29, -3.235, -2.272);
            drawer.DrawLine(-3.235, -2.309, -3.235, -2.291);
            drawer.DrawLine(-3.235, -2.33, -3.235, -2.311);
            drawer.DrawLine(-3.235, -2.35, -3.235, -2.331);
            drawer.DrawLine(-3.235, -2.371, -3.235, -2.352);
            drawer.DrawLine(-3.235, -2.392, -3.235, -2.373);
            drawer.DrawLine(-3.235, -2.414, -3.235, -2.394);
            drawer.DrawLine(-3.235, -2.442, -3.235, -2.416);
            // Pieces for the second band, -2.566 to -2.958. They leave gaps of one or two
            // thousandths, such as -2.6 to -2.602. The short pieces in the row-pair groups further
            // down fill these, here with -2.6 to -2.601 and -2.601 to -2.602.
            drawer.DrawLine(-3.235, -2.6, -3.235, -2.566);
            drawer.DrawLine(-3.235, -2.623, -3.235, -2.602);
            drawer.DrawLine(-3.235, -2.647, -3.235, -2.625);
            drawer.DrawLine(-3.235, -2.671, -3.235, -2.649);
            drawer.DrawLine(-3.235, -2.695, -3.235, -2.673);
            drawer.DrawLine(-3.235, -2.719, -3.235, -2.697);
            drawer.DrawLine(-3.235, -2.742, -3.235, -2.72);
            drawer.DrawLine(-3.235, -2.766, -3.235, -2.744);
            drawer.DrawLine(-3.235, -2.79, -3.235, -2.768);
            drawer.DrawLine(-3.235, -2.813, -3.235, -2.791);
            drawer.DrawLine(-3.235, -2.836, -3.235, -2.815);
            drawer.DrawLine(-3.235, -2.859, -3.235, -2.838);
            drawer.DrawLine(-3.235, -2.882, -3.235, -2.861);
            drawer.DrawLine(-3.235, -2.905, -3.235, -2.884);
            drawer.DrawLine(-3.235, -2.927, -3.235, -2.906);
            drawer.DrawLine(-3.235, -2.958, -3.235, -2.928);
            // Third band, -3.074 to -3.307. The pieces shorten from 0.019 at the top to about 0.01
            // near the bottom, as the rows there crowd together.
            drawer.DrawLine(-3.235, -3.093, -3.235, -3.074);
            drawer.DrawLine(-3.235, -3.112, -3.235, -3.095);
            drawer.DrawLine(-3.235, -3.13, -3.235, -3.113);
            drawer.DrawLine(-3.235, -3.147, -3.235, -3.131);
            drawer.DrawLine(-3.235, -3.164, -3.235, -3.148);
            drawer.DrawLine(-3.235, -3.18, -3.235, -3.165);
            drawer.DrawLine(-3.235, -3.195, -3.235, -3.181);
            drawer.DrawLine(-3.235, -3.21, -3.235, -3.196);
            drawer.DrawLine(-3.235, -3.224, -3.235, -3.211);
            drawer.DrawLine(-3.235, -3.238, -3.235, -3.225);
            drawer.DrawLine(-3.235, -3.251, -3.235, -3.239);
            drawer.DrawLine(-3.235, -3.263, -3.235, -3.251);
            drawer.DrawLine(-3.235, -3.274, -3.235, -3.263);
            drawer.DrawLine(-3.235, -3.284, -3.235, -3.275);
            drawer.DrawLine(-3.235, -3.294, -3.235, -3.285);
            drawer.DrawLine(-3.235, -3.307, -3.235, -3.295);
            // Top band, -2.009 to -2.056. Here the pieces are at most 0.007 long, to match that
            // band's tight row spacing.
            drawer.DrawLine(-3.235, -2.009, -3.235, -2.009);
            drawer.DrawLine(-3.235, -2.01, -3.235, -2.009);
            drawer.DrawLine(-3.235, -2.012, -3.235, -2.01);
            drawer.DrawLine(-3.235, -2.014, -3.235, -2.012);
            drawer.DrawLine(-3.235, -2.018, -3.235, -2.015);
            drawer.DrawLine(-3.235, -2.022, -3.235, -2.018);
            drawer.DrawLine(-3.235, -2.028, -3.235, -2.023);
            drawer.DrawLine(-3.235, -2.034, -3.235, -2.028);
            drawer.DrawLine(-3.235, -2.04, -3.235, -2.034);
            drawer.DrawLine(-3.235, -2.048, -3.235, -2.041);
            drawer.DrawLine(-3.235, -2.056, -3.235, -2.049);
            drawer.DrawLine(-3.718, -2.051, -3.718, -2.052);
            drawer.DrawLine(-3.718, -2.044, -3.718, -2.044);
            // Same splitting as the edge at x -3.235, here at x -3.718: each piece stops where a
            // row's step meets the edge.
            drawer.DrawLine(-3.718, -2.421, -3.718, -2.442);
            drawer.DrawLine(-3.718, -2.4, -3.718, -2.416);
            drawer.DrawLine(-3.718, -2.379, -3.718, -2.394);
            drawer.DrawLine(-3.718, -2.358, -3.718, -2.373);
            drawer.DrawLine(-3.718, -2.338, -3.718, -2.352);
            drawer.DrawLine(-3.718, -2.318, -3.718, -2.332);
            drawer.DrawLine(-3.718, -2.298, -3.718, -2.312);
            drawer.DrawLine(-3.718, -2.28, -3.718, -2.292);
            drawer.DrawLine(-3.718, -2.261, -3.718, -2.273);
            drawer.DrawLine(-3.718, -2.243, -3.718, -2.255);
            drawer.DrawLine(-3.718, -2.141, -3.718, -2.156);
            drawer.DrawLine(-3.718, -2.226, -3.718, -2.237);
            drawer.DrawLine(-3.718, -2.162, -3.718, -2.171);
            drawer.DrawLine(-3.718, -2.209, -3.718, -2.219);
            drawer.DrawLine(-3.718, -2.193, -3.718, -2.202);
            drawer.DrawLine(-3.718, -2.177, -3.718, -2.186);
            // Second band at x -3.718, -2.569 to -2.953, listed out of y order. This piece runs
            // from just below the last row's end, -2.928, down to the third boundary's step at
            // -2.953.
            drawer.DrawLine(-3.718, -2.928, -3.718, -2.953);
            drawer.DrawLine(-3.718, -2.906, -3.718, -2.923);
            drawer.DrawLine(-3.718, -2.884, -3.718, -2.901);
            drawer.DrawLine(-3.718, -2.861, -3.718, -2.878);
            drawer.DrawLine(-3.718, -2.839, -3.718, -2.856);
            drawer.DrawLine(-3.718, -2.816, -3.718, -2.833);
            drawer.DrawLine(-3.718, -2.792, -3.718, -2.81);
            drawer.DrawLine(-3.718, -2.769, -3.718, -2.787);
            drawer.DrawLine(-3.718, -2.745, -3.718, -2.764);
            drawer.DrawLine(-3.718, -2.722, -3.718, -2.741);
            drawer.DrawLine(-3.718, -2.569, -3.718, -2.6);
            drawer.DrawLine(-3.718, -2.698, -3.718, -2.717);
            drawer.DrawLine(-3.718, -2.604, -3.718, -2.623);
            drawer.DrawLine(-3.718, -2.675, -3.718, -2.694);
            drawer.DrawLine(-3.718, -2.651, -3.718, -2.67);
            drawer.DrawLine(-3.718, -2.628, -3.718, -2.647);
            // Third band at x -3.718. Between the ends of consecutive row pairs most of these
            // pieces are 0.003 to 0.008 long.
            drawer.DrawLine(-3.718, -3.292, -3.718, -3.297);
            drawer.DrawLine(-3.718, -3.282, -3.718, -3.285);
            drawer.DrawLine(-3.718, -3.272, -3.718, -3.275);
            drawer.DrawLine(-3.718, -3.261, -3.718, -3.265);
            drawer.DrawLine(-3.718, -3.249, -3.718, -3.254);
            drawer.DrawLine(-3.718, -3.236, -3.718, -3.242);
            drawer.DrawLine(-3.718, -3.223, -3.718, -3.229);
            drawer.DrawLine(-3.718, -3.209, -3.718, -3.216);
            drawer.DrawLine(-3.718, -3.194, -3.718, -3.202);
            drawer.DrawLine(-3.718, -3.179, -3.718, -3.187);
            drawer.DrawLine(-3.718, -3.073, -3.718, -3.087);
            drawer.DrawLine(-3.718, -3.163, -3.718, -3.172);
            drawer.DrawLine(-3.718, -3.093, -3.718, -3.105);
            drawer.DrawLine(-3.718, -3.146, -3.718, -3.156);
            drawer.DrawLine(-3.718, -3.129, -3.718, -3.14);
            drawer.DrawLine(-3.718, -3.112, -3.718, -3.122);
            // End pieces for the rows of the top band, y -2.009 to -2.056. At this row spacing
            // most of them are only a thousandth or two long.
            drawer.DrawLine(-3.719, -2.014, -3.719, -2.014);
            drawer.DrawLine(-3.719, -2.014, -3.719, -2.014);
            drawer.DrawLine(-3.719, -2.014, -3.719, -2.014);
            drawer.DrawLine(-3.719, -2.014, -3.719, -2.015);
            drawer.DrawLine(-3.235, -2.009, -3.235, -2.009);
            drawer.DrawLine(-3.235, -2.009, -3.235, -2.009);
            drawer.DrawLine(-3.719, -2.015, -3.719, -2.015);
            drawer.DrawLine(-3.719, -2.015, -3.719, -2.017);
            drawer.DrawLine(-3.235, -2.01, -3.235, -2.01);
            drawer.DrawLine(-3.235, -2.01, -3.235, -2.01);
            drawer.DrawLine(-3.719, -2.017, -3.719, -2.017);
            drawer.DrawLine(-3.719, -2.017, -3.719, -2.019);
            drawer.DrawLine(-3.235, -2.012, -3.235, -2.012);
            drawer.DrawLine(-3.235, -2.012, -3.235, -2.012);
            drawer.DrawLine(-3.719, -2.02, -3.719, -2.019);
            drawer.DrawLine(-3.719, -2.02, -3.719, -2.023);
            drawer.DrawLine(-3.235, -2.015, -3.235, -2.014);
            drawer.DrawLine(-3.235, -2.015, -3.235, -2.015);
            drawer.DrawLine(-3.719, -2.023, -3.719, -2.023);
            drawer.DrawLine(-3.719, -2.023, -3.719, -2.027);
            drawer.DrawLine(-3.235, -2.018, -3.235, -2.018);
            drawer.DrawLine(-3.235, -2.018, -3.235, -2.018);
            drawer.DrawLine(-3.719, -2.028, -3.719, -2.027);
            drawer.DrawLine(-3.719, -2.028, -3.719, -2.032);
            drawer.DrawLine(-3.235, -2.022, -3.235, -2.022);
            drawer.DrawLine(-3.235, -2.023, -3.235, -2.022);
            drawer.DrawLine(-3.719, -2.038, -3.718, -2.038);
            drawer.DrawLine(-3.719, -2.033, -3.719, -2.032);
            drawer.DrawLine(-3.719, -2.033, -3.719, -2.038);
            drawer.DrawLine(-3.235, -2.028, -3.235, -2.028);
            drawer.DrawLine(-3.235, -2.028, -3.235, -2.028);
            drawer.DrawLine(-3.719, -2.044, -3.718, -2.044);
            drawer.DrawLine(-3.719, -2.039, -3.719, -2.038);
            drawer.DrawLine(-3.718, -2.044, -3.718, -2.044);
            drawer.DrawLine(-3.719, -2.039, -3.719, -2.044);
            drawer.DrawLine(-3.235, -2.034, -3.235, -2.034);
            drawer.DrawLine(-3.235, -2.034, -3.235, -2.034);
            drawer.DrawLine(-3.719, -2.051, -3.718, -2.051);
            drawer.DrawLine(-3.719, -2.046, -3.719, -2.045);
            drawer.DrawLine(-3.718, -2.051, -3.718, -2.051);
            drawer.DrawLine(-3.719, -2.046, -3.719, -2.051);
            drawer.DrawLine(-3.235, -2.041, -3.235, -2.04);
            drawer.DrawLine(-3.235, -2.041, -3.235, -2.041);
            drawer.DrawLine(-3.719, -2.054, -3.719, -2.053);
            drawer.DrawLine(-3.719, -2.054, -3.719, -2.056);
            drawer.DrawLine(-3.235, -2.048, -3.235, -2.048);
            drawer.DrawLine(-3.235, -2.049, -3.235, -2.048);
            // These groups draw the partner of a row from the row-and-step block further down,
            // together with the short end pieces at x -3.235 and -3.719 that close each pair. In
            // the second and third bands the partners are about 0.012 to 0.014 apart, for example
            // -2.196 here against -2.182 there. Neither block is sorted by y, so find a row by its
            // coordinate, not by its position.
            drawer.DrawLine(-3.719, -2.192, -3.718, -2.193);
            drawer.DrawLine(-3.719, -2.189, -3.719, -2.187);
            drawer.DrawLine(-3.714, -2.196, -3.718, -2.193);
            drawer.DrawLine(-3.719, -2.189, -3.719, -2.192);
            drawer.DrawLine(-3.235, -2.184, -3.235, -2.183);
            drawer.DrawLine(-3.235, -2.184, -3.235, -2.184);
            drawer.DrawLine(-3.235, -2.196, -3.714, -2.196);
            drawer.DrawLine(-3.719, -2.208, -3.718, -2.209);
            drawer.DrawLine(-3.719, -2.205, -3.719, -2.204);
            drawer.DrawLine(-3.714, -2.212, -3.718, -2.209);
            drawer.DrawLine(-3.719, -2.205, -3.719, -2.208);
            drawer.DrawLine(-3.235, -2.2, -3.235, -2.2);
            drawer.DrawLine(-3.235, -2.201, -3.235, -2.2);
            drawer.DrawLine(-3.235, -2.212, -3.714, -2.212);
            drawer.DrawLine(-3.719, -2.177, -3.718, -2.177);
            drawer.DrawLine(-3.719, -2.173, -3.719, -2.172);
            drawer.DrawLine(-3.714, -2.18, -3.718, -2.177);
            drawer.DrawLine(-3.719, -2.173, -3.719, -2.177);
            drawer.DrawLine(-3.235, -2.168, -3.235, -2.168);
            drawer.DrawLine(-3.235, -2.169, -3.235, -2.168);
            drawer.DrawLine(-3.235, -2.18, -3.714, -2.18);
            drawer.DrawLine(-3.719, -2.225, -3.718, -2.226);
            drawer.DrawLine(-3.719, -2.222, -3.719, -2.22);
            drawer.DrawLine(-3.714, -2.229, -3.718, -2.226);
            drawer.DrawLine(-3.719, -2.222, -3.719, -2.225);
            drawer.DrawLine(-3.235, -2.217, -3.235, -2.217);
            drawer.DrawLine(-3.235, -2.218, -3.235, -2.217);
            drawer.DrawLine(-3.235, -2.229, -3.714, -2.229);
            drawer.DrawLine(-3.719, -2.162, -3.718, -2.162);
            drawer.DrawLine(-3.719, -2.158, -3.719, -2.157);
            drawer.DrawLine(-3.714, -2.165, -3.718, -2.162);
            drawer.DrawLine(-3.719, -2.158, -3.719, -2.162);
            drawer.DrawLine(-3.235, -2.153, -3.235, -2.152);
            drawer.DrawLine(-3.235, -2.154, -3.235, -2.153);
            drawer.DrawLine(-3.235, -2.165, -3.714, -2.165);
            drawer.DrawLine(-3.719, -2.242, -3.718, -2.243);
            drawer.DrawLine(-3.719, -2.239, -3.719, -2.238);
            drawer.DrawLine(-3.714, -2.246, -3.718, -2.243);
            drawer.DrawLine(-3.719, -2.239, -3.719, -2.242);
            drawer.DrawLine(-3.235, -2.235, -3.235, -2.234);
            drawer.DrawLine(-3.235, -2.235, -3.235, -2.235);
            drawer.DrawLine(-3.235, -2.246, -3.714, -2.246);
            drawer.DrawLine(-3.719, -2.26, -3.718, -2.261);
            drawer.DrawLine(-3.719, -2.257, -3.719, -2.256);
            drawer.DrawLine(-3.714, -2.264, -3.718, -2.261);
            drawer.DrawLine(-3.719, -2.257, -3.719, -2.26);
            drawer.DrawLine(-3.235, -2.253, -3.235, -2.252);
            drawer.DrawLine(-3.235, -2.253, -3.235, -2.253);
            drawer.DrawLine(-3.235, -2.264, -3.714, -2.264);
            drawer.DrawLine(-3.719, -2.279, -3.718, -2.28);
            drawer.DrawLine(-3.719, -2.276, -3.719, -2.274);
            drawer.DrawLine(-3.714, -2.283, -3.718, -2.28);
            drawer.DrawLine(-3.719, -2.276, -3.719, -2.279);
            drawer.DrawLine(-3.235, -2.271, -3.235, -2.271);
            drawer.DrawLine(-3.235, -2.272, -3.235, -2.271);
            drawer.DrawLine(-3.235, -2.283, -3.714, -2.283);
            drawer.DrawLine(-3.719, -2.298, -3.718, -2.298);
            drawer.DrawLine(-3.719, -2.295, -3.719, -2.293);
            drawer.DrawLine(-3.714, -2.302, -3.718, -2.298);
            drawer.DrawLine(-3.719, -2.295, -3.719, -2.298);
            drawer.DrawLine(-3.235, -2.29, -3.235, -2.29);
            drawer.DrawLine(-3.235, -2.291, -3.235, -2.29);
            drawer.DrawLine(-3.235, -2.302, -3.714, -2.302);
            drawer.DrawLine(-3.719, -2.317, -3.718, -2.318);
            drawer.DrawLine(-3.719, -2.314, -3.719, -2.313);
            drawer.DrawLine(-3.714, -2.321, -3.718, -2.318);
            drawer.DrawLine(-3.719, -2.314, -3.719, -2.317);
            drawer.DrawLine(-3.235, -2.31, -3.235, -2.309);
            drawer.DrawLine(-3.235, -2.311, -3.235, -2.31);
            drawer.DrawLine(-3.235, -2.321, -3.714, -2.321);
            drawer.DrawLine(-3.719, -2.337, -3.718, -2.338);
            drawer.DrawLine(-3.719, -2.334, -3.719, -2.333);
            drawer.DrawLine(-3.714, -2.341, -3.718, -2.338);
            drawer.DrawLine(-3.719, -2.334, -3.719, -2.337);
            drawer.DrawLine(-3.235, -2.33, -3.235, -2.33);
            drawer.DrawLine(-3.235, -2.331, -3.235, -2.33);
            drawer.DrawLine(-3.235, -2.341, -3.714, -2.341);
            drawer.DrawLine(-3.719, -2.357, -3.718, -2.358);
            drawer.DrawLine(-3.719, -2.355, -3.719, -2.353);
            drawer.DrawLine(-3.714, -2.361, -3.718, -2.358);
            drawer.DrawLine(-3.719, -2.355, -3.719, -2.357);
            drawer.DrawLine(-3.235, -2.351, -3.235, -2.35);
            drawer.DrawLine(-3.235, -2.352, -3.235, -2.351);
            drawer.DrawLine(-3.235, -2.361, -3.714, -2.361);
            drawer.DrawLine(-3.719, -2.378, -3.718, -2.379);
            drawer.DrawLine(-3.719, -2.376, -3.719, -2.374);
            drawer.DrawLine(-3.714, -2.382, -3.718, -2.379);
            drawer.DrawLine(-3.719, -2.376, -3.719, -2.378);
            drawer.DrawLine(-3.235, -2.372, -3.235, -2.371);
            drawer.DrawLine(-3.235, -2.373, -3.235, -2.372);
            drawer.DrawLine(-3.235, -2.382, -3.714, -2.382);
            drawer.DrawLine(-3.719, -2.399, -3.718, -2.4);
            drawer.DrawLine(-3.719, -2.397, -3.719, -2.395);
            drawer.DrawLine(-3.714, -2.403, -3.718, -2.4);
            drawer.DrawLine(-3.719, -2.397, -3.719, -2.399);
            drawer.DrawLine(-3.235, -2.393, -3.235, -2.392);
            drawer.DrawLine(-3.235, -2.394, -3.235, -2.393);
            drawer.DrawLine(-3.235, -2.403, -3.714, -2.403);
            drawer.DrawLine(-3.719, -2.42, -3.718, -2.421);
            drawer.DrawLine(-3.719, -2.418, -3.719, -2.417);
            drawer.DrawLine(-3.714, -2.425, -3.718, -2.421);
            drawer.DrawLine(-3.719, -2.418, -3.719, -2.42);
            drawer.DrawLine(-3.235, -2.414, -3.235, -2.415);
            drawer.DrawLine(-3.235, -2.415, -3.235, -2.416);
            drawer.DrawLine(-3.235, -2.425, -3.714, -2.425);
            // Second band, first groups. The partner at -2.655 lies 0.012 below its row at -2.643,
            // as in the first band.
            drawer.DrawLine(-3.719, -2.65, -3.718, -2.651);
            drawer.DrawLine(-3.719, -2.65, -3.719, -2.648);
            drawer.DrawLine(-3.714, -2.655, -3.718, -2.651);
            drawer.DrawLine(-3.719, -2.65, -3.719, -2.65);
            drawer.DrawLine(-3.235, -2.648, -3.235, -2.647);
            drawer.DrawLine(-3.235, -2.649, -3.235, -2.648);
            drawer.DrawLine(-3.235, -2.655, -3.714, -2.655);
            // From here on the partners lie above their rows: -2.667 against the row at -2.679,
            // 0.012 higher. The matching rows in the row block step up from x -3.714 to -3.719
            // instead of down, so the closing verticals at -3.719 run from -2.672 to -2.674.
            drawer.DrawLine(-3.718, -2.67, -3.719, -2.672);
            drawer.DrawLine(-3.718, -2.67, -3.714, -2.667);
            drawer.DrawLine(-3.719, -2.672, -3.719, -2.672);
            drawer.DrawLine(-3.719, -2.674, -3.719, -2.672);
            drawer.DrawLine(-3.714, -2.667, -3.235, -2.667);
            drawer.DrawLine(-3.235, -2.672, -3.235, -2.671);
            drawer.DrawLine(-3.235, -2.673, -3.235, -2.672);
            drawer.DrawLine(-3.719, -2.627, -3.718, -2.628);
            drawer.DrawLine(-3.719, -2.626, -3.719, -2.625);
            drawer.DrawLine(-3.714, -2.632, -3.718, -2.628);
            drawer.DrawLine(-3.719, -2.626, -3.719, -2.627);
            drawer.DrawLine(-3.235, -2.624, -3.235, -2.623);
            drawer.DrawLine(-3.235, -2.625, -3.235, -2.624);
            drawer.DrawLine(-3.235, -2.632, -3.714, -2.632);
            drawer.DrawLine(-3.718, -2.694, -3.719, -2.695);
            drawer.DrawLine(-3.718, -2.694, -3.714, -2.69);
            drawer.DrawLine(-3.719, -2.695, -3.719, -2.695);
            drawer.DrawLine(-3.719, -2.697, -3.719, -2.695);
            drawer.DrawLine(-3.714, -2.69, -3.235, -2.69);
            drawer.DrawLine(-3.235, -2.696, -3.235, -2.695);
            drawer.DrawLine(-3.235, -2.697, -3.235, -2.696);
            drawer.DrawLine(-3.719, -2.603, -3.718, -2.604);
            drawer.DrawLine(-3.719, -2.603, -3.719, -2.601);
            drawer.DrawLine(-3.714, -2.608, -3.718, -2.604);
            drawer.DrawLine(-3.719, -2.603, -3.719, -2.603);
            drawer.DrawLine(-3.235, -2.601, -3.235, -2.6);
            drawer.DrawLine(-3.235, -2.602, -3.235, -2.601);
            drawer.DrawLine(-3.235, -2.608, -3.714, -2.608);
            drawer.DrawLine(-3.718, -2.717, -3.719, -2.718);
            drawer.DrawLine(-3.718, -2.717, -3.714, -2.713);
            drawer.DrawLine(-3.719, -2.718, -3.719, -2.719);
            drawer.DrawLine(-3.719, -2.721, -3.719, -2.719);
            drawer.DrawLine(-3.714, -2.713, -3.235, -2.713);
            drawer.DrawLine(-3.235, -2.719, -3.235, -2.719);
            drawer.DrawLine(-3.235, -2.72, -3.235, -2.719);
            drawer.DrawLine(-3.718, -2.741, -3.719, -2.742);
            drawer.DrawLine(-3.718, -2.741, -3.714, -2.737);
            drawer.DrawLine(-3.719, -2.742, -3.719, -2.742);
            drawer.DrawLine(-3.719, -2.744, -3.719, -2.742);
            drawer.DrawLine(-3.714, -2.737, -3.235, -2.737);
            drawer.DrawLine(-3.235, -2.743, -3.235, -2.742);
            drawer.DrawLine(-3.235, -2.744, -3.235, -2.743);
            drawer.DrawLine(-3.718, -2.764, -3.719, -2.765);
            drawer.DrawLine(-3.718, -2.764, -3.714, -2.76);
            drawer.DrawLine(-3.719, -2.765, -3.719, -2.766);
            drawer.DrawLine(-3.719, -2.768, -3.719, -2.766);
            drawer.DrawLine(-3.714, -2.76, -3.235, -2.76);
            drawer.DrawLine(-3.235, -2.767, -3.235, -2.766);
            drawer.DrawLine(-3.235, -2.768, -3.235, -2.767);
            drawer.DrawLine(-3.718, -2.787, -3.719, -2.788);
            drawer.DrawLine(-3.718, -2.787, -3.714, -2.783);
            drawer.DrawLine(-3.719, -2.788, -3.719, -2.789);
            drawer.DrawLine(-3.719, -2.791, -3.719, -2.789);
            drawer.DrawLine(-3.714, -2.783, -3.235, -2.783);
            drawer.DrawLine(-3.235, -2.79, -3.235, -2.79);
            drawer.DrawLine(-3.235, -2.791, -3.235, -2.79);
            drawer.DrawLine(-3.718, -2.81, -3.719, -2.811);
            drawer.DrawLine(-3.718, -2.81, -3.714, -2.806);
            drawer.DrawLine(-3.719, -2.811, -3.719, -2.813);
            drawer.DrawLine(-3.719, -2.814, -3.719, -2.813);
            drawer.DrawLine(-3.714, -2.806, -3.235, -2.806);
            drawer.DrawLine(-3.235, -2.814, -3.235, -2.813);
            drawer.DrawLine(-3.235, -2.815, -3.235, -2.814);
            drawer.DrawLine(-3.718, -2.833, -3.719, -2.834);
            drawer.DrawLine(-3.718, -2.833, -3.714, -2.829);
            drawer.DrawLine(-3.719, -2.834, -3.719, -2.836);
            drawer.DrawLine(-3.719, -2.837, -3.719, -2.836);
            drawer.DrawLine(-3.714, -2.829, -3.235, -2.829);
            drawer.DrawLine(-3.235, -2.837, -3.235, -2.836);
            drawer.DrawLine(-3.235, -2.838, -3.235, -2.837);
            drawer.DrawLine(-3.718, -2.856, -3.719, -2.857);
            drawer.DrawLine(-3.718, -2.856, -3.714, -2.852);
            drawer.DrawLine(-3.719, -2.857, -3.719, -2.858);
            drawer.DrawLine(-3.719, -2.86, -3.719, -2.858);
            drawer.DrawLine(-3.714, -2.852, -3.235, -2.852);
            drawer.DrawLine(-3.235, -2.86, -3.235, -2.859);
            drawer.DrawLine(-3.235, -2.861, -3.235, -2.86);
            drawer.DrawLine(-3.718, -2.878, -3.719, -2.879);
            drawer.DrawLine(-3.718, -2.878, -3.714, -2.875);
            drawer.DrawLine(-3.719, -2.879, -3.719, -2.881);
            drawer.DrawLine(-3.719, -2.883, -3.719, -2.881);
            drawer.DrawLine(-3.714, -2.875, -3.235, -2.875);
            drawer.DrawLine(-3.235, -2.883, -3.235, -2.882);
            drawer.DrawLine(-3.235, -2.884, -3.235, -2.883);
            drawer.DrawLine(-3.718, -2.901, -3.719, -2.902);
            drawer.DrawLine(-3.718, -2.901, -3.714, -2.897);
            drawer.DrawLine(-3.719, -2.902, -3.719, -2.903);
            drawer.DrawLine(-3.719, -2.905, -3.719, -2.903);
            drawer.DrawLine(-3.714, -2.897, -3.235, -2.897);
            drawer.DrawLine(-3.235, -2.905, -3.235, -2.905);
            drawer.DrawLine(-3.235, -2.906, -3.235, -2.905);
            drawer.DrawLine(-3.718, -2.923, -3.719, -2.924);
            drawer.DrawLine(-3.718, -2.923, -3.714, -2.919);
            drawer.DrawLine(-3.719, -2.924, -3.719, -2.926);
            drawer.DrawLine(-3.719, -2.927, -3.719, -2.926);
            drawer.DrawLine(-3.235, -2.927, -3.235, -2.928);
            drawer.DrawLine(-3.235, -2.928, -3.235, -2.928);
            drawer.DrawLine(-3.714, -2.919, -3.235, -2.919);
            // Third band. The partner at -3.12 lies 0.013 above the row at -3.133, with the same
            // upward step as the lower rows of the second band.
            drawer.DrawLine(-3.718, -3.122, -3.719, -3.123);
            drawer.DrawLine(-3.718, -3.122, -3.714, -3.12);
            drawer.DrawLine(-3.719, -3.123, -3.719, -3.127);
            drawer.DrawLine(-3.719, -3.128, -3.719, -3.127);
            drawer.DrawLine(-3.714, -3.12, -3.235, -3.12);
            drawer.DrawLine(-3.235, -3.13, -3.235, -3.13);
            drawer.DrawLine(-3.235, -3.131, -3.235, -3.13);
            drawer.DrawLine(-3.718, -3.14, -3.719, -3.14);
            drawer.DrawLine(-3.718, -3.14, -3.714, -3.137);
            drawer.DrawLine(-3.719, -3.14, -3.719, -3.144);
            drawer.DrawLine(-3.719, -3.145, -3.719, -3.144);
            drawer.DrawLine(-3.714, -3.137, -3.235, -3.137);
            drawer.DrawLine(-3.235, -3.148, -3.235, -3.147);
            drawer.DrawLine(-3.235, -3.148, -3.235, -3.148);
            drawer.DrawLine(-3.718, -3.105, -3.719, -3.106);
            drawer.DrawLine(-3.718, -3.105, -3.714, -3.102);
            drawer.DrawLine(-3.719, -3.106, -3.719, -3.109);
            drawer.DrawLine(-3.719, -3.111, -3.719, -3.109);
            drawer.DrawLine(-3.714, -3.102, -3.235, -3.102);
            drawer.DrawLine(-3.235, -3.112, -3.235, -3.112);
            drawer.DrawLine(-3.235, -3.113, -3.235, -3.112);
            drawer.DrawLine(-3.718, -3.156, -3.719, -3.157);
            drawer.DrawLine(-3.718, -3.156, -3.714, -3.153);
            drawer.DrawLine(-3.719, -3.157, -3.719, -3.161);
            drawer.DrawLine(-3.719, -3.162, -3.719, -3.161);
            drawer.DrawLine(-3.714, -3.153, -3.235, -3.153);
            drawer.DrawLine(-3.235, -3.164, -3.235, -3.164);
            drawer.DrawLine(-3.235, -3.165, -3.235, -3.164);
            drawer.DrawLine(-3.718, -3.087, -3.719, -3.088);
            drawer.DrawLine(-3.718, -3.087, -3.714, -3.084);
            drawer.DrawLine(-3.719, -3.088, -3.719, -3.091);
            drawer.DrawLine(-3.719, -3.092, -3.719, -3.091);
            drawer.DrawLine(-3.714, -3.084, -3.235, -3.084);
            drawer.DrawLine(-3.235, -3.094, -3.235, -3.093);
            drawer.DrawLine(-3.235, -3.095, -3.235, -3.094);
            drawer.DrawLine(-3.718, -3.172, -3.719, -3.173);
            drawer.DrawLine(-3.718, -3.172, -3.714, -3.169);
            drawer.DrawLine(-3.719, -3.173, -3.719, -3.177);
            drawer.DrawLine(-3.719, -3.178, -3.719, -3.177);
            drawer.DrawLine(-3.714, -3.169, -3.235, -3.169);
            drawer.DrawLine(-3.235, -3.18, -3.235, -3.18);
            drawer.DrawLine(-3.235, -3.181, -3.235, -3.18);
            drawer.DrawLine(-3.718, -3.187, -3.719, -3.188);
            drawer.DrawLine(-3.718, -3.187, -3.714, -3.185);
            drawer.DrawLine(-3.719, -3.188, -3.719, -3.192);
            drawer.DrawLine(-3.719, -3.193, -3.719, -3.192);
            drawer.DrawLine(-3.714, -3.185, -3.235, -3.185);
            drawer.DrawLine(-3.235, -3.196, -3.235, -3.195);
            drawer.DrawLine(-3.235, -3.196, -3.235, -3.196);
            drawer.DrawLine(-3.718, -3.202, -3.719, -3.202);
            drawer.DrawLine(-3.718, -3.202, -3.714, -3.199);
            drawer.DrawLine(-3.719, -3.202, -3.719, -3.207);
            drawer.DrawLine(-3.719, -3.208, -3.719, -3.207);
            drawer.DrawLine(-3.714, -3.199, -3.235, -3.199);
            drawer.DrawLine(-3.235, -3.211, -3.235, -3.21);
            drawer.DrawLine(-3.235, -3.211, -3.235, -3.211);
            drawer.DrawLine(-3.718, -3.216, -3.719, -3.216);
            drawer.DrawLine(-3.718, -3.216, -3.714, -3.214);
            drawer.DrawLine(-3.719, -3.216, -3.719, -3.221);
            drawer.DrawLine(-3.719, -3.222, -3.719, -3.221);
            drawer.DrawLine(-3.714, -3.214, -3.235, -3.214);
            drawer.DrawLine(-3.235, -3.225, -3.235, -3.224);
            drawer.DrawLine(-3.235, -3.225, -3.235, -3.225);
            drawer.DrawLine(-3.718, -3.229, -3.719, -3.23);
            drawer.DrawLine(-3.718, -3.229, -3.714, -3.227);
            drawer.DrawLine(-3.719, -3.23, -3.719, -3.234);
            drawer.DrawLine(-3.719, -3.235, -3.719, -3.234);
            drawer.DrawLine(-3.714, -3.227, -3.235, -3.227);
            drawer.DrawLine(-3.235, -3.238, -3.235, -3.238);
            drawer.DrawLine(-3.235, -3.239, -3.235, -3.238);
            // From this group to the end of the block there is no partner horizontal of its own;
            // the rows are about 0.011 apart. Each bend ends beside the row above at x -3.714, as
            // here at (-3.715, -3.24) against the row at -3.24.
            drawer.DrawLine(-3.718, -3.242, -3.719, -3.242);
            drawer.DrawLine(-3.718, -3.242, -3.715, -3.24);
            drawer.DrawLine(-3.719, -3.242, -3.719, -3.247);
            drawer.DrawLine(-3.719, -3.248, -3.719, -3.247);
            drawer.DrawLine(-3.235, -3.251, -3.235, -3.251);
            drawer.DrawLine(-3.235, -3.251, -3.235, -3.251);
            drawer.DrawLine(-3.718, -3.254, -3.719, -3.254);
            drawer.DrawLine(-3.718, -3.254, -3.716, -3.252);
            drawer.DrawLine(-3.719, -3.254, -3.719, -3.259);
            drawer.DrawLine(-3.719, -3.259, -3.719, -3.259);
            drawer.DrawLine(-3.235, -3.263, -3.235, -3.263);
            drawer.DrawLine(-3.235, -3.263, -3.235, -3.263);
            drawer.DrawLine(-3.718, -3.265, -3.719, -3.265);
            drawer.DrawLine(-3.718, -3.265, -3.717, -3.263);
            drawer.DrawLine(-3.719, -3.265, -3.719, -3.27);
            drawer.DrawLine(-3.719, -3.271, -3.719, -3.27);
            drawer.DrawLine(-3.235, -3.274, -3.235, -3.274);
            drawer.DrawLine(-3.235, -3.275, -3.235, -3.274);
            drawer.DrawLine(-3.718, -3.275, -3.719, -3.276);
            drawer.DrawLine(-3.718, -3.275, -3.717, -3.274);
            drawer.DrawLine(-3.719, -3.276, -3.719, -3.28);
            drawer.DrawLine(-3.719, -3.281, -3.719, -3.28);
            drawer.DrawLine(-3.235, -3.285, -3.235, -3.284);
            drawer.DrawLine(-3.235, -3.285, -3.235, -3.285);
            drawer.DrawLine(-3.718, -3.285, -3.719, -3.285);
            drawer.DrawLine(-3.718, -3.285, -3.717, -3.284);
            drawer.DrawLine(-3.719, -3.285, -3.719, -3.29);
            drawer.DrawLine(-3.719, -3.291, -3.719, -3.29);
            drawer.DrawLine(-3.235, -3.294, -3.235, -3.295);
            drawer.DrawLine(-3.235, -3.295, -3.235, -3.295);
            // Each row here is a horizontal from x -3.235 to -3.714, plus a 0.005 by 0.005 step
            // down to x -3.719. The rows are not evenly spaced. In the band from -2.152 to -2.412
            // the gap grows from 0.015 (-2.152 to -2.167) to 0.022 (-2.39 to -2.412). In the band
            // from -3.097 to -3.296 it shrinks from 0.019 to 0.010. In the top band it grows from
            // 0.001 to 0.008. A row cannot be added by repeating a fixed step.
            drawer.DrawLine(-3.714, -2.009, -3.719, -2.014);
            drawer.DrawLine(-3.235, -2.009, -3.714, -2.009);
            drawer.DrawLine(-3.714, -2.009, -3.719, -2.014);
            drawer.DrawLine(-3.235, -2.009, -3.714, -2.009);
            drawer.DrawLine(-3.714, -2.01, -3.719, -2.015);
            drawer.DrawLine(-3.235, -2.01, -3.714, -2.01);
            drawer.DrawLine(-3.714, -2.012, -3.719, -2.017);
            drawer.DrawLine(-3.235, -2.012, -3.714, -2.012);
            drawer.DrawLine(-3.714, -2.014, -3.719, -2.019);
            drawer.DrawLine(-3.235, -2.014, -3.714, -2.014);
            drawer.DrawLine(-3.714, -2.018, -3.719, -2.023);
            drawer.DrawLine(-3.235, -2.018, -3.714, -2.018);
            drawer.DrawLine(-3.714, -2.022, -3.719, -2.027);
            drawer.DrawLine(-3.235, -2.022, -3.714, -2.022);
            drawer.DrawLine(-3.714, -2.027, -3.719, -2.032);
            drawer.DrawLine(-3.235, -2.027, -3.714, -2.027);
            drawer.DrawLine(-3.714, -2.033, -3.719, -2.038);
            drawer.DrawLine(-3.235, -2.033, -3.714, -2.033);
            drawer.DrawLine(-3.714, -2.04, -3.719, -2.045);
            drawer.DrawLine(-3.235, -2.04, -3.714, -2.04);
            drawer.DrawLine(-3.714, -2.048, -3.719, -2.053);
            drawer.DrawLine(-3.235, -2.048, -3.714, -2.048);
            // The first band's rows are listed as -2.182, -2.199, -2.167, -2.215, -2.152, and only
            // then in y order from -2.233 to -2.412. Each row's step ends at x -3.719, 0.005 below
            // where the row's horizontal ends.
            drawer.DrawLine(-3.714, -2.182, -3.719, -2.187);
            drawer.DrawLine(-3.235, -2.182, -3.714, -2.182);
            drawer.DrawLine(-3.714, -2.199, -3.719, -2.204);
            drawer.DrawLine(-3.235, -2.199, -3.714, -2.199);
            drawer.DrawLine(-3.714, -2.167, -3.719, -2.172);
            drawer.DrawLine(-3.235, -2.167, -3.714, -2.167);
            drawer.DrawLine(-3.714, -2.215, -3.719, -2.22);
            drawer.DrawLine(-3.235, -2.215, -3.714, -2.215);
            drawer.DrawLine(-3.714, -2.152, -3.719, -2.157);
            drawer.DrawLine(-3.235, -2.152, -3.714, -2.152);
            drawer.DrawLine(-3.714, -2.233, -3.719, -2.238);
            drawer.DrawLine(-3.235, -2.233, -3.714, -2.233);
            drawer.DrawLine(-3.714, -2.251, -3.719, -2.256);
            drawer.DrawLine(-3.235, -2.251, -3.714, -2.251);
            drawer.DrawLine(-3.714, -2.269, -3.719, -2.274);
            drawer.DrawLine(-3.235, -2.269, -3.714, -2.269);
            drawer.DrawLine(-3.714, -2.288, -3.719, -2.293);
            drawer.DrawLine(-3.235, -2.288, -3.714, -2.288);
            drawer.DrawLine(-3.714, -2.308, -3.719, -2.313);
            drawer.DrawLine(-3.235, -2.308, -3.714, -2.308);
            drawer.DrawLine(-3.714, -2.328, -3.719, -2.333);
            drawer.DrawLine(-3.235, -2.328, -3.714, -2.328);
            drawer.DrawLine(-3.714, -2.348, -3.719, -2.353);
            drawer.DrawLine(-3.235, -2.348, -3.714, -2.348);
            drawer.DrawLine(-3.714, -2.369, -3.719, -2.374);
            drawer.DrawLine(-3.235, -2.369, -3.714, -2.369);
            drawer.DrawLine(-3.714, -2.39, -3.719, -2.395);
            drawer.DrawLine(-3.235, -2.39, -3.714, -2.39);
            drawer.DrawLine(-3.714, -2.412, -3.719, -2.417);
            drawer.DrawLine(-3.235, -2.412, -3.714, -2.412);
            // Second band, -2.596 to -2.932. The rows at -2.596, -2.62 and -2.643 step down to x
            // -3.719. Those from -2.679 to -2.932 step up, and each of those is drawn from the
            // step's end at x -3.719.
            drawer.DrawLine(-3.714, -2.643, -3.719, -2.648);
            drawer.DrawLine(-3.235, -2.643, -3.714, -2.643);
            drawer.DrawLine(-3.719, -2.674, -3.714, -2.679);
            drawer.DrawLine(-3.235, -2.679, -3.714, -2.679);
            drawer.DrawLine(-3.714, -2.62, -3.719, -2.625);
            drawer.DrawLine(-3.235, -2.62, -3.714, -2.62);
            drawer.DrawLine(-3.719, -2.697, -3.714, -2.702);
            drawer.DrawLine(-3.235, -2.702, -3.714, -2.702);
            drawer.DrawLine(-3.714, -2.596, -3.719, -2.601);
            drawer.DrawLine(-3.235, -2.596, -3.714, -2.596);
            drawer.DrawLine(-3.719, -2.721, -3.714, -2.726);
            drawer.DrawLine(-3.235, -2.726, -3.714, -2.726);
            drawer.DrawLine(-3.719, -2.744, -3.714, -2.749);
            drawer.DrawLine(-3.235, -2.749, -3.714, -2.749);
            drawer.DrawLine(-3.719, -2.768, -3.714, -2.773);
            drawer.DrawLine(-3.235, -2.773, -3.714, -2.773);
            drawer.DrawLine(-3.719, -2.791, -3.714, -2.796);
            drawer.DrawLine(-3.235, -2.796, -3.714, -2.796);
            drawer.DrawLine(-3.719, -2.814, -3.714, -2.819);
            drawer.DrawLine(-3.235, -2.819, -3.714, -2.819);
            drawer.DrawLine(-3.719, -2.837, -3.714, -2.842);
            drawer.DrawLine(-3.235, -2.842, -3.714, -2.842);
            drawer.DrawLine(-3.719, -2.86, -3.714, -2.865);
            drawer.DrawLine(-3.235, -2.865, -3.714, -2.865);
            drawer.DrawLine(-3.719, -2.883, -3.714, -2.888);
            drawer.DrawLine(-3.235, -2.888, -3.714, -2.888);
            drawer.DrawLine(-3.719, -2.905, -3.714, -2.91);
            drawer.DrawLine(-3.235, -2.91, -3.714, -2.91);
            drawer.DrawLine(-3.719, -2.927, -3.714, -2.932);
            drawer.DrawLine(-3.235, -2.932, -3.714, -2.932);
            // Third band, -3.097 to -3.296. Each row steps up to x -3.719. From -3.183 on, the
            // rows run in y order with gaps shrinking from 0.015 to 0.010.
            drawer.DrawLine(-3.719, -3.128, -3.714, -3.133);
            drawer.DrawLine(-3.235, -3.133, -3.714, -3.133);
            drawer.DrawLine(-3.719, -3.145, -3.714, -3.15);
            drawer.DrawLine(-3.235, -3.15, -3.714, -3.15);
            drawer.DrawLine(-3.719, -3.111, -3.714, -3.116);
            drawer.DrawLine(-3.235, -3.116, -3.714, -3.116);
            drawer.DrawLine(-3.719, -3.162, -3.714, -3.167);
            drawer.DrawLine(-3.235, -3.167, -3.714, -3.167);
            drawer.DrawLine(-3.719, -3.092, -3.714, -3.097);
            drawer.DrawLine(-3.235, -3.097, -3.714, -3.097);
            drawer.DrawLine(-3.719, -3.178, -3.714, -3.183);
            drawer.DrawLine(-3.235, -3.183, -3.714, -3.183);
            drawer.DrawLine(-3.719, -3.193, -3.714, -3.198);
            drawer.DrawLine(-3.235, -3.198, -3.714, -3.198);
            drawer.DrawLine(-3.719, -3.208, -3.714, -3.213);
            drawer.DrawLine(-3.235, -3.213, -3.714, -3.213);
            drawer.DrawLine(-3.719, -3.222, -3.714, -3.227);
            drawer.DrawLine(-3.235, -3.227, -3.714, -3.227);
            drawer.DrawLine(-3.719, -3.235, -3.714, -3.24);
            drawer.DrawLine(-3.235, -3.24, -3.714, -3.24);
            drawer.DrawLine(-3.719, -3.248, -3.714, -3.253);
            drawer.DrawLine(-3.235, -3.253, -3.714, -3.253);
            drawer.DrawLine(-3.719, -3.259, -3.714, -3.264);
            drawer.DrawLine(-3.235, -3.264, -3.714, -3.264);
            drawer.DrawLine(-3.719, -3.271, -3.714, -3.276);
            drawer.DrawLine(-3.235, -3.276, -3.714, -3.276);
            drawer.DrawLine(-3.719, -3.281, -3.714, -3.286);
            drawer.DrawLine(-3.235, -3.286, -3.714, -3.286);
            drawer.DrawLine(-3.719, -3.291, -3.714, -3.296);
            drawer.DrawLine(-3.235, -3.296, -3.714, -3.296);
            // Verticals at x -3.767, beside the chord points at x -3.768, across three of the
            // bands.
            drawer.DrawLine(-3.767, -3.059, -3.767, -3.18);
            drawer.DrawLine(-3.767, -2.6, -3.767, -2.893);
            drawer.DrawLine(-3.767, -2.246, -3.767, -2.45);
            // This piece carries the row at -2.009 inward from x -3.235 to -2.95. Unlike the other
            // rows, that row therefore reaches the x -2.945 line, where a 0.005 corner from -2.009
            // to -2.014 meets it.
            drawer.DrawLine(-2.95, -2.009, -3.235, -2.009);
            drawer.DrawLine(-3.994, -2.163, -3.907, -2.155);
            // Slanted piece from (-3.719, -2.019) to (-3.737, -2.066), 0.018 across and 0.047
            // down, just outside the top band's row ends at x -3.719.
            drawer.DrawLine(-3.737, -2.066, -3.719, -2.019);
            drawer.DrawLine(-3.994, -3.194, -3.993, -3.194);
            // Detail hanging below the right plate. It has top lines at y -0.241 (from x 2.938)
            // and -0.251 (from 2.928), verticals at x 3 and 3.281 down to -0.481, and a bottom at
            // -0.501. Its slanted bottom ends rise 0.02 over 0.075, for example from (2.719,
            // -0.481) to (2.794, -0.501).
            drawer.DrawLine(2.938, -0.241, 3.281, -0.241);
            drawer.DrawLine(3.281, -0.251, 3.281, -0.241);
            drawer.DrawLine(3.281, -0.257, 3.275, -0.251);
            // The line at -0.251 is built from the pieces 2.928–3, 3–3.088, 3.088–3.141,
            // 3.141–3.188, 3.188–3.275 and 3.275–3.281. They form one run 0.353 long; the line at
            // -0.241 above it is 0.343 long, starting at 2.938.
            drawer.DrawLine(3.275, -0.251, 3.188, -0.251);
            drawer.DrawLine(3.281, -0.257, 3.281, -0.251);
            drawer.DrawLine(3.275, -0.251, 3.281, -0.251);
            drawer.DrawLine(3.141, -0.251, 3.188, -0.251);
            drawer.DrawLine(3.088, -0.251, 3, -0.251);
            drawer.DrawLine(3, -0.257, 3, -0.251);
            drawer.DrawLine(3, -0.251, 2.928, -0.251);
            drawer.DrawLine(3.088, -0.251, 3.141, -0.251);
            // Sides at x 3 and 3.281, 0.224 tall from -0.257 to -0.481. The 0.006 pieces above
            // them carry both sides up to -0.251.
            drawer.DrawLine(3.281, -0.481, 3.281, -0.257);
            drawer.DrawLine(3, -0.481, 3, -0.257);
            drawer.DrawLine(3.206, -0.501, 3.075, -0.501);
            // Left end of the detail, from -0.46 down to -0.481 and on to -0.501. At (2.719,
            // -0.46) it meets the arm's slanted edge: that edge lies on y = x − 3.179, and 2.719 −
            // 3.179 = -0.46. Moving the arm moves this contact point.
            drawer.DrawLine(2.719, -0.481, 2.719, -0.46);
            drawer.DrawLine(2.925, -0.501, 2.794, -0.501);
            drawer.DrawLine(3.281, -0.481, 3.281, -0.501);
            drawer.DrawLine(2.719, -0.501, 2.719, -0.481);
            // The bottom at -0.501 runs unbroken from 2.719 to 3.281 (0.562) in five pieces:
            // 2.719–2.794, 2.794–2.925, 2.925–3.075, 3.075–3.206 and 3.206–3.281. They are split
            // at the ends of the slanted lines.
            drawer.DrawLine(2.719, -0.501, 2.794, -0.501);
            drawer.DrawLine(2.719, -0.481, 2.794, -0.501);
            // Two slants form a peak at (3, -0.481), the foot of the x 3 side, spreading 0.075
            // each way to 2.925 and 3.075. The slants at 2.719 and 3.281 are single.
            drawer.DrawLine(2.925, -0.501, 3, -0.481);
            drawer.DrawLine(2.925, -0.501, 3.075, -0.501);
            drawer.DrawLine(3, -0.481, 3.075, -0.501);
            drawer.DrawLine(3.206, -0.501, 3.281, -0.481);
            drawer.DrawLine(3.206, -0.501, 3.281, -0.501);
            // Mirror of the detail under the right plate with x negated; keep both in step.
            drawer.DrawLine(-3.281, -0.241, -2.938, -0.241);
            drawer.DrawLine(-3.281, -0.251, -3.281, -0.241);
            drawer.DrawLine(-3.188, -0.251, -3.275, -0.251);
            drawer.DrawLine(-3.275, -0.251, -3.281, -0.257);
            drawer.DrawLine(-3.281, -0.251, -3.275, -0.251);
            drawer.DrawLine(-3.281, -0.251, -3.281, -0.257);
            drawer.DrawLine(-3.188, -0.251, -3.141, -0.251);
            drawer.DrawLine(-2.928, -0.251, -3, -0.251);
            drawer.DrawLine(-3, -0.257, -3, -0.251);
            drawer.DrawLine(-3, -0.251, -3.088, -0.251);
            drawer.DrawLine(-3.141, -0.251, -3.088, -0.251);
            // Left end of the mirrored detail. At (-2.719, -0.46) it meets the left arm's slanted
            // edge, just as the right end meets the right arm.
            drawer.DrawLine(-2.719, -0.481, -2.719, -0.46);
            drawer.DrawLine(-3, -0.481, -3, -0.257);
            drawer.DrawLine(-2.794, -0.501, -2.925, -0.501);
            drawer.DrawLine(-3.281, -0.481, -3.281, -0.257);
            drawer.DrawLine(-3.075, -0.501, -3.206, -0.501);
            drawer.DrawLine(-2.719, -0.481, -2.719, -0.501);
            drawer.DrawLine(-3.281, -0.501, -3.281, -0.481);
            drawer.DrawLine(-3.281, -0.501, -3.206, -0.501);
            drawer.DrawLine(-3.281, -0.481, -3.206, -0.501);
            drawer.DrawLine(-3.075, -0.501, -3, -0.481);
            drawer.DrawLine(-3.075, -0.501, -2.925, -0.501);
            drawer.DrawLine(-3, -0.481, -2.925, -0.501);
            drawer.DrawLine(-2.794, -0.501, -2.719, -0.481);
            drawer.DrawLine(-2.794, -0.501, -2.719, -0.501);
            // Short link at x ±3.242 from the plate underside at -0.179 down to -0.241, with 0.009
            // corners, joining each plate to the detail below it.
            drawer.DrawLine(3.233, -0.241, 3.242, -0.232);
            drawer.DrawLine(3.242, -0.188, 3.233, -0.179);
            // The straight part of the link is 0.044 long, from -0.188 to -0.232. With its
            // corners, the link spans the 0.062 from the underside at -0.179 to the top line at
            // -0.241, meeting that line partway along at x 3.233.
            drawer.DrawLine(3.242, -0.232, 3.242, -0.188);
            // The left link is at x -3.243, with its corners at -3.234. Each is 0.001 further out
            // than the mirror of the right link's 3.242 and 3.233, so the two links mirror each
            // other only to a thousandth.
            drawer.DrawLine(-3.243, -0.232, -3.234, -0.241);
            drawer.DrawLine(-3.234, -0.179, -3.243, -0.188);
            drawer.DrawLine(-3.243, -0.232, -3.243, -0.188);
        }
    }
}
