/*
 * Draws the front view of a floor as a row of identical 36-unit-wide sections, each a fixed
 * pattern of short straight strokes. DrawFront turns Width into a whole number of sections by
 * rounding up. It then calls DrawFrontSection once per section, shifting the drawer's origin 36
 * units along x after each call. DrawFrontSection uses constant local coordinates only, x from 0
 * to 36 and y from 0 down to -12, so the caller's Translate alone decides where each copy lands.
 * The Save and Restore calls bracket the loop, and the Translate calls between them add up.
 */
using Foundation.Drawing;
using MoDraw;
using System;

namespace Tortatia.Products.SafeRAK2
{
    /// <summary>
    /// A Product whose only own state is Width; the front drawing depends on nothing else in this
    /// class.
    /// </summary>
    public class Floor : Product
    {
        /// <summary>
        /// Read only by DrawFront, which turns it into a section count. Nothing checks it: zero,
        /// any negative value and NaN all give a count with no loop iterations, so nothing is
        /// drawn.
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// Draws enough 36-unit sections to reach at least Width, so the drawing can run up to just
        /// under 36 units past Width. For example, Width 36.01 gives two sections spanning 72
        /// units.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            // Rounds up to whole sections: Width 72 gives exactly 2, while Width 80 gives 80 / 36
            // = 2.22, rounded up to 3, covering 108 units. The result stays a double; the int loop
            // counter is compared against it.
            var length = Math.Ceiling(this.Width / 36d);
            // Paired with the Restore after the loop; every Translate issued by the loop falls
            // between the two calls.
            drawer.Save();
            // Runs ceil(Width / 36) times; a count of 0 or -0 (from any Width of 0 or below) skips
            // the body entirely.
            for (int i = 0; i < length; i++)
            {
                // Draws one section at the current origin. The first section sits at the position
                // the drawer had on entry; section i sits 36 * i units further along x.
                DrawFrontSection(drawer);
                // The shift equals the section width, so one section's right end (x = 36) lands on
                // the next section's left end (x = 0). The frame lines therefore join into
                // continuous runs. The shifts add up: after three sections the origin has moved
                // 108 units.
                drawer.Translate(36, 0);
            }
            // Closes the Save above, after the final section and its trailing Translate.
            drawer.Restore();
        }
        /// <summary>
        /// Draws one section in fixed local coordinates. It takes no instance state, which is why
        /// it can be static. Only the two horizontal frame edges are drawn, at y = 0 and y = -12;
        /// there are no vertical edges at x = 0 or x = 36. After them come a set of small
        /// triangles. Every line, frame and triangle alike, is built from many short DrawLine
        /// segments of about a quarter unit each rather than one call per edge.
        /// </summary>
        private static void DrawFrontSection(IDrawer drawer)
        {
            //frame 
            drawer.DrawLine(36, 0, 35.752f, 0);
            // The top edge runs right to left in 145 equal steps of 36 / 145 ≈ 0.24828. Each point
            // is 36 − k·0.24828 rounded to three decimals, for k from 0 to 145. For example, k = 1
            // gives 35.752, k = 2 gives 35.50345, rounded to 35.503, and k = 144 gives 0.248,
            // before the last step reaches 0.
            drawer.DrawLine(35.752f, 0, 35.503f, 0);
            drawer.DrawLine(35.503f, 0, 35.255f, 0);
            drawer.DrawLine(35.255f, 0, 35.007f, 0);
            drawer.DrawLine(35.007f, 0, 34.759f, 0);
            drawer.DrawLine(34.759f, 0, 34.51f, 0);
            drawer.DrawLine(34.51f, 0, 34.262f, 0);
            drawer.DrawLine(34.262f, 0, 34.014f, 0);
            drawer.DrawLine(34.014f, 0, 33.766f, 0);
            drawer.DrawLine(33.766f, 0, 33.517f, 0);
            drawer.DrawLine(33.517f, 0, 33.269f, 0);
            drawer.DrawLine(33.269f, 0, 33.021f, 0);
            drawer.DrawLine(33.021f, 0, 32.772f, 0);
            drawer.DrawLine(32.772f, 0, 32.524f, 0);
            drawer.DrawLine(32.524f, 0, 32.276f, 0);
            drawer.DrawLine(32.276f, 0, 32.028f, 0);
            drawer.DrawLine(32.028f, 0, 31.779f, 0);
            drawer.DrawLine(31.779f, 0, 31.531f, 0);
            drawer.DrawLine(31.531f, 0, 31.283f, 0);
            drawer.DrawLine(31.283f, 0, 31.034f, 0);
            drawer.DrawLine(31.034f, 0, 30.786f, 0);
            drawer.DrawLine(30.786f, 0, 30.538f, 0);
            drawer.DrawLine(30.538f, 0, 30.29f, 0);
            drawer.DrawLine(30.29f, 0, 30.041f, 0);
            drawer.DrawLine(30.041f, 0, 29.793f, 0);
            drawer.DrawLine(29.793f, 0, 29.545f, 0);
            drawer.DrawLine(29.545f, 0, 29.297f, 0);
            drawer.DrawLine(29.297f, 0, 29.048f, 0);
            drawer.DrawLine(29.048f, 0, 28.8f, 0);
            drawer.DrawLine(28.8f, 0, 28.552f, 0);
            drawer.DrawLine(28.552f, 0, 28.303f, 0);
            drawer.DrawLine(28.303f, 0, 28.055f, 0);
            drawer.DrawLine(28.055f, 0, 27.807f, 0);
            drawer.DrawLine(27.807f, 0, 27.559f, 0);
            drawer.DrawLine(27.559f, 0, 27.31f, 0);
            drawer.DrawLine(27.31f, 0, 27.062f, 0);
            drawer.DrawLine(27.062f, 0, 26.814f, 0);
            drawer.DrawLine(26.814f, 0, 26.565f, 0);
            drawer.DrawLine(26.565f, 0, 26.317f, 0);
            drawer.DrawLine(26.317f, 0, 26.069f, 0);
            drawer.DrawLine(26.069f, 0, 25.821f, 0);
            drawer.DrawLine(25.821f, 0, 25.572f, 0);
            drawer.DrawLine(25.572f, 0, 25.324f, 0);
            drawer.DrawLine(25.324f, 0, 25.076f, 0);
            drawer.DrawLine(25.076f, 0, 24.828f, 0);
            drawer.DrawLine(24.828f, 0, 24.579f, 0);
            drawer.DrawLine(24.579f, 0, 24.331f, 0);
            drawer.DrawLine(24.331f, 0, 24.083f, 0);
            drawer.DrawLine(24.083f, 0, 23.834f, 0);
            drawer.DrawLine(23.834f, 0, 23.586f, 0);
            drawer.DrawLine(23.586f, 0, 23.338f, 0);
            drawer.DrawLine(23.338f, 0, 23.09f, 0);
            drawer.DrawLine(23.09f, 0, 22.841f, 0);
            drawer.DrawLine(22.841f, 0, 22.593f, 0);
            drawer.DrawLine(22.593f, 0, 22.345f, 0);
            drawer.DrawLine(22.345f, 0, 22.096f, 0);
            drawer.DrawLine(22.096f, 0, 21.848f, 0);
            drawer.DrawLine(21.848f, 0, 21.6f, 0);
            drawer.DrawLine(21.6f, 0, 21.352f, 0);
            drawer.DrawLine(21.352f, 0, 21.103f, 0);
            drawer.DrawLine(21.103f, 0, 20.855f, 0);
            drawer.DrawLine(20.855f, 0, 20.607f, 0);
            drawer.DrawLine(20.607f, 0, 20.359f, 0);
            drawer.DrawLine(20.359f, 0, 20.11f, 0);
            drawer.DrawLine(20.11f, 0, 19.862f, 0);
            drawer.DrawLine(19.862f, 0, 19.614f, 0);
            drawer.DrawLine(19.614f, 0, 19.365f, 0);
            drawer.DrawLine(19.365f, 0, 19.117f, 0);
            drawer.DrawLine(19.117f, 0, 18.869f, 0);
            drawer.DrawLine(18.869f, 0, 18.621f, 0);
            drawer.DrawLine(18.621f, 0, 18.372f, 0);
            drawer.DrawLine(18.372f, 0, 18.124f, 0);
            drawer.DrawLine(18.124f, 0, 17.876f, 0);
            drawer.DrawLine(17.876f, 0, 17.627f, 0);
            drawer.DrawLine(17.627f, 0, 17.379f, 0);
            drawer.DrawLine(17.379f, 0, 17.131f, 0);
            drawer.DrawLine(17.131f, 0, 16.883f, 0);
            drawer.DrawLine(16.883f, 0, 16.634f, 0);
            drawer.DrawLine(16.634f, 0, 16.386f, 0);
            drawer.DrawLine(16.386f, 0, 16.138f, 0);
            drawer.DrawLine(16.138f, 0, 15.89f, 0);
            drawer.DrawLine(15.89f, 0, 15.641f, 0);
            drawer.DrawLine(15.641f, 0, 15.393f, 0);
            drawer.DrawLine(15.393f, 0, 15.145f, 0);
            drawer.DrawLine(15.145f, 0, 14.896f, 0);
            drawer.DrawLine(14.896f, 0, 14.648f, 0);
            drawer.DrawLine(14.648f, 0, 14.4f, 0);
            drawer.DrawLine(14.4f, 0, 14.152f, 0);
            drawer.DrawLine(14.152f, 0, 13.903f, 0);
            drawer.DrawLine(13.903f, 0, 13.655f, 0);
            drawer.DrawLine(13.655f, 0, 13.407f, 0);
            drawer.DrawLine(13.407f, 0, 13.159f, 0);
            drawer.DrawLine(13.159f, 0, 12.91f, 0);
            drawer.DrawLine(12.91f, 0, 12.662f, 0);
            drawer.DrawLine(12.662f, 0, 12.414f, 0);
            drawer.DrawLine(12.414f, 0, 12.165f, 0);
            drawer.DrawLine(12.165f, 0, 11.917f, 0);
            drawer.DrawLine(11.917f, 0, 11.669f, 0);
            drawer.DrawLine(11.669f, 0, 11.421f, 0);
            drawer.DrawLine(11.421f, 0, 11.172f, 0);
            drawer.DrawLine(11.172f, 0, 10.924f, 0);
            drawer.DrawLine(10.924f, 0, 10.676f, 0);
            drawer.DrawLine(10.676f, 0, 10.427f, 0);
            drawer.DrawLine(10.427f, 0, 10.179f, 0);
            drawer.DrawLine(10.179f, 0, 9.931f, 0);
            drawer.DrawLine(9.931f, 0, 9.683f, 0);
            drawer.DrawLine(9.683f, 0, 9.434f, 0);
            drawer.DrawLine(9.434f, 0, 9.186f, 0);
            drawer.DrawLine(9.186f, 0, 8.938f, 0);
            drawer.DrawLine(8.938f, 0, 8.69f, 0);
            drawer.DrawLine(8.69f, 0, 8.441f, 0);
            drawer.DrawLine(8.441f, 0, 8.193f, 0);
            drawer.DrawLine(8.193f, 0, 7.945f, 0);
            drawer.DrawLine(7.945f, 0, 7.696f, 0);
            drawer.DrawLine(7.696f, 0, 7.448f, 0);
            drawer.DrawLine(7.448f, 0, 7.2f, 0);
            drawer.DrawLine(7.2f, 0, 6.952f, 0);
            drawer.DrawLine(6.952f, 0, 6.703f, 0);
            drawer.DrawLine(6.703f, 0, 6.455f, 0);
            drawer.DrawLine(6.455f, 0, 6.207f, 0);
            drawer.DrawLine(6.207f, 0, 5.958f, 0);
            drawer.DrawLine(5.958f, 0, 5.71f, 0);
            drawer.DrawLine(5.71f, 0, 5.462f, 0);
            drawer.DrawLine(5.462f, 0, 5.214f, 0);
            drawer.DrawLine(5.214f, 0, 4.965f, 0);
            drawer.DrawLine(4.965f, 0, 4.717f, 0);
            drawer.DrawLine(4.717f, 0, 4.469f, 0);
            drawer.DrawLine(4.469f, 0, 4.221f, 0);
            drawer.DrawLine(4.221f, 0, 3.972f, 0);
            drawer.DrawLine(3.972f, 0, 3.724f, 0);
            drawer.DrawLine(3.724f, 0, 3.476f, 0);
            drawer.DrawLine(3.476f, 0, 3.227f, 0);
            drawer.DrawLine(3.227f, 0, 2.979f, 0);
            drawer.DrawLine(2.979f, 0, 2.731f, 0);
            drawer.DrawLine(2.731f, 0, 2.483f, 0);
            drawer.DrawLine(2.483f, 0, 2.234f, 0);
            drawer.DrawLine(2.234f, 0, 1.986f, 0);
            drawer.DrawLine(1.986f, 0, 1.738f, 0);
            drawer.DrawLine(1.738f, 0, 1.489f, 0);
            drawer.DrawLine(1.489f, 0, 1.241f, 0);
            drawer.DrawLine(1.241f, 0, 0.993f, 0);
            drawer.DrawLine(0.993f, 0, 0.745f, 0);
            drawer.DrawLine(0.745f, 0, 0.496f, 0);
            drawer.DrawLine(0.496f, 0, 0.248f, 0);
            drawer.DrawLine(0.248f, 0, 0, 0);
            // The bottom edge at y = -12 repeats the top edge's 145 x values exactly, again from
            // 36 down to 0.
            drawer.DrawLine(36, -12, 35.752f, -12);
            drawer.DrawLine(35.752f, -12, 35.503f, -12);
            drawer.DrawLine(35.503f, -12, 35.255f, -12);
            drawer.DrawLine(35.255f, -12, 35.007f, -12);
            drawer.DrawLine(35.007f, -12, 34.759f, -12);
            drawer.DrawLine(34.759f, -12, 34.51f, -12);
            drawer.DrawLine(34.51f, -12, 34.262f, -12);
            drawer.DrawLine(34.262f, -12, 34.014f, -12);
            drawer.DrawLine(34.014f, -12, 33.766f, -12);
            drawer.DrawLine(33.766f, -12, 33.517f, -12);
            drawer.DrawLine(33.517f, -12, 33.269f, -12);
            drawer.DrawLine(33.269f, -12, 33.021f, -12);
            drawer.DrawLine(33.021f, -12, 32.772f, -12);
            drawer.DrawLine(32.772f, -12, 32.524f, -12);
            drawer.DrawLine(32.524f, -12, 32.276f, -12);
            drawer.DrawLine(32.276f, -12, 32.028f, -12);
            drawer.DrawLine(32.028f, -12, 31.779f, -12);
            drawer.DrawLine(31.779f, -12, 31.531f, -12);
            drawer.DrawLine(31.531f, -12, 31.283f, -12);
            drawer.DrawLine(31.283f, -12, 31.034f, -12);
            drawer.DrawLine(31.034f, -12, 30.786f, -12);
            drawer.DrawLine(30.786f, -12, 30.538f, -12);
            drawer.DrawLine(30.538f, -12, 30.29f, -12);
            drawer.DrawLine(30.29f, -12, 30.041f, -12);
            drawer.DrawLine(30.041f, -12, 29.793f, -12);
            drawer.DrawLine(29.793f, -12, 29.545f, -12);
            drawer.DrawLine(29.545f, -12, 29.297f, -12);
            drawer.DrawLine(29.297f, -12, 29.048f, -12);
            drawer.DrawLine(29.048f, -12, 28.8f, -12);
            drawer.DrawLine(28.8f, -12, 28.552f, -12);
            drawer.DrawLine(28.552f, -12, 28.303f, -12);
            drawer.DrawLine(28.303f, -12, 28.055f, -12);
            drawer.DrawLine(28.055f, -12, 27.807f, -12);
            drawer.DrawLine(27.807f, -12, 27.559f, -12);
            drawer.DrawLine(27.559f, -12, 27.31f, -12);
            drawer.DrawLine(27.31f, -12, 27.062f, -12);
            drawer.DrawLine(27.062f, -12, 26.814f, -12);
            drawer.DrawLine(26.814f, -12, 26.565f, -12);
            drawer.DrawLine(26.565f, -12, 26.317f, -12);
            drawer.DrawLine(26.317f, -12, 26.069f, -12);
            drawer.DrawLine(26.069f, -12, 25.821f, -12);
            drawer.DrawLine(25.821f, -12, 25.572f, -12);
            drawer.DrawLine(25.572f, -12, 25.324f, -12);
            drawer.DrawLine(25.324f, -12, 25.076f, -12);
            drawer.DrawLine(25.076f, -12, 24.828f, -12);
            drawer.DrawLine(24.828f, -12, 24.579f, -12);
            drawer.DrawLine(24.579f, -12, 24.331f, -12);
            drawer.DrawLine(24.331f, -12, 24.083f, -12);
            drawer.DrawLine(24.083f, -12, 23.834f, -12);
            drawer.DrawLine(23.834f, -12, 23.586f, -12);
            drawer.DrawLine(23.586f, -12, 23.338f, -12);
            drawer.DrawLine(23.338f, -12, 23.09f, -12);
            drawer.DrawLine(23.09f, -12, 22.841f, -12);
            drawer.DrawLine(22.841f, -12, 22.593f, -12);
            drawer.DrawLine(22.593f, -12, 22.345f, -12);
            drawer.DrawLine(22.345f, -12, 22.096f, -12);
            drawer.DrawLine(22.096f, -12, 21.848f, -12);
            drawer.DrawLine(21.848f, -12, 21.6f, -12);
            drawer.DrawLine(21.6f, -12, 21.352f, -12);
            drawer.DrawLine(21.352f, -12, 21.103f, -12);
            drawer.DrawLine(21.103f, -12, 20.855f, -12);
            drawer.DrawLine(20.855f, -12, 20.607f, -12);
            drawer.DrawLine(20.607f, -12, 20.359f, -12);
            drawer.DrawLine(20.359f, -12, 20.11f, -12);
            drawer.DrawLine(20.11f, -12, 19.862f, -12);
            drawer.DrawLine(19.862f, -12, 19.614f, -12);
            drawer.DrawLine(19.614f, -12, 19.365f, -12);
            drawer.DrawLine(19.365f, -12, 19.117f, -12);
            drawer.DrawLine(19.117f, -12, 18.869f, -12);
            drawer.DrawLine(18.869f, -12, 18.621f, -12);
            drawer.DrawLine(18.621f, -12, 18.372f, -12);
            drawer.DrawLine(18.372f, -12, 18.124f, -12);
            drawer.DrawLine(18.124f, -12, 17.876f, -12);
            drawer.DrawLine(17.876f, -12, 17.627f, -12);
            drawer.DrawLine(17.627f, -12, 17.379f, -12);
            drawer.DrawLine(17.379f, -12, 17.131f, -12);
            drawer.DrawLine(17.131f, -12, 16.883f, -12);
            drawer.DrawLine(16.883f, -12, 16.634f, -12);
            drawer.DrawLine(16.634f, -12, 16.386f, -12);
            drawer.DrawLine(16.386f, -12, 16.138f, -12);
            drawer.DrawLine(16.138f, -12, 15.89f, -12);
            drawer.DrawLine(15.89f, -12, 15.641f, -12);
            drawer.DrawLine(15.641f, -12, 15.393f, -12);
            drawer.DrawLine(15.393f, -12, 15.145f, -12);
            drawer.DrawLine(15.145f, -12, 14.896f, -12);
            drawer.DrawLine(14.896f, -12, 14.648f, -12);
            drawer.DrawLine(14.648f, -12, 14.4f, -12);
            drawer.DrawLine(14.4f, -12, 14.152f, -12);
            drawer.DrawLine(14.152f, -12, 13.903f, -12);
            drawer.DrawLine(13.903f, -12, 13.655f, -12);
            drawer.DrawLine(13.655f, -12, 13.407f, -12);
            drawer.DrawLine(13.407f, -12, 13.159f, -12);
            drawer.DrawLine(13.159f, -12, 12.91f, -12);
            drawer.DrawLine(12.91f, -12, 12.662f, -12);
            drawer.DrawLine(12.662f, -12, 12.414f, -12);
            drawer.DrawLine(12.414f, -12, 12.165f, -12);
            drawer.DrawLine(12.165f, -12, 11.917f, -12);
            drawer.DrawLine(11.917f, -12, 11.669f, -12);
            drawer.DrawLine(11.669f, -12, 11.421f, -12);
            drawer.DrawLine(11.421f, -12, 11.172f, -12);
            drawer.DrawLine(11.172f, -12, 10.924f, -12);
            drawer.DrawLine(10.924f, -12, 10.676f, -12);
            drawer.DrawLine(10.676f, -12, 10.427f, -12);
            drawer.DrawLine(10.427f, -12, 10.179f, -12);
            drawer.DrawLine(10.179f, -12, 9.931f, -12);
            drawer.DrawLine(9.931f, -12, 9.683f, -12);
            drawer.DrawLine(9.683f, -12, 9.434f, -12);
            drawer.DrawLine(9.434f, -12, 9.186f, -12);
            drawer.DrawLine(9.186f, -12, 8.938f, -12);
            drawer.DrawLine(8.938f, -12, 8.69f, -12);
            drawer.DrawLine(8.69f, -12, 8.441f, -12);
            drawer.DrawLine(8.441f, -12, 8.193f, -12);
            drawer.DrawLine(8.193f, -12, 7.945f, -12);
            drawer.DrawLine(7.945f, -12, 7.696f, -12);
            drawer.DrawLine(7.696f, -12, 7.448f, -12);
            drawer.DrawLine(7.448f, -12, 7.2f, -12);
            drawer.DrawLine(7.2f, -12, 6.952f, -12);
            drawer.DrawLine(6.952f, -12, 6.703f, -12);
            drawer.DrawLine(6.703f, -12, 6.455f, -12);
            drawer.DrawLine(6.455f, -12, 6.207f, -12);
            drawer.DrawLine(6.207f, -12, 5.958f, -12);
            drawer.DrawLine(5.958f, -12, 5.71f, -12);
            drawer.DrawLine(5.71f, -12, 5.462f, -12);
            drawer.DrawLine(5.462f, -12, 5.214f, -12);
            drawer.DrawLine(5.214f, -12, 4.965f, -12);
            drawer.DrawLine(4.965f, -12, 4.717f, -12);
            drawer.DrawLine(4.717f, -12, 4.469f, -12);
            drawer.DrawLine(4.469f, -12, 4.221f, -12);
            drawer.DrawLine(4.221f, -12, 3.972f, -12);
            drawer.DrawLine(3.972f, -12, 3.724f, -12);
            drawer.DrawLine(3.724f, -12, 3.476f, -12);
            drawer.DrawLine(3.476f, -12, 3.227f, -12);
            drawer.DrawLine(3.227f, -12, 2.979f, -12);
            drawer.DrawLine(2.979f, -12, 2.731f, -12);
            drawer.DrawLine(2.731f, -12, 2.483f, -12);
            drawer.DrawLine(2.483f, -12, 2.234f, -12);
            drawer.DrawLine(2.234f, -12, 1.986f, -12);
            drawer.DrawLine(1.986f, -12, 1.738f, -12);
            drawer.DrawLine(1.738f, -12, 1.489f, -12);
            drawer.DrawLine(1.489f, -12, 1.241f, -12);
            drawer.DrawLine(1.241f, -12, 0.993f, -12);
            drawer.DrawLine(0.993f, -12, 0.745f, -12);
            drawer.DrawLine(0.745f, -12, 0.496f, -12);
            drawer.DrawLine(0.496f, -12, 0.248f, -12);
            drawer.DrawLine(0.248f, -12, 0, -12);

            // A triangle with its corner at (7.203, -0.524), cut off by the top edge. Its sides
            // have the same offsets as the full triangle at 28.721 below. The side along (1.446,
            // 1.724) would reach y = 1.2, so it stops where it meets y = 0. That point is 0.524 /
            // 1.724 ≈ 0.304 of the way along, at x ≈ 7.203 + 0.44 = 7.643.
            drawer.DrawLine(7.203f, -0.524f, 7.349f, -0.349f);
            drawer.DrawLine(7.349f, -0.349f, 7.496f, -0.175f);
            drawer.DrawLine(7.496f, -0.175f, 7.643f, 0);
            // The full copy of the same triangle, starting at (28.721, -2.407). This first side
            // climbs by (1.446, 1.724) in nine steps to (30.167, -0.683).
            drawer.DrawLine(28.721f, -2.407f, 28.881f, -2.215f);
            drawer.DrawLine(28.881f, -2.215f, 29.042f, -2.024f);
            drawer.DrawLine(29.042f, -2.024f, 29.203f, -1.832f);
            drawer.DrawLine(29.203f, -1.832f, 29.363f, -1.641f);
            drawer.DrawLine(29.363f, -1.641f, 29.524f, -1.449f);
            drawer.DrawLine(29.524f, -1.449f, 29.685f, -1.258f);
            drawer.DrawLine(29.685f, -1.258f, 29.845f, -1.066f);
            drawer.DrawLine(29.845f, -1.066f, 30.006f, -0.875f);
            drawer.DrawLine(30.006f, -0.875f, 30.167f, -0.683f);
            // The second side of the clipped triangle, running nearly level by (1.793, -0.157) in
            // eight steps to (8.996, -0.681). This side lies wholly below y = 0, so it is drawn in
            // full.
            drawer.DrawLine(7.203f, -0.524f, 7.427f, -0.544f);
            drawer.DrawLine(7.427f, -0.544f, 7.651f, -0.563f);
            drawer.DrawLine(7.651f, -0.563f, 7.875f, -0.583f);
            drawer.DrawLine(7.875f, -0.583f, 8.099f, -0.603f);
            drawer.DrawLine(8.099f, -0.603f, 8.323f, -0.622f);
            drawer.DrawLine(8.323f, -0.622f, 8.548f, -0.642f);
            drawer.DrawLine(8.548f, -0.642f, 8.772f, -0.661f);
            drawer.DrawLine(8.772f, -0.661f, 8.996f, -0.681f);
            // The same second side on the full triangle, (1.793, -0.157) from 28.721 to (30.514,
            // -2.564), in eight steps.
            drawer.DrawLine(28.721f, -2.407f, 28.945f, -2.426f);
            drawer.DrawLine(28.945f, -2.426f, 29.169f, -2.446f);
            drawer.DrawLine(29.169f, -2.446f, 29.393f, -2.466f);
            drawer.DrawLine(29.393f, -2.466f, 29.617f, -2.485f);
            drawer.DrawLine(29.617f, -2.485f, 29.841f, -2.505f);
            drawer.DrawLine(29.841f, -2.505f, 30.065f, -2.524f);
            drawer.DrawLine(30.065f, -2.524f, 30.29f, -2.544f);
            drawer.DrawLine(30.29f, -2.544f, 30.514f, -2.564f);
            // The clipped triangle's third side would run from (8.996, -0.681) toward (8.649,
            // 1.2). It stops at y = 0 after 0.681 / 1.881 ≈ 0.362 of that run, at x ≈ 8.87, so
            // only three steps remain.
            drawer.DrawLine(8.996f, -0.681f, 8.954f, -0.454f);
            drawer.DrawLine(8.954f, -0.454f, 8.912f, -0.227f);
            drawer.DrawLine(8.912f, -0.227f, 8.87f, 0);
            // Closes the full triangle: eight steps from (30.514, -2.564) back to (30.167,
            // -0.683), the end of its first side.
            drawer.DrawLine(30.514f, -2.564f, 30.47f, -2.329f);
            drawer.DrawLine(30.47f, -2.329f, 30.427f, -2.094f);
            drawer.DrawLine(30.427f, -2.094f, 30.384f, -1.858f);
            drawer.DrawLine(30.384f, -1.858f, 30.34f, -1.623f);
            drawer.DrawLine(30.34f, -1.623f, 30.297f, -1.388f);
            drawer.DrawLine(30.297f, -1.388f, 30.254f, -1.153f);
            drawer.DrawLine(30.254f, -1.153f, 30.21f, -0.918f);
            drawer.DrawLine(30.21f, -0.918f, 30.167f, -0.683f);

            // Two short strokes that dip from the top edge at x = 32.165 down to (32.358, -0.03)
            // and back up to the edge at x = 32.354.
            drawer.DrawLine(32.358f, -0.03f, 32.354f, 0);
            drawer.DrawLine(32.165f, 0, 32.358f, -0.03f);
            // A second triangle shape, with sides (2.1, 0.807) and (1.492, -1.006) from its
            // corner, drawn three times: at corners (0.119, -11.404), (25.326, -1.728) and (16.59,
            // -7.393). This first side belongs to the copy by the bottom edge and is drawn in full
            // in nine steps.
            drawer.DrawLine(0.119f, -11.404f, 0.352f, -11.314f);
            drawer.DrawLine(0.352f, -11.314f, 0.586f, -11.224f);
            drawer.DrawLine(0.586f, -11.224f, 0.819f, -11.135f);
            drawer.DrawLine(0.819f, -11.135f, 1.053f, -11.045f);
            drawer.DrawLine(1.053f, -11.045f, 1.286f, -10.956f);
            drawer.DrawLine(1.286f, -10.956f, 1.519f, -10.866f);
            drawer.DrawLine(1.519f, -10.866f, 1.753f, -10.776f);
            drawer.DrawLine(1.753f, -10.776f, 1.986f, -10.687f);
            drawer.DrawLine(1.986f, -10.687f, 2.22f, -10.597f);
            // The same (2.1, 0.807) side for the copy at (25.326, -1.728), in nine steps to
            // (27.426, -0.921).
            drawer.DrawLine(25.326f, -1.728f, 25.559f, -1.638f);
            drawer.DrawLine(25.559f, -1.638f, 25.792f, -1.548f);
            drawer.DrawLine(25.792f, -1.548f, 26.026f, -1.459f);
            drawer.DrawLine(26.026f, -1.459f, 26.259f, -1.369f);
            drawer.DrawLine(26.259f, -1.369f, 26.493f, -1.28f);
            drawer.DrawLine(26.493f, -1.28f, 26.726f, -1.19f);
            drawer.DrawLine(26.726f, -1.19f, 26.959f, -1.1f);
            drawer.DrawLine(26.959f, -1.1f, 27.193f, -1.011f);
            drawer.DrawLine(27.193f, -1.011f, 27.426f, -0.921f);
            // The second side of the copy at 25.326, running (1.492, -1.006) in eight steps to
            // (26.818, -2.734).
            drawer.DrawLine(25.326f, -1.728f, 25.512f, -1.853f);
            drawer.DrawLine(25.512f, -1.853f, 25.699f, -1.979f);
            drawer.DrawLine(25.699f, -1.979f, 25.885f, -2.105f);
            drawer.DrawLine(25.885f, -2.105f, 26.072f, -2.231f);
            drawer.DrawLine(26.072f, -2.231f, 26.258f, -2.357f);
            drawer.DrawLine(26.258f, -2.357f, 26.445f, -2.483f);
            drawer.DrawLine(26.445f, -2.483f, 26.631f, -2.608f);
            drawer.DrawLine(26.631f, -2.608f, 26.818f, -2.734f);
            // The copy at 0.119 would take its second side down to (1.611, -12.41), below the
            // bottom edge. It stops at y = -12 after 0.596 / 1.006 ≈ 0.59 of the run, at x ≈ 0.119
            // + 0.884 = 1.003.
            drawer.DrawLine(0.119f, -11.404f, 0.296f, -11.523f);
            drawer.DrawLine(0.296f, -11.523f, 0.473f, -11.642f);
            drawer.DrawLine(0.473f, -11.642f, 0.65f, -11.761f);
            drawer.DrawLine(0.65f, -11.761f, 0.826f, -11.881f);
            drawer.DrawLine(0.826f, -11.881f, 1.003f, -12);
            // The third side of the copy at 0.119 would start at (1.611, -12.41). It is drawn only
            // from where it crosses y = -12, about 0.226 of the way along, at x ≈ 1.749. From
            // there it rises in six steps to (2.22, -10.597), the end of the first side.
            drawer.DrawLine(1.749f, -12, 1.827f, -11.766f);
            drawer.DrawLine(1.827f, -11.766f, 1.906f, -11.532f);
            drawer.DrawLine(1.906f, -11.532f, 1.984f, -11.299f);
            drawer.DrawLine(1.984f, -11.299f, 2.063f, -11.065f);
            drawer.DrawLine(2.063f, -11.065f, 2.141f, -10.831f);
            drawer.DrawLine(2.141f, -10.831f, 2.22f, -10.597f);
            // Closes the copy at 25.326 with eight steps from (26.818, -2.734) to (27.426,
            // -0.921), the end of its first side.
            drawer.DrawLine(26.818f, -2.734f, 26.894f, -2.508f);
            drawer.DrawLine(26.894f, -2.508f, 26.97f, -2.281f);
            drawer.DrawLine(26.97f, -2.281f, 27.046f, -2.054f);
            drawer.DrawLine(27.046f, -2.054f, 27.122f, -1.828f);
            drawer.DrawLine(27.122f, -1.828f, 27.198f, -1.601f);
            drawer.DrawLine(27.198f, -1.601f, 27.274f, -1.374f);
            drawer.DrawLine(27.274f, -1.374f, 27.35f, -1.148f);
            drawer.DrawLine(27.35f, -1.148f, 27.426f, -0.921f);
            // The third copy, with its corner at (16.59, -7.393), sits fully inside the section,
            // so all three sides are drawn whole. This first side takes nine steps to (18.69,
            // -6.587).
            drawer.DrawLine(16.59f, -7.393f, 16.823f, -7.303f);
            drawer.DrawLine(16.823f, -7.303f, 17.056f, -7.214f);
            drawer.DrawLine(17.056f, -7.214f, 17.29f, -7.124f);
            drawer.DrawLine(17.29f, -7.124f, 17.523f, -7.035f);
            drawer.DrawLine(17.523f, -7.035f, 17.757f, -6.945f);
            drawer.DrawLine(17.757f, -6.945f, 17.99f, -6.855f);
            drawer.DrawLine(17.99f, -6.855f, 18.223f, -6.766f);
            drawer.DrawLine(18.223f, -6.766f, 18.457f, -6.676f);
            drawer.DrawLine(18.457f, -6.676f, 18.69f, -6.587f);
            // The second side of the middle copy, (1.492, -1.006) in eight steps to (18.082,
            // -8.4).
            drawer.DrawLine(16.59f, -7.393f, 16.776f, -7.519f);
            drawer.DrawLine(16.776f, -7.519f, 16.963f, -7.645f);
            drawer.DrawLine(16.963f, -7.645f, 17.149f, -7.77f);
            drawer.DrawLine(17.149f, -7.77f, 17.336f, -7.896f);
            drawer.DrawLine(17.336f, -7.896f, 17.522f, -8.022f);
            drawer.DrawLine(17.522f, -8.022f, 17.709f, -8.148f);
            drawer.DrawLine(17.709f, -8.148f, 17.895f, -8.274f);
            drawer.DrawLine(17.895f, -8.274f, 18.082f, -8.4f);
            // The closing side runs from (18.082, -8.4) back up to (18.69, -6.587), where the
            // first side ended, which closes the triangle.
            drawer.DrawLine(18.082f, -8.4f, 18.158f, -8.173f);
            drawer.DrawLine(18.158f, -8.173f, 18.234f, -7.946f);
            drawer.DrawLine(18.234f, -7.946f, 18.31f, -7.72f);
            drawer.DrawLine(18.31f, -7.72f, 18.386f, -7.493f);
            drawer.DrawLine(18.386f, -7.493f, 18.462f, -7.266f);
            drawer.DrawLine(18.462f, -7.266f, 18.538f, -7.04f);
            drawer.DrawLine(18.538f, -7.04f, 18.614f, -6.813f);
            // The section's last stroke. Nothing here moves the origin, so any placement comes
            // only from the caller's Translate.
            drawer.DrawLine(18.614f, -6.813f, 18.69f, -6.587f);
        }
    }
}
