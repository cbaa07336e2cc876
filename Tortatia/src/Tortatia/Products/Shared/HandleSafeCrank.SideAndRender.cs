/*
 * Draws a part's flat side outline from fixed line segments and builds its 3D form as a reusable
 * block with a logo image on top. The logo is chosen by matching the requested material against a
 * three-entry palette. Render registers RenderSingleFull as a named block and inserts it under the
 * caller's material. It then moves the origin and draws the logo, all inside one Save/Restore
 * pair. The block adds a black disc to whatever RenderSingle draws. GetColors supplies the palette
 * Render searches, and the BOM comment and the legend both return LegendText.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
  /// <summary>
  /// This is a class defining rendering of the Handle Safe Crank. 
  /// </summary>
  public partial class HandleSafeCrank : HandleBlackProw
	{
    /// <summary>
    /// This function is responsible for rendering the 2D side view of the part.
    /// </summary>
    /// <param name="drawer"></param>
    public override void DrawSide(IGraphics2D drawer)
    {
      // Every coordinate here is a literal, and the drawer gets no transform or material change,
      // so the outline always lands at the same place in the drawer's current frame. Segments form
      // chains in which one segment's end point starts the next, though some runs are listed
      // end-first, such as 1.469, 7.784 down to 1.491, 6.737. Long straight edges are split into
      // equal steps and curves into short chords. Moving a vertex therefore means changing every
      // segment that shares it.
      drawer.DrawLine(1.906f, 6.393f, 1.906f, 6.619f);
      drawer.DrawLine(1.906f, 6.619f, 1.906f, 6.845f);
      drawer.DrawLine(1.906f, 6.845f, 1.906f, 7.072f);
      drawer.DrawLine(1.906f, 7.072f, 1.906f, 7.298f);
      drawer.DrawLine(1.906f, 7.298f, 1.906f, 7.524f);
      drawer.DrawLine(1.906f, 7.524f, 1.906f, 7.751f);
      drawer.DrawLine(1.602f, 6.365f, 1.538f, 6.549f);
      drawer.DrawLine(1.538f, 6.549f, 1.491f, 6.737f);
      drawer.DrawLine(1.469f, 7.784f, 1.469f, 7.547f);
      drawer.DrawLine(1.469f, 7.547f, 1.469f, 7.309f);
      drawer.DrawLine(1.469f, 7.309f, 1.469f, 7.072f);
      drawer.DrawLine(1.469f, 7.072f, 1.471f, 6.929f);
      drawer.DrawLine(1.471f, 6.929f, 1.48f, 6.787f);
      drawer.DrawLine(1.48f, 6.787f, 1.491f, 6.737f);
      drawer.DrawLine(0.313f, 8.058f, 0.313f, 7.812f);
      drawer.DrawLine(0.313f, 7.812f, 0.313f, 7.565f);
      drawer.DrawLine(0.313f, 7.565f, 0.313f, 7.318f);
      drawer.DrawLine(0.313f, 7.318f, 0.313f, 7.072f);
      // The x = 0.313 edge is drawn in pieces. This run goes from 2.822 up to 7.072 in 17 steps of
      // 0.25 (17 × 0.25 = 4.25). The run above covers 7.072 to 8.058, and the run below goes 2.822
      // down to 2.306 before bending to 0.28, 2.181.
      drawer.DrawLine(0.313f, 2.822f, 0.313f, 3.072f);
      drawer.DrawLine(0.313f, 3.072f, 0.313f, 3.322f);
      drawer.DrawLine(0.313f, 3.322f, 0.313f, 3.572f);
      drawer.DrawLine(0.313f, 3.572f, 0.313f, 3.822f);
      drawer.DrawLine(0.313f, 3.822f, 0.313f, 4.072f);
      drawer.DrawLine(0.313f, 4.072f, 0.313f, 4.322f);
      drawer.DrawLine(0.313f, 4.322f, 0.313f, 4.572f);
      drawer.DrawLine(0.313f, 4.572f, 0.313f, 4.822f);
      drawer.DrawLine(0.313f, 4.822f, 0.313f, 5.072f);
      drawer.DrawLine(0.313f, 5.072f, 0.313f, 5.322f);
      drawer.DrawLine(0.313f, 5.322f, 0.313f, 5.572f);
      drawer.DrawLine(0.313f, 5.572f, 0.313f, 5.822f);
      drawer.DrawLine(0.313f, 5.822f, 0.313f, 6.072f);
      drawer.DrawLine(0.313f, 6.072f, 0.313f, 6.322f);
      drawer.DrawLine(0.313f, 6.322f, 0.313f, 6.572f);
      drawer.DrawLine(0.313f, 6.572f, 0.313f, 6.822f);
      drawer.DrawLine(0.313f, 6.822f, 0.313f, 7.072f);
      drawer.DrawLine(0.28f, 2.181f, 0.267f, 2.16f);
      drawer.DrawLine(0.313f, 2.822f, 0.313f, 2.65f);
      drawer.DrawLine(0.313f, 2.65f, 0.313f, 2.478f);
      drawer.DrawLine(0.313f, 2.478f, 0.313f, 2.306f);
      drawer.DrawLine(0.313f, 2.306f, 0.28f, 2.181f);
      drawer.DrawLine(0.033f, 1.755f, 0.15f, 1.957f);
      drawer.DrawLine(0.15f, 1.957f, 0.267f, 2.16f);
      drawer.DrawLine(0.033f, 1.755f, 0f, 1.63f);
      // The x = 0 edge runs from -1.614 to 1.63 in steps of about 0.232 to 0.233, with a vertex at
      // 0, 0 where the lower and upper halves meet. The step into that vertex is 0.22.
      drawer.DrawLine(0f, -1.614f, 0f, -1.381f);
      drawer.DrawLine(0f, -1.381f, 0f, -1.149f);
      drawer.DrawLine(0f, -1.149f, 0f, -0.917f);
      drawer.DrawLine(0f, -0.917f, 0f, -0.685f);
      drawer.DrawLine(0f, -0.685f, 0f, -0.453f);
      drawer.DrawLine(0f, -0.453f, 0f, -0.22f);
      drawer.DrawLine(0f, -0.22f, 0f, 0f);
      drawer.DrawLine(0f, 0f, 0f, 0.233f);
      drawer.DrawLine(0f, 0.233f, 0f, 0.466f);
      drawer.DrawLine(0f, 0.466f, 0f, 0.698f);
      drawer.DrawLine(0f, 0.698f, 0f, 0.931f);
      drawer.DrawLine(0f, 0.931f, 0f, 1.164f);
      drawer.DrawLine(0f, 1.164f, 0f, 1.397f);
      drawer.DrawLine(0f, 1.397f, 0f, 1.63f);
      drawer.DrawLine(0f, -1.614f, 0.033f, -1.696f);
      drawer.DrawLine(0.033f, -1.696f, 0.071f, -1.738f);
      drawer.DrawLine(0.071f, -1.738f, 0.174f, -1.852f);
      drawer.DrawLine(0.174f, -1.852f, 0.28f, -1.964f);
      // This lower x = 1.906 edge (y -5.982 to -4.624) and the x = 1.411 edge after it use steps
      // of about 0.226 and 0.223. Each ends at a corner segment drawn further down.
      drawer.DrawLine(1.906f, -5.982f, 1.906f, -5.756f);
      drawer.DrawLine(1.906f, -5.756f, 1.906f, -5.53f);
      drawer.DrawLine(1.906f, -5.53f, 1.906f, -5.303f);
      drawer.DrawLine(1.906f, -5.303f, 1.906f, -5.077f);
      drawer.DrawLine(1.906f, -5.077f, 1.906f, -4.851f);
      drawer.DrawLine(1.906f, -4.851f, 1.906f, -4.624f);
      drawer.DrawLine(1.411f, -4.588f, 1.411f, -4.811f);
      drawer.DrawLine(1.411f, -4.811f, 1.411f, -5.034f);
      drawer.DrawLine(1.411f, -5.034f, 1.411f, -5.257f);
      drawer.DrawLine(1.411f, -5.257f, 1.411f, -5.479f);
      drawer.DrawLine(1.411f, -5.479f, 1.411f, -5.702f);
      drawer.DrawLine(1.411f, -5.702f, 1.411f, -5.925f);
      drawer.DrawLine(1.411f, -5.925f, 1.411f, -6.148f);
      drawer.DrawLine(0.313f, -4.449f, 0.313f, -4.679f);
      drawer.DrawLine(0.313f, -4.679f, 0.313f, -4.909f);
      drawer.DrawLine(0.313f, -4.909f, 0.313f, -5.139f);
      drawer.DrawLine(0.313f, -5.139f, 0.313f, -5.369f);
      drawer.DrawLine(0.313f, -5.369f, 0.313f, -5.599f);
      drawer.DrawLine(0.313f, -5.599f, 0.313f, -5.829f);
      drawer.DrawLine(0.313f, -5.829f, 0.313f, -6.059f);
      drawer.DrawLine(0.313f, -6.059f, 0.313f, -6.29f);
      drawer.DrawLine(0.313f, -4.449f, 0.313f, -4.199f);
      drawer.DrawLine(0.313f, -4.199f, 0.313f, -3.949f);
      drawer.DrawLine(0.313f, -3.949f, 0.313f, -3.699f);
      drawer.DrawLine(0.313f, -3.699f, 0.313f, -3.449f);
      drawer.DrawLine(0.313f, -3.449f, 0.313f, -3.199f);
      drawer.DrawLine(0.313f, -3.199f, 0.313f, -2.949f);
      drawer.DrawLine(0.313f, -2.949f, 0.313f, -2.699f);
      drawer.DrawLine(0.313f, -2.699f, 0.313f, -2.449f);
      drawer.DrawLine(0.313f, -2.038f, 0.313f, -2.243f);
      drawer.DrawLine(0.313f, -2.243f, 0.313f, -2.449f);
      drawer.DrawLine(0.28f, -1.964f, 0.313f, -2.038f);
      // Short corner pieces close the x = 1.906 edge onto near-horizontal runs. The lower corner
      // leads to 1.602, 6.365. The upper one leads to 1.469, 7.784 and then along the top to
      // 0.313, 8.058, where the x = 0.313 edge starts.
      drawer.DrawLine(1.906f, 7.751f, 1.892f, 7.766f);
      drawer.DrawLine(1.892f, 6.378f, 1.906f, 6.393f);
      drawer.DrawLine(1.892f, 6.378f, 1.747f, 6.371f);
      drawer.DrawLine(1.747f, 6.371f, 1.602f, 6.365f);
      drawer.DrawLine(1.892f, 7.766f, 1.68f, 7.775f);
      drawer.DrawLine(1.68f, 7.775f, 1.469f, 7.784f);
      drawer.DrawLine(1.431f, 7.817f, 1.469f, 7.784f);
      drawer.DrawLine(1.431f, 7.817f, 1.411f, 7.916f);
      drawer.DrawLine(1.411f, 7.916f, 1.294f, 8.015f);
      drawer.DrawLine(1.294f, 8.015f, 1.049f, 8.026f);
      drawer.DrawLine(1.049f, 8.026f, 0.804f, 8.037f);
      drawer.DrawLine(0.804f, 8.037f, 0.558f, 8.047f);
      drawer.DrawLine(0.558f, 8.047f, 0.313f, 8.058f);
      // These calls, together with the slanted runs, the x = 2.882 edge and its rounded ends, link
      // into one chain from 1.713, -4.601 up to 1.491, 6.737, even though the calls are scattered
      // through the method. For example, 2.107, -3.21 is shared by the end of the slanted run and
      // this segment.
      drawer.DrawLine(2.389f, -3.198f, 2.248f, -3.204f);
      drawer.DrawLine(2.248f, -3.204f, 2.107f, -3.21f);
      drawer.DrawLine(1.906f, -4.624f, 1.892f, -4.609f);
      drawer.DrawLine(1.892f, -5.997f, 1.906f, -5.982f);
      drawer.DrawLine(1.892f, -5.997f, 1.652f, -6.008f);
      drawer.DrawLine(1.652f, -6.008f, 1.411f, -6.018f);
      drawer.DrawLine(1.892f, -4.609f, 1.652f, -4.599f);
      drawer.DrawLine(1.652f, -4.599f, 1.411f, -4.588f);
      drawer.DrawLine(1.294f, -6.247f, 1.411f, -6.148f);
      drawer.DrawLine(1.294f, -6.247f, 1.049f, -6.257f);
      drawer.DrawLine(1.049f, -6.257f, 0.804f, -6.268f);
      drawer.DrawLine(0.804f, -6.268f, 0.558f, -6.279f);
      drawer.DrawLine(0.558f, -6.279f, 0.313f, -6.29f);
      drawer.DrawLine(2.389f, -3.198f, 2.578f, -3.149f);
      drawer.DrawLine(2.578f, -3.149f, 2.731f, -3.027f);
      drawer.DrawLine(2.731f, -3.027f, 2.821f, -2.854f);
      drawer.DrawLine(2.821f, 0.497f, 2.733f, 0.668f);
      drawer.DrawLine(2.733f, 0.668f, 2.584f, 0.789f);
      drawer.DrawLine(2.584f, 0.789f, 2.399f, 0.841f);
      drawer.DrawLine(2.363f, 0.871f, 2.399f, 0.841f);
      drawer.DrawLine(2.272f, 1.341f, 2.311f, 1.105f);
      drawer.DrawLine(2.311f, 1.105f, 2.363f, 0.871f);
      drawer.DrawLine(1.62f, 5.946f, 1.646f, 5.76f);
      // The slanted edge is drawn as two runs from the shared vertex 1.9, 3.963. This run goes
      // down to 2.272, 1.341 in steps of about 0.238 in y. The other run goes up to 1.646, 5.76 in
      // steps of about 0.225.
      drawer.DrawLine(1.9f, 3.963f, 1.934f, 3.724f);
      drawer.DrawLine(1.934f, 3.724f, 1.968f, 3.486f);
      drawer.DrawLine(1.968f, 3.486f, 2.002f, 3.248f);
      drawer.DrawLine(2.002f, 3.248f, 2.035f, 3.009f);
      drawer.DrawLine(2.035f, 3.009f, 2.069f, 2.771f);
      drawer.DrawLine(2.069f, 2.771f, 2.103f, 2.533f);
      drawer.DrawLine(2.103f, 2.533f, 2.137f, 2.294f);
      drawer.DrawLine(2.137f, 2.294f, 2.17f, 2.056f);
      drawer.DrawLine(2.17f, 2.056f, 2.204f, 1.818f);
      drawer.DrawLine(2.204f, 1.818f, 2.238f, 1.579f);
      drawer.DrawLine(2.238f, 1.579f, 2.272f, 1.341f);
      drawer.DrawLine(1.602f, 6.194f, 1.62f, 5.946f);
      drawer.DrawLine(1.602f, 6.365f, 1.602f, 6.194f);
      drawer.DrawLine(2.821f, -2.854f, 2.867f, -2.63f);
      drawer.DrawLine(2.867f, -2.63f, 2.882f, -2.402f);
      drawer.DrawLine(2.882f, 0.046f, 2.867f, 0.273f);
      drawer.DrawLine(2.867f, 0.273f, 2.821f, 0.497f);
      drawer.DrawLine(2.882f, -2.402f, 2.882f, -2.157f);
      drawer.DrawLine(2.882f, -2.157f, 2.882f, -1.913f);
      drawer.DrawLine(2.882f, -1.913f, 2.882f, -1.668f);
      drawer.DrawLine(2.882f, -1.668f, 2.882f, -1.423f);
      drawer.DrawLine(2.882f, -1.423f, 2.882f, -1.178f);
      drawer.DrawLine(2.882f, -1.178f, 2.882f, -0.933f);
      drawer.DrawLine(2.882f, -0.933f, 2.882f, -0.689f);
      drawer.DrawLine(2.882f, -0.689f, 2.882f, -0.444f);
      drawer.DrawLine(2.882f, -0.444f, 2.882f, -0.199f);
      drawer.DrawLine(2.882f, -0.199f, 2.882f, 0.046f);
      // This run starts at 1.713, -4.601, which is not the end of another segment. It lies on the
      // segment from 1.892, -4.609 to 1.652, -4.599, near its middle.
      drawer.DrawLine(1.713f, -4.601f, 1.778f, -4.37f);
      drawer.DrawLine(1.778f, -4.37f, 1.844f, -4.138f);
      drawer.DrawLine(1.844f, -4.138f, 1.91f, -3.906f);
      drawer.DrawLine(1.91f, -3.906f, 1.975f, -3.674f);
      drawer.DrawLine(1.975f, -3.674f, 2.041f, -3.442f);
      drawer.DrawLine(2.041f, -3.442f, 2.107f, -3.21f);
      // The feature between x 2.106 and 4.097 and y -6.171 to -4.436 is the outline drawn later
      // for y 6.204 to 7.939, shifted 12.375 in y. For example, 2.106, -6.067 maps to 2.106,
      // 6.308. The two stay matched only if both are edited together.
      drawer.DrawLine(3.356f, -6.067f, 3.526f, -6.046f);
      drawer.DrawLine(3.526f, -6.046f, 3.695f, -6.017f);
      drawer.DrawLine(2.106f, -4.436f, 2.106f, -4.539f);
      drawer.DrawLine(3.356f, -4.539f, 3.106f, -4.539f);
      drawer.DrawLine(3.106f, -4.539f, 2.856f, -4.539f);
      drawer.DrawLine(2.856f, -4.539f, 2.606f, -4.539f);
      drawer.DrawLine(2.606f, -4.539f, 2.356f, -4.539f);
      drawer.DrawLine(2.356f, -4.539f, 2.106f, -4.539f);
      drawer.DrawLine(3.695f, -4.589f, 3.526f, -4.56f);
      drawer.DrawLine(3.526f, -4.56f, 3.356f, -4.539f);
      drawer.DrawLine(2.106f, -6.067f, 2.356f, -6.067f);
      drawer.DrawLine(2.356f, -6.067f, 2.606f, -6.067f);
      drawer.DrawLine(2.606f, -6.067f, 2.856f, -6.067f);
      drawer.DrawLine(2.856f, -6.067f, 3.106f, -6.067f);
      drawer.DrawLine(3.106f, -6.067f, 3.356f, -6.067f);
      drawer.DrawLine(2.106f, -6.067f, 2.106f, -6.171f);
      // The runs at y -4.999 and -5.608 each span x 2.106 to 3.356 in six steps of about 0.208.
      // They are closed at x 3.356 by a five-chord curve that reaches out to x 3.677.
      drawer.DrawLine(2.106f, -4.999f, 2.315f, -4.999f);
      drawer.DrawLine(2.315f, -4.999f, 2.523f, -4.999f);
      drawer.DrawLine(2.523f, -4.999f, 2.731f, -4.999f);
      drawer.DrawLine(2.731f, -4.999f, 2.94f, -4.999f);
      drawer.DrawLine(2.94f, -4.999f, 3.148f, -4.999f);
      drawer.DrawLine(3.148f, -4.999f, 3.356f, -4.999f);
      drawer.DrawLine(2.106f, -4.999f, 2.106f, -5.202f);
      drawer.DrawLine(2.106f, -5.202f, 2.106f, -5.405f);
      drawer.DrawLine(2.106f, -5.405f, 2.106f, -5.608f);
      drawer.DrawLine(3.356f, -5.608f, 3.148f, -5.608f);
      drawer.DrawLine(3.148f, -5.608f, 2.94f, -5.608f);
      drawer.DrawLine(2.94f, -5.608f, 2.731f, -5.608f);
      drawer.DrawLine(2.731f, -5.608f, 2.523f, -5.608f);
      drawer.DrawLine(2.523f, -5.608f, 2.315f, -5.608f);
      drawer.DrawLine(2.315f, -5.608f, 2.106f, -5.608f);
      drawer.DrawLine(3.356f, -4.999f, 3.549f, -5.052f);
      drawer.DrawLine(3.549f, -5.052f, 3.677f, -5.204f);
      drawer.DrawLine(3.677f, -5.204f, 3.677f, -5.402f);
      drawer.DrawLine(3.677f, -5.402f, 3.549f, -5.554f);
      drawer.DrawLine(3.549f, -5.554f, 3.356f, -5.608f);
      drawer.DrawLine(3.356f, -6.171f, 3.539f, -6.124f);
      drawer.DrawLine(3.539f, -6.124f, 3.695f, -6.017f);
      drawer.DrawLine(3.356f, -4.436f, 3.106f, -4.436f);
      drawer.DrawLine(3.106f, -4.436f, 2.856f, -4.436f);
      drawer.DrawLine(2.856f, -4.436f, 2.606f, -4.436f);
      drawer.DrawLine(2.606f, -4.436f, 2.356f, -4.436f);
      drawer.DrawLine(2.356f, -4.436f, 2.106f, -4.436f);
      drawer.DrawLine(3.695f, -4.589f, 3.539f, -4.482f);
      drawer.DrawLine(3.539f, -4.482f, 3.356f, -4.436f);
      drawer.DrawLine(3.356f, -6.171f, 3.106f, -6.171f);
      drawer.DrawLine(3.106f, -6.171f, 2.856f, -6.171f);
      drawer.DrawLine(2.856f, -6.171f, 2.606f, -6.171f);
      drawer.DrawLine(2.606f, -6.171f, 2.356f, -6.171f);
      drawer.DrawLine(2.356f, -6.171f, 2.106f, -6.171f);
      drawer.DrawLine(2.106f, -5.608f, 2.106f, -5.838f);
      drawer.DrawLine(2.106f, -5.838f, 2.106f, -6.067f);
      drawer.DrawLine(2.106f, -4.539f, 2.106f, -4.769f);
      drawer.DrawLine(2.106f, -4.769f, 2.106f, -4.999f);
      // The outer curve runs from 3.695, -6.017 round to 3.695, -4.589 and reaches x 4.097 between
      // y -5.426 and -5.18. Two shorter curves from the horizontal edges end at those same two
      // points.
      drawer.DrawLine(3.695f, -6.017f, 3.887f, -5.864f);
      drawer.DrawLine(3.887f, -5.864f, 4.025f, -5.661f);
      drawer.DrawLine(4.025f, -5.661f, 4.097f, -5.426f);
      drawer.DrawLine(4.097f, -5.426f, 4.097f, -5.18f);
      drawer.DrawLine(4.097f, -5.18f, 4.025f, -4.946f);
      drawer.DrawLine(4.025f, -4.946f, 3.887f, -4.743f);
      drawer.DrawLine(3.887f, -4.743f, 3.695f, -4.589f);
      // These ticks tie the feature's left side at x 2.106 to the x = 1.906 edge at y -5.973 and
      // -4.633, which are 1.34 apart. The upper copy's ticks at 6.402 and 7.742 keep the same gap.
      drawer.DrawLine(2.106f, -5.973f, 1.906f, -5.973f);
      drawer.DrawLine(2.106f, -4.633f, 1.906f, -4.633f);
      drawer.DrawLine(3.356f, 6.308f, 3.526f, 6.329f);
      drawer.DrawLine(3.526f, 6.329f, 3.695f, 6.358f);
      drawer.DrawLine(2.106f, 7.939f, 2.106f, 7.836f);
      drawer.DrawLine(3.356f, 7.836f, 3.106f, 7.836f);
      drawer.DrawLine(3.106f, 7.836f, 2.856f, 7.836f);
      drawer.DrawLine(2.856f, 7.836f, 2.606f, 7.836f);
      drawer.DrawLine(2.606f, 7.836f, 2.356f, 7.836f);
      drawer.DrawLine(2.356f, 7.836f, 2.106f, 7.836f);
      drawer.DrawLine(3.695f, 7.786f, 3.526f, 7.815f);
      drawer.DrawLine(3.526f, 7.815f, 3.356f, 7.836f);
      drawer.DrawLine(2.106f, 6.308f, 2.356f, 6.308f);
      drawer.DrawLine(2.356f, 6.308f, 2.606f, 6.308f);
      drawer.DrawLine(2.606f, 6.308f, 2.856f, 6.308f);
      drawer.DrawLine(2.856f, 6.308f, 3.106f, 6.308f);
      drawer.DrawLine(3.106f, 6.308f, 3.356f, 6.308f);
      drawer.DrawLine(2.106f, 6.308f, 2.106f, 6.204f);
      drawer.DrawLine(2.106f, 7.376f, 2.356f, 7.376f);
      drawer.DrawLine(2.356f, 7.376f, 2.606f, 7.376f);
      drawer.DrawLine(2.606f, 7.376f, 2.856f, 7.376f);
      drawer.DrawLine(2.856f, 7.376f, 3.106f, 7.376f);
      drawer.DrawLine(3.106f, 7.376f, 3.356f, 7.376f);
      drawer.DrawLine(2.106f, 7.376f, 2.106f, 7.173f);
      drawer.DrawLine(2.106f, 7.173f, 2.106f, 6.97f);
      drawer.DrawLine(2.106f, 6.97f, 2.106f, 6.767f);
      drawer.DrawLine(3.356f, 6.767f, 3.106f, 6.767f);
      drawer.DrawLine(3.106f, 6.767f, 2.856f, 6.767f);
      drawer.DrawLine(2.856f, 6.767f, 2.606f, 6.767f);
      drawer.DrawLine(2.606f, 6.767f, 2.356f, 6.767f);
      drawer.DrawLine(2.356f, 6.767f, 2.106f, 6.767f);
      drawer.DrawLine(3.356f, 7.376f, 3.549f, 7.323f);
      drawer.DrawLine(3.549f, 7.323f, 3.677f, 7.171f);
      drawer.DrawLine(3.677f, 7.171f, 3.677f, 6.973f);
      drawer.DrawLine(3.677f, 6.973f, 3.549f, 6.821f);
      drawer.DrawLine(3.549f, 6.821f, 3.356f, 6.767f);
      drawer.DrawLine(3.356f, 6.204f, 3.539f, 6.251f);
      drawer.DrawLine(3.539f, 6.251f, 3.695f, 6.358f);
      drawer.DrawLine(3.356f, 7.939f, 3.106f, 7.939f);
      drawer.DrawLine(3.106f, 7.939f, 2.856f, 7.939f);
      drawer.DrawLine(2.856f, 7.939f, 2.606f, 7.939f);
      drawer.DrawLine(2.606f, 7.939f, 2.356f, 7.939f);
      drawer.DrawLine(2.356f, 7.939f, 2.106f, 7.939f);
      drawer.DrawLine(3.695f, 7.786f, 3.539f, 7.893f);
      drawer.DrawLine(3.539f, 7.893f, 3.356f, 7.939f);
      drawer.DrawLine(3.356f, 6.204f, 3.106f, 6.204f);
      drawer.DrawLine(3.106f, 6.204f, 2.856f, 6.204f);
      drawer.DrawLine(2.856f, 6.204f, 2.606f, 6.204f);
      drawer.DrawLine(2.606f, 6.204f, 2.356f, 6.204f);
      drawer.DrawLine(2.356f, 6.204f, 2.106f, 6.204f);
      drawer.DrawLine(2.106f, 6.767f, 2.106f, 6.537f);
      drawer.DrawLine(2.106f, 6.537f, 2.106f, 6.308f);
      drawer.DrawLine(2.106f, 7.836f, 2.106f, 7.606f);
      drawer.DrawLine(2.106f, 7.606f, 2.106f, 7.376f);
      drawer.DrawLine(3.695f, 6.358f, 3.887f, 6.511f);
      drawer.DrawLine(3.887f, 6.511f, 4.025f, 6.714f);
      drawer.DrawLine(4.025f, 6.714f, 4.097f, 6.949f);
      drawer.DrawLine(4.097f, 6.949f, 4.097f, 7.195f);
      drawer.DrawLine(4.097f, 7.195f, 4.025f, 7.429f);
      drawer.DrawLine(4.025f, 7.429f, 3.887f, 7.632f);
      drawer.DrawLine(3.887f, 7.632f, 3.695f, 7.786f);
      drawer.DrawLine(2.106f, 6.402f, 1.906f, 6.402f);
      drawer.DrawLine(2.106f, 7.742f, 1.906f, 7.742f);
      drawer.DrawLine(1.9f, 3.963f, 1.868f, 4.187f);
      drawer.DrawLine(1.868f, 4.187f, 1.837f, 4.412f);
      drawer.DrawLine(1.837f, 4.412f, 1.805f, 4.637f);
      drawer.DrawLine(1.805f, 4.637f, 1.773f, 4.861f);
      drawer.DrawLine(1.773f, 4.861f, 1.741f, 5.086f);
      drawer.DrawLine(1.741f, 5.086f, 1.709f, 5.311f);
      drawer.DrawLine(1.709f, 5.311f, 1.678f, 5.535f);
      drawer.DrawLine(1.678f, 5.535f, 1.646f, 5.76f);
    }

    /// <summary>
    /// Builds a new list on each call, in the order Black, TortatiaRed, TortatiaGreen. Render
    /// searches this list for the entry whose Material3D equals its material, so every material
    /// passed to Render needs an entry here.
    /// </summary>
    public override System.Collections.Generic.List<ColorDescription> GetColors()
    {
      return new System.Collections.Generic.List<ColorDescription>() { ColorChart.Black, ColorChart.TortatiaRed, ColorChart.TortatiaGreen };
    }

    /// <summary>
    /// This function describes the 3D rendering of the part.
    /// </summary>
    /// <param name="drawer"></param>
    /// <param name="material"></param>
    public override void Render(IDrawer3D drawer, Material3D material)
    {
      // The block is registered under HandleSafeCrank.Name before InsertBlock asks for that same
      // name. Everything after Save is undone by the closing Restore.
      drawer.CreateBlock(HandleSafeCrank.Name, RenderSingleFull);
      drawer.Save();
      // The caller's material goes through GetMaterial before it is set. The disc inside the block
      // sets its own black material.
      drawer.SetMaterial(GetMaterial(material));
      drawer.InsertBlock(HandleSafeCrank.Name);
      // This comes after InsertBlock, so it moves only the logo. The -0.5625 offset is half of the
      // 1.125 width and height given to DrawImage. The z value 2.9375 is 0.125 above the 2.8125
      // offset used for the disc.
      drawer.Translate(-0.5625, -0.5625, 2.9375);
      // List.Find returns the first entry whose Material3D == material, or null when none matches,
      // and reading Name from null throws. With the list as shown, material must therefore be one
      // of the three palette materials.
      string colorName = GetColors().Find(x => x.Material3D == material).Name;

      // Black and TortatiaRed share the standard logo, and only TortatiaGreen gets the green
      // variant. A name matching none of the three draws no logo, but the block and the
      // Save/Restore pair still run.
      if (ColorChart.Black.IsColor(colorName) || ColorChart.TortatiaRed.IsColor(colorName))
      {
        drawer.DrawImage(TortatiaResources.Tortatia_Logo, 1.125, 1.125);
      }
      if (ColorChart.TortatiaGreen.IsColor(colorName))
      {
        drawer.DrawImage(TortatiaResources.Tortatia_Logo_Green, 1.125, 1.125);
      }
      // Returns the drawer to the state saved above, dropping the material and translation set
      // inside Render.
      drawer.Restore();
    }

    /// <summary>
    /// This is the first line of text in the 'Comment' column of the BOM output. The default configuration allows this field to be editted in the UI. 
    /// </summary>
    /// <returns></returns>
    public override string GetCommentText()
			{
      // Returns the same LegendText as GetLegendText, so the BOM comment and the legend show the
      // same text.
      return LegendText;
			}

    protected override string GetLegendText()
    {
      return LegendText;
    }

    /// <summary>
    /// This is the static callback given to CreateBlock. It draws whatever RenderSingle draws, then
    /// a cylinder shifted 2.8125 along z with arguments 1.175, 1.175, 0.1. The Save/Restore keeps
    /// the black material and the shift from carrying past the disc.
    /// </summary>
    private static void RenderSingleFull(IDrawer3D drawer)
		{
			RenderSingle(drawer);
			drawer.Save();
			// The material is looked up by the Black entry's name, so the disc is black whichever
			// palette colour Render received.
			drawer.SetMaterial(ColorChart.GetMaterial(ColorChart.Black.Name));
			drawer.Translate(0, 0, 2.8125);
			drawer.DrawCylinder(1.175, 1.175, 0.1);
			drawer.Restore();
		}
	}
}
