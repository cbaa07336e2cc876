/*
 * Draws the front view of a ceiling of a given width by repeating one fixed 36-unit section along
 * x. DrawFront works out how many sections are needed to cover Width and calls DrawFrontSection
 * once for each, shifting the drawer 36 units after each one. Each section is built only from
 * straight line segments: horizontal runs split into 0.25-unit pieces, diagonal polylines that
 * pair hard-coded x arrays with shared y arrays, and a chain of seven ribs. All geometry is static
 * and measured from the section's own origin, so Width is the only instance state.
 */
using System;

using MoDraw;

using Foundation;
using Foundation.Drawing;

namespace Tortatia.Products.SafeRAK {
    /// <summary>
    /// Product whose front drawing depends only on Width; every coordinate below is a constant
    /// relative to one section.
    /// </summary>
    public class Ceiling : Product {
        /// <summary>
        /// Total width to cover, in the same units as the 36-unit section pitch.
        /// </summary>
        public Double Width { get; set; }

        /// <summary>
        /// Tiles sections from the current origin; the last section may run past Width, because the
        /// count is rounded up.
        /// </summary>
        public override void DrawFront(IDrawer drawer) {
            // Rounds up, so Width 80 gives 80/36 ≈ 2.22, which becomes 3 sections, and Width 72
            // gives exactly 2. A Width of zero, a negative Width or NaN gives a count for which i
            // < count never holds, so nothing is drawn.
            Double count = Math.Ceiling(Width / 36);

            // The translations inside the loop are made between this Save and the Restore below.
            drawer.Save();
            for (int i = 0; i < count; i++) {
                DrawFrontSection(drawer);
                // Translations add up, so section i starts at x = 36·i. This 36 must match the
                // 36-unit span of the horizontal runs and the x = 36 where the last rib ends, or
                // neighbouring sections would gap or overlap.
                drawer.Translate(36, 0);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Draws one section in its local coordinates, from x = 0 to 36, at y values between 0 and
        /// 22.25.
        /// </summary>
        private static void DrawFrontSection(IDrawer drawer) {
            // Diagonal polyline from (12.69, 18) to (32.824, 2). FirstBraceXs and BraceYs both
            // hold 104 entries.
            DrawPath(drawer, FirstBraceXs, BraceYs);

            // Full-width horizontal runs at fixed heights. Each run from 0 to 36 is split into 144
            // pieces of 0.25.
            DrawDashedLine(drawer, 22, 0, 36);
            DrawDashedLine(drawer, 2, 0, 36);
            DrawDashedLine(drawer, 0.188f, 0, 36);
            DrawDashedLine(drawer, 0, 0, 36);
            DrawDashedLine(drawer, 18, 0, 36);
            DrawDashedLine(drawer, 19.813f, 0, 36);
            DrawDashedLine(drawer, 20, 0, 36);
            // This run is given right to left. DrawDashedLine uses a negative step here and still
            // produces 144 pieces.
            DrawDashedLine(drawer, 22.25, 36, 0);

            // Two near-parallel diagonals: (10.134, 18) to (0, 2), and (11, 18) to (0.866, 2).
            // Both use the same 77 y values.
            DrawPath(drawer, FirstSteepXs, SteepYs);
            DrawPath(drawer, SecondSteepXs, SteepYs);

            // Ribs are chained: each rib's bottom run ends at the x where the next rib's left
            // slope begins (5.169, 10.337, … 31.012). The first rib starts at x = 0 and the last
            // ends at x = 36, so translated sections join end to end.
            DrawRib(drawer,
                new[] { 3.371f, 3.446f, 3.521f, 3.596f, 3.67f, 3.745f, 3.82f },
                new[] { 0f, 0.075f, 0.15f, 0.225f, 0.3f, 0.375f, 0.449f },
                new[] { 3.82f, 4.045f, 4.27f, 4.494f, 4.719f, 4.944f, 5.169f },
                new[] { 0.449f, 0.693f, 0.936f, 1.18f, 1.423f, 1.667f, 1.91f, 2.154f, 2.397f, 2.64f, 2.884f, 3.127f, 3.371f });

            // Second diagonal, parallel to the first and shifted in x, from (13.866, 18) to (34,
            // 2).
            DrawPath(drawer, SecondBraceXs, BraceYs);

            DrawRib(drawer,
                new[] { 8.539f, 8.614f, 8.689f, 8.764f, 8.839f, 8.914f, 8.989f },
                new[] { 5.169f, 5.244f, 5.318f, 5.393f, 5.468f, 5.543f, 5.618f },
                new[] { 8.989f, 9.214f, 9.438f, 9.663f, 9.888f, 10.113f, 10.337f },
                new[] { 5.618f, 5.862f, 6.105f, 6.348f, 6.592f, 6.835f, 7.079f, 7.322f, 7.566f, 7.809f, 8.053f, 8.296f, 8.539f });
            DrawRib(drawer,
                new[] { 13.708f, 13.783f, 13.858f, 13.933f, 14.008f, 14.083f, 14.158f },
                new[] { 10.337f, 10.412f, 10.487f, 10.562f, 10.637f, 10.712f, 10.787f },
                new[] { 14.158f, 14.382f, 14.607f, 14.832f, 15.056f, 15.281f, 15.506f },
                new[] { 10.787f, 11.03f, 11.274f, 11.517f, 11.76f, 12.004f, 12.247f, 12.491f, 12.734f, 12.978f, 13.221f, 13.465f, 13.708f });
            DrawRib(drawer,
                new[] { 18.877f, 18.952f, 19.027f, 19.101f, 19.176f, 19.251f, 19.326f },
                new[] { 15.506f, 15.581f, 15.656f, 15.731f, 15.805f, 15.88f, 15.955f },
                new[] { 19.326f, 19.551f, 19.776f, 20f, 20.225f, 20.45f, 20.674f },
                new[] { 15.955f, 16.199f, 16.442f, 16.686f, 16.929f, 17.173f, 17.416f, 17.659f, 17.903f, 18.146f, 18.39f, 18.633f, 18.877f });
            DrawRib(drawer,
                new[] { 24.045f, 24.12f, 24.195f, 24.27f, 24.345f, 24.42f, 24.495f },
                new[] { 20.674f, 20.749f, 20.824f, 20.899f, 20.974f, 21.049f, 21.124f },
                new[] { 24.495f, 24.719f, 24.944f, 25.169f, 25.394f, 25.618f, 25.843f },
                new[] { 21.124f, 21.367f, 21.611f, 21.854f, 22.098f, 22.341f, 22.585f, 22.828f, 23.072f, 23.315f, 23.558f, 23.802f, 24.045f });
            DrawRib(drawer,
                new[] { 29.214f, 29.289f, 29.364f, 29.439f, 29.514f, 29.588f, 29.663f },
                new[] { 25.843f, 25.918f, 25.993f, 26.068f, 26.143f, 26.218f, 26.293f },
                new[] { 29.663f, 29.888f, 30.113f, 30.338f, 30.562f, 30.787f, 31.012f },
                new[] { 26.293f, 26.536f, 26.779f, 27.023f, 27.266f, 27.51f, 27.753f, 27.997f, 28.24f, 28.484f, 28.727f, 28.97f, 29.214f });
            // The bottom run here has six points instead of seven. That is fine, because the
            // horizontal overload takes any length.
            DrawRib(drawer,
                new[] { 34.383f, 34.457f, 34.532f, 34.607f, 34.682f, 34.757f, 34.832f },
                new[] { 31.012f, 31.087f, 31.162f, 31.236f, 31.311f, 31.386f, 31.461f },
                new[] { 34.832f, 35.066f, 35.299f, 35.533f, 35.766f, 36f },
                new[] { 31.461f, 31.705f, 31.948f, 32.192f, 32.435f, 32.678f, 32.922f, 33.165f, 33.409f, 33.652f, 33.896f, 34.139f, 34.383f });
        }

        /// <summary>
        /// Draws a horizontal run at height y as consecutive 0.25-unit segments. Each segment ends
        /// where the next one begins. Note that y comes before the x range in the parameter list.
        /// </summary>
        private static void DrawDashedLine(IDrawer drawer, double y, double fromX, double toX) {
            // The sign of the step follows the direction, so right-to-left runs work too. When
            // fromX equals toX, the step is negative and the count is 0, so nothing is drawn.
            double step = toX > fromX ? 0.25 : -0.25;
            // Rounding absorbs floating-point error in the division; 0 to 36 gives 36 / 0.25 =
            // 144. A span that is not a multiple of 0.25 ends at the nearest multiple of 0.25
            // rather than exactly at toX.
            int count = (int)Math.Round((toX - fromX) / step);
            for (int i = 0; i < count; i++) {
                drawer.DrawLine(fromX + i * step, y, fromX + (i + 1) * step, y);
            }
        }

        /// <summary>
        /// Joins successive points (xs[i], ys[i]) into a polyline. ys must be at least as long as
        /// xs, or indexing ys[i + 1] throws.
        /// </summary>
        private static void DrawPath(IDrawer drawer, float[] xs, float[] ys) {
            // Arrays with fewer than two points draw nothing.
            for (int i = 0; i < xs.Length - 1; i++) {
                drawer.DrawLine(xs[i], ys[i], xs[i + 1], ys[i + 1]);
            }
        }

        /// <summary>
        /// Same as above, but every point lies at the single height y, giving a horizontal
        /// polyline.
        /// </summary>
        private static void DrawPath(IDrawer drawer, float[] xs, float y) {
            for (int i = 0; i < xs.Length - 1; i++) {
                drawer.DrawLine(xs[i], y, xs[i + 1], y);
            }
        }

        /// <summary>
        /// Outlines one rib with four polylines: a slope between RibTop and RibBottom, a slope
        /// between RibBottom and RibTop, a run along RibBottom and a run along RibTop. rightXs and
        /// leftXs are paired with seven-entry y arrays, so they may hold at most seven points each.
        /// </summary>
        private static void DrawRib(IDrawer drawer, float[] rightXs, float[] leftXs, float[] bottomXs, float[] topXs) {
            // For the first rib, this slope goes from (3.371, 21.573) down to (3.82, 20.225),
            // where the bottom run starts.
            DrawPath(drawer, rightXs, RibSlopeDown);
            DrawPath(drawer, leftXs, RibSlopeUp);
            // For the first rib, this run continues from 3.82 to 5.169, where the next rib's left
            // slope begins.
            DrawPath(drawer, bottomXs, RibBottom);
            DrawPath(drawer, topXs, RibTop);
        }

        /// <summary>
        /// Heights that bound every rib; they lie between the horizontal runs at 20 and 22 drawn in
        /// each section.
        /// </summary>
        private const float RibBottom = 20.225f;
        private const float RibTop = 21.573f;

        /// <summary>
        /// Seven evenly spaced heights between RibTop and RibBottom; each is about 0.225 away from
        /// the next. The second array is the first reversed.
        /// </summary>
        private static readonly float[] RibSlopeDown = { 21.573f, 21.348f, 21.124f, 20.899f, 20.674f, 20.449f, 20.225f };
        private static readonly float[] RibSlopeUp = { 20.225f, 20.449f, 20.674f, 20.899f, 21.124f, 21.348f, 21.573f };

        /// <summary>
        /// 104 heights falling evenly from 18 to 2, shared by both brace diagonals.
        /// </summary>
        private static readonly float[] BraceYs = {
            18f, 17.845f, 17.689f, 17.534f, 17.379f, 17.223f, 17.068f, 16.913f, 16.757f, 16.602f,
            16.447f, 16.291f, 16.136f, 15.981f, 15.825f, 15.67f, 15.515f, 15.359f, 15.204f, 15.049f,
            14.893f, 14.738f, 14.583f, 14.427f, 14.272f, 14.117f, 13.961f, 13.806f, 13.65f, 13.495f,
            13.34f, 13.184f, 13.029f, 12.874f, 12.718f, 12.563f, 12.408f, 12.252f, 12.097f, 11.942f,
            11.786f, 11.631f, 11.476f, 11.32f, 11.165f, 11.01f, 10.854f, 10.699f, 10.544f, 10.388f,
            10.233f, 10.078f, 9.922f, 9.767f, 9.612f, 9.456f, 9.301f, 9.146f, 8.99f, 8.835f,
            8.68f, 8.524f, 8.369f, 8.214f, 8.058f, 7.903f, 7.748f, 7.592f, 7.437f, 7.282f,
            7.126f, 6.971f, 6.816f, 6.66f, 6.505f, 6.35f, 6.194f, 6.039f, 5.883f, 5.728f,
            5.573f, 5.417f, 5.262f, 5.107f, 4.951f, 4.796f, 4.641f, 4.485f, 4.33f, 4.175f,
            4.019f, 3.864f, 3.709f, 3.553f, 3.398f, 3.243f, 3.087f, 2.932f, 2.777f, 2.621f,
            2.466f, 2.311f, 2.155f, 2f
        };

        /// <summary>
        /// Paired index by index with BraceYs, so the two arrays must keep the same length.
        /// </summary>
        private static readonly float[] FirstBraceXs = {
            12.69f, 12.885f, 13.081f, 13.276f, 13.472f, 13.667f, 13.863f, 14.058f, 14.254f, 14.449f,
            14.645f, 14.84f, 15.036f, 15.231f, 15.427f, 15.622f, 15.818f, 16.013f, 16.208f, 16.404f,
            16.599f, 16.795f, 16.99f, 17.186f, 17.381f, 17.577f, 17.772f, 17.968f, 18.163f, 18.359f,
            18.554f, 18.75f, 18.945f, 19.141f, 19.336f, 19.532f, 19.727f, 19.922f, 20.118f, 20.313f,
            20.509f, 20.704f, 20.9f, 21.095f, 21.291f, 21.486f, 21.682f, 21.877f, 22.073f, 22.268f,
            22.464f, 22.659f, 22.855f, 23.05f, 23.245f, 23.441f, 23.636f, 23.832f, 24.027f, 24.223f,
            24.418f, 24.614f, 24.809f, 25.005f, 25.2f, 25.396f, 25.591f, 25.787f, 25.982f, 26.178f,
            26.373f, 26.569f, 26.764f, 26.959f, 27.155f, 27.35f, 27.546f, 27.741f, 27.937f, 28.132f,
            28.328f, 28.523f, 28.719f, 28.914f, 29.11f, 29.305f, 29.501f, 29.696f, 29.892f, 30.087f,
            30.283f, 30.478f, 30.673f, 30.869f, 31.064f, 31.26f, 31.455f, 31.651f, 31.846f, 32.042f,
            32.237f, 32.433f, 32.628f, 32.824f
        };

        /// <summary>
        /// Offset copy of FirstBraceXs, shifted so that it ends at x = 34.
        /// </summary>
        private static readonly float[] SecondBraceXs = {
            13.866f, 14.062f, 14.257f, 14.453f, 14.648f, 14.844f, 15.039f, 15.235f, 15.43f, 15.626f,
            15.821f, 16.017f, 16.212f, 16.407f, 16.603f, 16.798f, 16.994f, 17.189f, 17.385f, 17.58f,
            17.776f, 17.971f, 18.167f, 18.362f, 18.558f, 18.753f, 18.949f, 19.144f, 19.34f, 19.535f,
            19.73f, 19.926f, 20.121f, 20.317f, 20.512f, 20.708f, 20.903f, 21.099f, 21.294f, 21.49f,
            21.685f, 21.881f, 22.076f, 22.272f, 22.467f, 22.663f, 22.858f, 23.054f, 23.249f, 23.444f,
            23.64f, 23.835f, 24.031f, 24.226f, 24.422f, 24.617f, 24.813f, 25.008f, 25.204f, 25.399f,
            25.595f, 25.79f, 25.986f, 26.181f, 26.377f, 26.572f, 26.768f, 26.963f, 27.158f, 27.354f,
            27.549f, 27.745f, 27.94f, 28.136f, 28.331f, 28.527f, 28.722f, 28.918f, 29.113f, 29.309f,
            29.504f, 29.7f, 29.895f, 30.091f, 30.286f, 30.481f, 30.677f, 30.872f, 31.068f, 31.263f,
            31.459f, 31.654f, 31.85f, 32.045f, 32.241f, 32.436f, 32.632f, 32.827f, 33.023f, 33.218f,
            33.414f, 33.609f, 33.805f, 34f
        };

        /// <summary>
        /// 77 heights falling evenly from 18 to 2, shared by both steep diagonals.
        /// </summary>
        private static readonly float[] SteepYs = {
            18f, 17.789f, 17.579f, 17.368f, 17.158f, 16.947f, 16.737f, 16.526f, 16.316f, 16.105f,
            15.895f, 15.684f, 15.474f, 15.263f, 15.053f, 14.842f, 14.632f, 14.421f, 14.211f, 14f,
            13.789f, 13.579f, 13.368f, 13.158f, 12.947f, 12.737f, 12.526f, 12.316f, 12.105f, 11.895f,
            11.684f, 11.474f, 11.263f, 11.053f, 10.842f, 10.632f, 10.421f, 10.211f, 10f, 9.789f,
            9.579f, 9.368f, 9.158f, 8.947f, 8.737f, 8.526f, 8.316f, 8.105f, 7.895f, 7.684f,
            7.474f, 7.263f, 7.053f, 6.842f, 6.632f, 6.421f, 6.211f, 6f, 5.789f, 5.579f,
            5.368f, 5.158f, 4.947f, 4.737f, 4.526f, 4.316f, 4.105f, 3.895f, 3.684f, 3.474f,
            3.263f, 3.053f, 2.842f, 2.632f, 2.421f, 2.211f, 2f
        };

        /// <summary>
        /// Falls evenly from 10.134 to 0 across the 77 SteepYs points.
        /// </summary>
        private static readonly float[] FirstSteepXs = {
            10.134f, 10f, 9.867f, 9.734f, 9.6f, 9.467f, 9.334f, 9.2f, 9.067f, 8.934f,
            8.8f, 8.667f, 8.534f, 8.4f, 8.267f, 8.134f, 8f, 7.867f, 7.734f, 7.6f,
            7.467f, 7.334f, 7.2f, 7.067f, 6.934f, 6.8f, 6.667f, 6.534f, 6.4f, 6.267f,
            6.134f, 6f, 5.867f, 5.734f, 5.6f, 5.467f, 5.334f, 5.2f, 5.067f, 4.934f,
            4.8f, 4.667f, 4.533f, 4.4f, 4.267f, 4.133f, 4f, 3.867f, 3.733f, 3.6f,
            3.467f, 3.333f, 3.2f, 3.067f, 2.933f, 2.8f, 2.667f, 2.533f, 2.4f, 2.267f,
            2.133f, 2f, 1.867f, 1.733f, 1.6f, 1.467f, 1.333f, 1.2f, 1.067f, 0.933f,
            0.8f, 0.667f, 0.533f, 0.4f, 0.267f, 0.133f, 0f
        };

        /// <summary>
        /// Runs from 11 to 0.866. Its 77 entries must match SteepYs one for one.
        /// </summary>
        private static readonly float[] SecondSteepXs = {
            11f, 10.867f, 10.733f, 10.6f, 10.467f, 10.333f, 10.2f, 10.067f, 9.933f, 9.8f,
            9.667f, 9.533f, 9.4f, 9.267f, 9.133f, 9f, 8.867f, 8.733f, 8.6f, 8.467f,
            8.333f, 8.2f, 8.067f, 7.933f, 7.8f, 7.667f, 7.533f, 7.4f, 7.267f, 7.133f,
            7f, 6.867f, 6.733f, 6.6f, 6.467f, 6.333f, 6.2f, 6.066f, 5.933f, 5.8f,
            5.666f, 5.533f, 5.4f, 5.266f, 5.133f, 5f, 4.866f, 4.733f, 4.6f, 4.466f,
            4.333f, 4.2f, 4.066f, 3.933f, 3.8f, 3.666f, 3.533f, 3.4f, 3.266f, 3.133f,
            3f, 2.866f, 2.733f, 2.6f, 2.466f, 2.333f, 2.2f, 2.066f, 1.933f, 1.8f,
            1.666f, 1.533f, 1.4f, 1.266f, 1.133f, 1f, 0.866f
        };
    }
}
