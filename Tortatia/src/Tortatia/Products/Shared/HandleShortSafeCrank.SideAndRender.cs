/*
 * Supplies this part's flat side profile, its color list, its 3D render call and its label text,
 * as overrides of members from HandleShortBlackProw. DrawSide sends a fixed set of straight
 * segments, in the part's own coordinate units, to the IGraphics2D it is given, and it keeps no
 * state. Render uses the inherited Name twice: first to register a block built by RenderSingle,
 * then to insert that same block under a material from GetMaterial. GetCommentText and
 * GetLegendText return one identical two-line literal, so editing one without the other makes the
 * comment and legend differ.
 */
using System.Collections.Generic;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation;
using Tortatia.MoDesigner.Serializer;
using Tortatia.Config;
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    public partial class HandleShortSafeCrank : HandleShortBlackProw
    {
        /// <summary>
        /// Draws the profile purely from literal coordinates. Nothing is scaled, offset or read
        /// from instance state, so any scaling or placement has to come from the drawer. Curves and
        /// long edges are split into short chords of roughly 0.2 to 0.25 units. Segments are not
        /// issued in path order, and a chain's pieces can sit far apart in the list, so when moving
        /// a point, search for every occurrence of its coordinate pair. Several shapes at positive
        /// y reappear at negative y shifted by about 7.875 units, so a change to one usually needs
        /// the same change to its counterpart.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer)
        {
            // Edge at x = 1.906 from y 3.392 to 4.75, in six chords of about 0.226. Its ends join
            // corner chords further down at (1.906, 3.392) and (1.906, 4.75), which closes an
            // outline with the x = 1.469 run.
            drawer.DrawLine(1.906f, 3.392f,  1.906f, 3.619f);
            drawer.DrawLine(1.906f, 3.619f,  1.906f, 3.845f);
            drawer.DrawLine(1.906f, 3.845f,  1.906f, 4.071f);
            drawer.DrawLine(1.906f, 4.071f,  1.906f, 4.298f);
            drawer.DrawLine(1.906f, 4.298f,  1.906f, 4.524f);
            drawer.DrawLine(1.906f, 4.524f,  1.906f, 4.75f);

            // Two chords from (1.602, 3.365) to (1.491, 3.737) bend the lower end of that outline
            // inward. (1.602, 3.365) is where the chord from (1.747, 3.371) arrives.
            drawer.DrawLine(1.602f, 3.365f,  1.538f, 3.548f);
            drawer.DrawLine(1.538f, 3.548f,  1.491f, 3.737f);

            // Edge at x = 1.469 from y 4.784 down to 4.071. It then eases to x 1.491 at y 3.737,
            // so it meets the bend drawn just above.
            drawer.DrawLine(1.469f, 4.784f,  1.469f, 4.546f);
            drawer.DrawLine(1.469f, 4.546f,  1.469f, 4.309f);
            drawer.DrawLine(1.469f, 4.309f,  1.469f, 4.071f);
            drawer.DrawLine(1.469f, 4.071f,  1.471f, 3.929f);
            drawer.DrawLine(1.471f, 3.929f,  1.48f, 3.787f);
            drawer.DrawLine(1.48f, 3.787f,  1.491f, 3.737f);

            // Two runs at x = 0.313 meet at y 4.071. One runs from 5.058 down in four chords of
            // about 0.247, and the other runs from 2.306 up in eight chords of about 0.22. The
            // point 5.058 is where the chain from (1.294, 5.015) ends.
            drawer.DrawLine(0.313f, 5.058f, 0.313f, 4.811f);
            drawer.DrawLine(0.313f, 4.811f,  0.313f, 4.565f);
            drawer.DrawLine(0.313f, 4.565f,  0.313f, 4.318f);
            drawer.DrawLine(0.313f, 4.318f,  0.313f, 4.071f);
            drawer.DrawLine(0.313f, 2.306f,  0.313f, 2.527f);
            drawer.DrawLine(0.313f, 2.527f,  0.313f, 2.747f);
            drawer.DrawLine(0.313f, 2.747f,  0.313f, 2.968f);
            drawer.DrawLine(0.313f, 2.968f,  0.313f, 3.189f);
            drawer.DrawLine(0.313f, 3.189f,  0.313f, 3.409f);
            drawer.DrawLine(0.313f, 3.409f,  0.313f, 3.63f);
            drawer.DrawLine(0.313f, 3.63f,  0.313f, 3.851f);
            drawer.DrawLine(0.313f, 3.851f,  0.313f, 4.071f);
            // Drawn ahead of its neighbours in the chain (0.313, 2.306) to (0.28, 2.181) to
            // (0.267, 2.16) to (0.033, 1.755) to (0, 1.63). That chain steps the x = 0.313 edge
            // across to the x = 0 edge.
            drawer.DrawLine(0.28f, 2.181f, 0.267f, 2.16f);
            drawer.DrawLine(0.313f, 2.822f,  0.313f, 2.65f);
            drawer.DrawLine(0.313f, 2.65f,  0.313f, 2.478f);
            drawer.DrawLine(0.313f, 2.478f,  0.313f, 2.306f);
            drawer.DrawLine(0.313f, 2.306f,  0.28f, 2.181f);
            drawer.DrawLine(0.033f, 1.755f,  0.15f, 1.957f);
            drawer.DrawLine(0.15f, 1.957f,  0.267f, 2.16f);
            drawer.DrawLine(0.033f, 1.755f, 0, 1.63f);
            // The longest straight edge, at x = 0 from y -1.614 to 1.63, in fourteen chords of
            // about 0.232. It passes through the origin, so both halves of the profile hang off
            // it.
            drawer.DrawLine(0, -1.614f,  0, -1.381f);
            drawer.DrawLine(0, -1.381f,  0, -1.149f);
            drawer.DrawLine(0, -1.149f,  0, -0.917f);
            drawer.DrawLine(0, -0.917f,  0, -0.685f);
            drawer.DrawLine(0, -0.685f,  0, -0.453f);
            drawer.DrawLine(0, -0.453f,  0, -0.22f);
            drawer.DrawLine(0, -0.22f,  0, 0);
            drawer.DrawLine(0, 0, 0, 0.233f);
            drawer.DrawLine(0, 0.233f, 0, 0.466f);
            drawer.DrawLine(0, 0.466f, 0, 0.698f);
            drawer.DrawLine(0, 0.698f, 0, 0.931f);
            drawer.DrawLine(0, 0.931f, 0, 1.164f);
            drawer.DrawLine(0, 1.164f, 0, 1.397f);
            drawer.DrawLine(0, 1.397f, 0, 1.63f);
            // Mirrors the step above at negative y. The chain runs from (0, -1.614) through (0.28,
            // -1.964) here and on to (0.313, -2.038) further down, handing the x = 0 edge over to
            // the x = 0.313 run.
            drawer.DrawLine(0, -1.614f,  0.033f, -1.696f);
            drawer.DrawLine(0.033f, -1.696f, 0.071f, -1.738f);
            drawer.DrawLine(0.071f, -1.738f, 0.174f, -1.852f);
            drawer.DrawLine(0.174f, -1.852f, 0.28f, -1.964f);
            // Counterpart of the x = 1.906 edge above, from y -4.482 to -3.124. It has the same
            // 1.358 length, moved by -7.874 (3.392 - 7.874 = -4.482).
            drawer.DrawLine(1.906f, -4.482f,  1.906f, -4.256f);
            drawer.DrawLine(1.906f, -4.256f,  1.906f, -4.029f);
            drawer.DrawLine(1.906f, -4.029f,  1.906f, -3.803f);
            drawer.DrawLine(1.906f, -3.803f,  1.906f, -3.577f);
            drawer.DrawLine(1.906f, -3.577f,  1.906f, -3.35f);
            drawer.DrawLine(1.906f, -3.35f,  1.906f, -3.124f);
            // The inner edge here sits at x = 1.411 instead of 1.469. It runs from -3.088 to
            // -4.648, past the -4.518 point where the corner chord lands, so this side is not an
            // exact copy of the upper one.
            drawer.DrawLine(1.411f, -3.088f,  1.411f, -3.311f);
            drawer.DrawLine(1.411f, -3.311f,  1.411f, -3.534f);
            drawer.DrawLine(1.411f, -3.534f,  1.411f, -3.756f);
            drawer.DrawLine(1.411f, -3.756f,  1.411f, -3.979f);
            drawer.DrawLine(1.411f, -3.979f,  1.411f, -4.202f);
            drawer.DrawLine(1.411f, -4.202f,  1.411f, -4.425f);
            drawer.DrawLine(1.411f, -4.425f,  1.411f, -4.648f);
            // x = 0.313 from y -2.449 to -4.789, in ten chords of 0.234. After it comes the piece
            // from -2.038 to -2.449, which connects to the step from the x = 0 edge.
            drawer.DrawLine(0.313f, -2.449f, 0.313f, -2.683f);
            drawer.DrawLine(0.313f, -2.683f,  0.313f, -2.917f);
            drawer.DrawLine(0.313f, -2.917f,  0.313f, -3.151f);
            drawer.DrawLine(0.313f, -3.151f,  0.313f, -3.385f);
            drawer.DrawLine(0.313f, -3.385f,  0.313f, -3.619f);
            drawer.DrawLine(0.313f, -3.619f,  0.313f, -3.853f);
            drawer.DrawLine(0.313f, -3.853f,  0.313f, -4.087f);
            drawer.DrawLine(0.313f, -4.087f,  0.313f, -4.321f);
            drawer.DrawLine(0.313f, -4.321f,  0.313f, -4.555f);
            drawer.DrawLine(0.313f, -4.555f,  0.313f, -4.789f);
            drawer.DrawLine(0.313f, -2.038f, 0.313f, -2.243f);
            drawer.DrawLine(0.313f, -2.243f,  0.313f, -2.449f);
            drawer.DrawLine(0.28f, -1.964f,  0.313f, -2.038f);
            // Short corner chords, offset about 0.014 in x and 0.015 in y, turn the x = 1.906 edge
            // at each end. They lead onto the near-horizontal edges that run back to x = 1.469 and
            // x = 1.602.
            drawer.DrawLine(1.906f, 4.75f, 1.892f, 4.765f);
            drawer.DrawLine(1.892f, 3.377f, 1.906f, 3.392f);
            drawer.DrawLine(1.892f, 3.377f, 1.747f, 3.371f);
            drawer.DrawLine(1.747f, 3.371f, 1.602f, 3.365f);
            drawer.DrawLine(1.892f, 4.765f,  1.68f, 4.775f);
            drawer.DrawLine(1.68f, 4.775f,  1.469f, 4.784f);
            // Chain from (1.469, 4.784) out through (1.431, 4.817), (1.411, 4.916) and (1.294,
            // 5.015). Four chords of about 0.245 in x then run to (0.313, 5.058), the top end of
            // the x = 0.313 run.
            drawer.DrawLine(1.431f, 4.817f,  1.469f, 4.784f);
            drawer.DrawLine(1.431f, 4.817f,  1.411f, 4.916f);
            drawer.DrawLine(1.411f, 4.916f,  1.294f, 5.015f);
            drawer.DrawLine(1.294f, 5.015f,  1.049f, 5.026f);
            drawer.DrawLine(1.049f, 5.026f,  0.804f, 5.036f);
            drawer.DrawLine(0.804f, 5.036f,  0.558f, 5.047f);
            drawer.DrawLine(0.558f, 5.047f,  0.313f, 5.058f);
            // Same corner treatment for the lower copy, except that the near-horizontal edges end
            // at x = 1.411 to meet the inner edge drawn earlier.
            drawer.DrawLine(1.906f, -3.124f, 1.892f, -3.109f);
            drawer.DrawLine(1.892f, -4.497f, 1.906f, -4.482f);
            drawer.DrawLine(1.892f, -4.497f,  1.652f, -4.508f);
            drawer.DrawLine(1.652f, -4.508f,  1.411f, -4.518f);
            drawer.DrawLine(1.892f, -3.109f,  1.652f, -3.099f);
            drawer.DrawLine(1.652f, -3.099f,  1.411f, -3.088f);
            // Joins the lower end of the x = 1.411 edge to the bottom of the x = 0.313 run,
            // matching the upper chain from (1.294, 5.015).
            drawer.DrawLine(1.294f, -4.747f,  1.411f, -4.648f);
            drawer.DrawLine(1.294f, -4.747f,  1.049f, -4.757f);
            drawer.DrawLine(1.049f, -4.757f,  0.804f, -4.768f);
            drawer.DrawLine(0.804f, -4.768f,  0.558f, -4.779f);
            drawer.DrawLine(0.558f, -4.779f,  0.313f, -4.789f);
            // The outer edge near x = 2.882 is built from scattered pieces. It starts at (2.79,
            // -2.936) to (2.821, -2.854), swings through (2.867, -2.63) to (2.882, -2.402), and
            // runs in ten chords of 0.245 to y 0.046. A curve then carries it through (2.821,
            // 0.497) to (2.363, 0.871).
            drawer.DrawLine(2.79f, -2.936f,  2.821f, -2.854f);
            drawer.DrawLine(2.821f, 0.497f,  2.733f, 0.668f);
            drawer.DrawLine(2.733f, 0.668f,  2.584f, 0.789f);
            drawer.DrawLine(2.584f, 0.789f,  2.399f, 0.841f);
            drawer.DrawLine(2.363f, 0.871f, 2.399f, 0.841f);
            // Slanted edge from (1.854, 3.376) down to (2.363, 0.871), in eleven chords that each
            // move about 0.046 in x and 0.228 in y. Its top end sits next to the corner at (1.892,
            // 3.377).
            drawer.DrawLine(1.854f, 3.376f,  1.898f, 3.148f);
            drawer.DrawLine(1.898f, 3.148f,  1.942f, 2.919f);
            drawer.DrawLine(1.942f, 2.919f,  1.986f, 2.691f);
            drawer.DrawLine(1.986f, 2.691f,  2.032f, 2.463f);
            drawer.DrawLine(2.032f, 2.463f,  2.077f, 2.236f);
            drawer.DrawLine(2.077f, 2.236f,  2.124f, 2.008f);
            drawer.DrawLine(2.124f, 2.008f,  2.17f, 1.78f);
            drawer.DrawLine(2.17f, 1.78f,  2.218f, 1.553f);
            drawer.DrawLine(2.218f, 1.553f,  2.265f, 1.326f);
            drawer.DrawLine(2.265f, 1.326f,  2.314f, 1.098f);
            drawer.DrawLine(2.314f, 1.098f,  2.363f, 0.871f);
            drawer.DrawLine(2.821f, -2.854f,  2.867f, -2.63f);
            drawer.DrawLine(2.867f, -2.63f,  2.882f, -2.402f);
            drawer.DrawLine(2.882f, 0.046f,  2.867f, 0.273f);
            drawer.DrawLine(2.867f, 0.273f,  2.821f, 0.497f);
            drawer.DrawLine(2.882f, -2.402f,  2.882f, -2.157f);
            drawer.DrawLine(2.882f, -2.157f,  2.882f, -1.913f);
            drawer.DrawLine(2.882f, -1.913f,  2.882f, -1.668f);
            drawer.DrawLine(2.882f, -1.668f,  2.882f, -1.423f);
            drawer.DrawLine(2.882f, -1.423f,  2.882f, -1.178f);
            drawer.DrawLine(2.882f, -1.178f,  2.882f, -0.933f);
            drawer.DrawLine(2.882f, -0.933f,  2.882f, -0.689f);
            drawer.DrawLine(2.882f, -0.689f,  2.882f, -0.444f);
            drawer.DrawLine(2.882f, -0.444f,  2.882f, -0.199f);
            drawer.DrawLine(2.882f, -0.199f,  2.882f, 0.046f);
            // The lower feature spans x 2.106 to 4.097 and y -4.671 to -2.936. It has six
            // horizontals at -4.671, -4.567, -4.108, -3.498, -3.039 and -2.936, and a left edge at
            // x = 2.106 through all of them. Short chords lead from x 3.356 to the points (3.695,
            // -4.517) and (3.695, -3.089), and the right end is rounded.
            drawer.DrawLine(3.356f, -4.567f,  3.526f, -4.546f);
            drawer.DrawLine(3.526f, -4.546f,  3.695f, -4.517f);
            drawer.DrawLine(2.106f, -2.936f,  2.106f, -3.039f);
            drawer.DrawLine(3.356f, -3.039f,  3.106f, -3.039f);
            drawer.DrawLine(3.106f, -3.039f,  2.856f, -3.039f);
            drawer.DrawLine(2.856f, -3.039f,  2.606f, -3.039f);
            drawer.DrawLine(2.606f, -3.039f,  2.356f, -3.039f);
            drawer.DrawLine(2.356f, -3.039f,  2.106f, -3.039f);
            drawer.DrawLine(3.695f, -3.089f,  3.526f, -3.06f);
            drawer.DrawLine(3.526f, -3.06f,  3.356f, -3.039f);
            drawer.DrawLine(2.106f, -4.567f,  2.356f, -4.567f);
            drawer.DrawLine(2.356f, -4.567f,  2.606f, -4.567f);
            drawer.DrawLine(2.606f, -4.567f,  2.856f, -4.567f);
            drawer.DrawLine(2.856f, -4.567f,  3.106f, -4.567f);
            drawer.DrawLine(3.106f, -4.567f,  3.356f, -4.567f);
            drawer.DrawLine(2.106f, -4.567f,  2.106f, -4.671f);
            // The -3.498 and -4.108 horizontals use six chords of about 0.208 rather than five of
            // 0.25. A curve caps them on the right and bulges only to x 3.677.
            drawer.DrawLine(2.106f, -3.498f,  2.315f, -3.498f);
            drawer.DrawLine(2.315f, -3.498f,  2.523f, -3.498f);
            drawer.DrawLine(2.523f, -3.498f,  2.731f, -3.498f);
            drawer.DrawLine(2.731f, -3.498f,  2.94f, -3.498f);
            drawer.DrawLine(2.94f, -3.498f,  3.148f, -3.498f);
            drawer.DrawLine(3.148f, -3.498f,  3.356f, -3.498f);
            drawer.DrawLine(2.106f, -3.498f,  2.106f, -3.702f);
            drawer.DrawLine(2.106f, -3.702f,  2.106f, -3.905f);
            drawer.DrawLine(2.106f, -3.905f,  2.106f, -4.108f);
            drawer.DrawLine(3.356f, -4.108f,  3.148f, -4.108f);
            drawer.DrawLine(3.148f, -4.108f,  2.94f, -4.108f);
            drawer.DrawLine(2.94f, -4.108f,  2.731f, -4.108f);
            drawer.DrawLine(2.731f, -4.108f,  2.523f, -4.108f);
            drawer.DrawLine(2.523f, -4.108f,  2.315f, -4.108f);
            drawer.DrawLine(2.315f, -4.108f,  2.106f, -4.108f);
            drawer.DrawLine(3.356f, -3.498f,  3.549f, -3.552f);
            drawer.DrawLine(3.549f, -3.552f,  3.677f, -3.704f);
            drawer.DrawLine(3.677f, -3.704f,  3.677f, -3.902f);
            drawer.DrawLine(3.677f, -3.902f,  3.549f, -4.054f);
            drawer.DrawLine(3.549f, -4.054f,  3.356f, -4.108f);
            drawer.DrawLine(3.356f, -4.671f,  3.539f, -4.624f);
            drawer.DrawLine(3.539f, -4.624f,  3.695f, -4.517f);
            drawer.DrawLine(3.356f, -2.936f,  3.106f, -2.936f);
            drawer.DrawLine(3.106f, -2.936f,  2.856f, -2.936f);
            drawer.DrawLine(2.856f, -2.936f,  2.606f, -2.936f);
            drawer.DrawLine(2.606f, -2.936f,  2.356f, -2.936f);
            drawer.DrawLine(2.356f, -2.936f,  2.106f, -2.936f);
            drawer.DrawLine(3.695f, -3.089f,  3.539f, -2.982f);
            drawer.DrawLine(3.539f, -2.982f,  3.356f, -2.936f);
            drawer.DrawLine(3.356f, -4.671f,  3.106f, -4.671f);
            drawer.DrawLine(3.106f, -4.671f,  2.856f, -4.671f);
            drawer.DrawLine(2.856f, -4.671f,  2.606f, -4.671f);
            drawer.DrawLine(2.606f, -4.671f,  2.356f, -4.671f);
            drawer.DrawLine(2.356f, -4.671f,  2.106f, -4.671f);
            drawer.DrawLine(2.106f, -4.108f,  2.106f, -4.337f);
            drawer.DrawLine(2.106f, -4.337f,  2.106f, -4.567f);
            drawer.DrawLine(2.106f, -3.039f,  2.106f, -3.269f);
            drawer.DrawLine(2.106f, -3.269f,  2.106f, -3.498f);
            // Seven-chord curve from (3.695, -4.517) to (3.695, -3.089) that bulges out to x 4.097
            // and closes the outer right end of the lower feature.
            drawer.DrawLine(3.695f, -4.517f,  3.887f, -4.364f);
            drawer.DrawLine(3.887f, -4.364f,  4.025f, -4.161f);
            drawer.DrawLine(4.025f, -4.161f,  4.097f, -3.926f);
            drawer.DrawLine(4.097f, -3.926f,  4.097f, -3.68f);
            drawer.DrawLine(4.097f, -3.68f,  4.025f, -3.446f);
            drawer.DrawLine(4.025f, -3.446f,  3.887f, -3.243f);
            drawer.DrawLine(3.887f, -3.243f,  3.695f, -3.089f);
            // Two short horizontals at y -4.473 and -3.133 tie x = 2.106 to the x = 1.906 edge.
            // Both land inside that edge's -4.482 to -3.124 span.
            drawer.DrawLine(2.106f, -4.473f,  1.906f, -4.473f);
            drawer.DrawLine(2.106f, -3.133f,  1.906f, -3.133f);
            // Upper copy of the lower feature, with each y raised by about 7.875. For example,
            // -4.671 + 7.875 = 3.204 and -3.498 + 7.874 = 4.376. Its curves and chord counts match
            // the lower ones.
            drawer.DrawLine(3.356f, 3.307f, 3.526f, 3.329f);
            drawer.DrawLine(3.526f, 3.329f,  3.695f, 3.357f);
            drawer.DrawLine(2.106f, 4.939f,  2.106f, 4.835f);
            drawer.DrawLine(3.356f, 4.835f,  3.106f, 4.835f);
            drawer.DrawLine(3.106f, 4.835f,  2.856f, 4.835f);
            drawer.DrawLine(2.856f, 4.835f,  2.606f, 4.835f);
            drawer.DrawLine(2.606f, 4.835f,  2.356f, 4.835f);
            drawer.DrawLine(2.356f, 4.835f,  2.106f, 4.835f);
            drawer.DrawLine(3.695f, 4.786f,  3.526f, 4.814f);
            drawer.DrawLine(3.526f, 4.814f,  3.356f, 4.835f);
            drawer.DrawLine(2.106f, 3.307f,  2.356f, 3.307f);
            drawer.DrawLine(2.356f, 3.307f,  2.606f, 3.307f);
            drawer.DrawLine(2.606f, 3.307f,  2.856f, 3.307f);
            drawer.DrawLine(2.856f, 3.307f,  3.106f, 3.307f);
            drawer.DrawLine(3.106f, 3.307f,  3.356f, 3.307f);
            drawer.DrawLine(2.106f, 3.307f,  2.106f, 3.204f);
            drawer.DrawLine(2.106f, 4.376f,  2.356f, 4.376f);
            drawer.DrawLine(2.356f, 4.376f,  2.606f, 4.376f);
            drawer.DrawLine(2.606f, 4.376f,  2.856f, 4.376f);
            drawer.DrawLine(2.856f, 4.376f,  3.106f, 4.376f);
            drawer.DrawLine(3.106f, 4.376f,  3.356f, 4.376f);
            drawer.DrawLine(2.106f, 4.376f,  2.106f, 4.173f);
            drawer.DrawLine(2.106f, 4.173f,  2.106f, 3.97f);
            drawer.DrawLine(2.106f, 3.97f,  2.106f, 3.767f);
            drawer.DrawLine(3.356f, 3.767f,  3.106f, 3.767f);
            drawer.DrawLine(3.106f, 3.767f,  2.856f, 3.767f);
            drawer.DrawLine(2.856f, 3.767f,  2.606f, 3.767f);
            drawer.DrawLine(2.606f, 3.767f,  2.356f, 3.767f);
            drawer.DrawLine(2.356f, 3.767f,  2.106f, 3.767f);
            drawer.DrawLine(3.356f, 4.376f,  3.549f, 4.323f);
            drawer.DrawLine(3.549f, 4.323f,  3.677f, 4.17f);
            drawer.DrawLine(3.677f, 4.17f,  3.677f, 3.973f);
            drawer.DrawLine(3.677f, 3.973f,  3.549f, 3.82f);
            drawer.DrawLine(3.549f, 3.82f,  3.356f, 3.767f);
            drawer.DrawLine(3.356f, 3.204f,  3.539f, 3.251f);
            drawer.DrawLine(3.539f, 3.251f,  3.695f, 3.357f);
            drawer.DrawLine(3.356f, 4.939f,  3.106f, 4.939f);
            drawer.DrawLine(3.106f, 4.939f,  2.856f, 4.939f);
            drawer.DrawLine(2.856f, 4.939f,  2.606f, 4.939f);
            drawer.DrawLine(2.606f, 4.939f,  2.356f, 4.939f);
            drawer.DrawLine(2.356f, 4.939f,  2.106f, 4.939f);
            drawer.DrawLine(3.695f, 4.786f,  3.539f, 4.892f);
            drawer.DrawLine(3.539f, 4.892f,  3.356f, 4.939f);
            drawer.DrawLine(3.356f, 3.204f,  3.106f, 3.204f);
            drawer.DrawLine(3.106f, 3.204f,  2.856f, 3.204f);
            drawer.DrawLine(2.856f, 3.204f,  2.606f, 3.204f);
            drawer.DrawLine(2.606f, 3.204f,  2.356f, 3.204f);
            drawer.DrawLine(2.356f, 3.204f,  2.106f, 3.204f);
            drawer.DrawLine(2.106f, 3.767f,  2.106f, 3.537f);
            drawer.DrawLine(2.106f, 3.537f,  2.106f, 3.307f);
            drawer.DrawLine(2.106f, 4.835f,  2.106f, 4.606f);
            drawer.DrawLine(2.106f, 4.606f,  2.106f, 4.376f);
            drawer.DrawLine(3.695f, 3.357f,  3.887f, 3.511f);
            drawer.DrawLine(3.887f, 3.511f,  4.025f, 3.714f);
            drawer.DrawLine(4.025f, 3.714f,  4.097f, 3.949f);
            drawer.DrawLine(4.097f, 3.949f,  4.097f, 4.194f);
            drawer.DrawLine(4.097f, 4.194f,  4.025f, 4.429f);
            drawer.DrawLine(4.025f, 4.429f,  3.887f, 4.632f);
            drawer.DrawLine(3.887f, 4.632f,  3.695f, 4.786f);
            // Connectors at y 3.401 and 4.741 are the lower pair shifted by 7.874, and they tie
            // the upper feature to x = 1.906.
            drawer.DrawLine(2.106f, 3.401f,  1.906f, 3.401f);
            drawer.DrawLine(2.106f, 4.741f,  1.906f, 4.741f);
        }

        /// <summary>
        /// Builds a new one-entry list on every call, so a caller may add to or clear its list
        /// without affecting later calls. The only entry is ColorChart.Black.
        /// </summary>
        public override List<ColorDescription> GetColors()
        {
            return new List<ColorDescription>()
            {
                ColorChart.Black
            };
        }

        /// <summary>
        /// Rendering happens in two phases on the same drawer: a block is defined under Name, then
        /// placed.
        /// </summary>
        public override void Render(IDrawer3D drawer, Material3D material)
        {
            // Registers RenderSingle as the geometry of a block keyed by Name. This must come
            // before InsertBlock, which refers to the block by that same string.
            drawer.CreateBlock(Name, RenderSingle);
            // Save is paired with the Restore after InsertBlock, which brackets the material
            // change and the insert.
            drawer.Save();

            // The material handed to SetMaterial is what GetMaterial returns for the caller's
            // material, not the argument itself.
            drawer.SetMaterial(GetMaterial(material));
            drawer.InsertBlock(Name);
            drawer.Restore();
        }

        /// <summary>
        /// Public text, identical to GetLegendText; the "\r\n" splits it into two lines.
        /// </summary>
        public override string GetCommentText()
        {
            return "AISLE SAFETY\r\nPUSH-BUTTON LOCK";
        }

        /// <summary>
        /// Protected counterpart that returns the same literal. Any change to one of these strings
        /// needs the same change here to keep both texts in step.
        /// </summary>
        protected override string GetLegendText()
        {
            return "AISLE SAFETY\r\nPUSH-BUTTON LOCK";
        }
    }
}
