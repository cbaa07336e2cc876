/*
 * Draws carriage elevations as line work through an IDrawer, keeping no state. DrawMobileCarriage
 * and DrawTandem each draw the frame rectangle through DrawCarriageFrame. Each then passes
 * DrawWheel, DrawWheelWithShaft or DrawCarriageCorner to drawer.DrawAt with fixed offsets, and
 * only the width argument varies. Each part routine uses fixed coordinates around its own local
 * origin, so it can be reused at any offset and in any order. The two assemblies differ only in
 * which wheel is drawn at the width - 4.14 offset.
 */
using MoDraw;

using Foundation.Drawing;

namespace Tortatia.Products.SafeRAK60Gen2
{
    /// <summary>
    /// Every member is static and no field is kept, so calls do not depend on one another or on an
    /// instance.
    /// </summary>
    class ElevationDrawings
    {
        /// <summary>
        /// Draws one corner detail as four groups of segments in local coordinates, spanning about
        /// -0.246 to 0.254 in x and -0.159 to 0.153 in y; callers place it with DrawAt.
        /// </summary>
        public static void DrawCarriageCorner(IDrawer drawer)
        {
            // These three segments close a triangle: (0.098, 0) to (-0.049, 0.085) to (-0.049,
            // -0.085) and back.
            drawer.DrawLine(0.098f, 0, -0.049f, 0.085f);
            drawer.DrawLine(-0.049f, 0.085f, -0.049f, -0.085f);
            drawer.DrawLine(-0.049f, -0.085f, 0.098f, 0);

            // Four segments forming an open outline, with gaps between x -0.024 and 0.024 at the
            // bottom and between x -0.049 and 0.049 at the top.
            drawer.DrawLine(-0.049f, 0.153f, -0.160f, -0.013f);
            drawer.DrawLine(-0.160f, -0.013f, -0.024f, -0.159f);
            drawer.DrawLine(0.024f, -0.159f, 0.160f, -0.013f);
            drawer.DrawLine(0.160f, -0.013f, 0.049f, 0.153f);

            // Four unconnected segments, mirrored in pairs about x = 0, meeting the points
            // (±0.188, 0).
            drawer.DrawLine(-0.096f, -0.159f, -0.188f, 0.0);
            drawer.DrawLine(0.188f, 0.0, 0.096f, -0.159f);
            drawer.DrawLine(0.100f, 0.153f, 0.188f, 0.0);
            drawer.DrawLine(-0.188f, 0.0, -0.100f, 0.153f);

            // Six segments that close an outline: from (-0.090, 0.153) it runs round through
            // (-0.246, -0.003), the bottom edge at y -0.159 and (0.254, -0.003), back along the
            // top at y 0.153. Its x midpoint is 0.004, so it sits slightly right of the origin.
            drawer.DrawLine(-0.090f, 0.153f, -0.246f, -0.003f);
            drawer.DrawLine(-0.246f, -0.003f, -0.090f, -0.159f);
            drawer.DrawLine(0.098f, -0.159f, -0.090f, -0.159f);
            drawer.DrawLine(0.098f, -0.159f, 0.254f, -0.003f);
            drawer.DrawLine(0.254f, -0.003f, 0.098f, 0.153f);
            drawer.DrawLine(-0.090f, 0.153f, 0.098f, 0.153f);
        }

        /// <summary>
        /// Passes width unchanged as the third DrawRectangle argument, beside fixed values 0, 0.775
        /// and 8.945; width is not checked, so zero or negative values go straight to the drawer.
        /// </summary>
        public static void DrawCarriageFrame(IDrawer drawer, double width)
        {
            drawer.DrawRectangle(0, 0.775, width, 8.945);
        }

        /// <summary>
        /// Wheel offsets are measured from both ends of width: at width 30 the wheels go at 4.14
        /// and 25.86, and the corners at 1.45 and 28.56. Below width 8.28, width - 4.14 falls under
        /// 4.14 and the two wheels swap sides.
        /// </summary>
        public static void DrawMobileCarriage(IDrawer drawer, double width)
        {
            DrawCarriageFrame(drawer, width);
            drawer.DrawAt(4.14, 0, DrawWheel);
            // Only this second wheel uses the shaft variant, which is the single difference from
            // DrawTandem.
            drawer.DrawAt(width - 4.14, 0, DrawWheelWithShaft);
            // Left and right corner y offsets differ slightly (2.026 against 2.032), so the left
            // and right pairs are not exact mirrors.
            drawer.DrawAt(1.45, 6.398, DrawCarriageCorner);
            drawer.DrawAt(1.45, 2.026, DrawCarriageCorner);
            drawer.DrawAt(width - 1.44, 2.032, DrawCarriageCorner);
            drawer.DrawAt(width - 1.44, 6.398, DrawCarriageCorner);
        }

        /// <summary>
        /// Same layout as DrawMobileCarriage, but both wheel positions use the plain DrawWheel.
        /// </summary>
        public static void DrawTandem(IDrawer drawer, double width)
        {
            DrawCarriageFrame(drawer, width);
            drawer.DrawAt(4.14, 0, DrawWheel);
            drawer.DrawAt(width - 4.14, 0, DrawWheel);
            drawer.DrawAt(1.45, 6.398, DrawCarriageCorner);
            drawer.DrawAt(1.45, 2.026, DrawCarriageCorner);
            drawer.DrawAt(width - 1.44, 2.032, DrawCarriageCorner);
            drawer.DrawAt(width - 1.44, 6.398, DrawCarriageCorner);
        }

        /// <summary>
        /// Draws one wheel as an open polyline of 19 connected segments, symmetric about x = 0. It
        /// runs from (-2.108, 0.776) down to a flat bottom at y 0.002 and back up to (2.108,
        /// 0.776).
        /// </summary>
        public static void DrawWheel(IDrawer drawer)
        {
            drawer.DrawLine(-2.108f, 0.776f, -1.918f, 0.627f);
            drawer.DrawLine(-1.918f, 0.627f, -1.718f, 0.491f);
            drawer.DrawLine(-1.718f, 0.491f, -1.509f, 0.371f);
            drawer.DrawLine(-1.509f, 0.371f, -1.291f, 0.267f);
            drawer.DrawLine(-1.291f, 0.267f, -1.066f, 0.180f);
            drawer.DrawLine(-1.066f, 0.180f, -0.835f, 0.109f);
            drawer.DrawLine(-0.835f, 0.109f, -0.600f, 0.056f);
            drawer.DrawLine(-0.600f, 0.056f, -0.361f, 0.020f);
            drawer.DrawLine(-0.361f, 0.020f, -0.121f, 0.002f);
            // The only horizontal segment, from x -0.121 to 0.121, is the lowest point of the
            // curve.
            drawer.DrawLine(-0.121f, 0.002f, 0.121f, 0.002f);
            drawer.DrawLine(0.121f, 0.002f, 0.361f, 0.020f);
            drawer.DrawLine(0.361f, 0.020f, 0.600f, 0.056f);
            drawer.DrawLine(0.600f, 0.056f, 0.835f, 0.109f);
            drawer.DrawLine(0.835f, 0.109f, 1.066f, 0.180f);
            drawer.DrawLine(1.066f, 0.180f, 1.291f, 0.267f);
            drawer.DrawLine(1.291f, 0.267f, 1.509f, 0.371f);
            drawer.DrawLine(1.509f, 0.371f, 1.718f, 0.491f);
            drawer.DrawLine(1.718f, 0.491f, 1.918f, 0.627f);
            drawer.DrawLine(1.918f, 0.627f, 2.108f, 0.776f);
        }

        /// <summary>
        /// Repeats the 19-segment DrawWheel curve exactly, then adds shaft detail above it between
        /// y about 2.19 and 4.18. Float literals mixed with double literals such as 0.000 or 3.25
        /// are widened to double, so a value like 0.098f arrives as about 0.0979999974 rather than
        /// exactly 0.098.
        /// </summary>
        public static void DrawWheelWithShaft(IDrawer drawer)
        {
            drawer.DrawLine(-2.108f, 0.776f, -1.918f, 0.627f);
            drawer.DrawLine(-1.918f, 0.627f, -1.718f, 0.491f);
            drawer.DrawLine(-1.718f, 0.491f, -1.509f, 0.371f);
            drawer.DrawLine(-1.509f, 0.371f, -1.291f, 0.267f);
            drawer.DrawLine(-1.291f, 0.267f, -1.066f, 0.180f);
            drawer.DrawLine(-1.066f, 0.180f, -0.835f, 0.109f);
            drawer.DrawLine(-0.835f, 0.109f, -0.600f, 0.056f);
            drawer.DrawLine(-0.600f, 0.056f, -0.361f, 0.020f);
            drawer.DrawLine(-0.361f, 0.020f, -0.121f, 0.002f);
            drawer.DrawLine(-0.121f, 0.002f, 0.121f, 0.002f);
            drawer.DrawLine(0.121f, 0.002f, 0.361f, 0.020f);
            drawer.DrawLine(0.361f, 0.020f, 0.600f, 0.056f);
            drawer.DrawLine(0.600f, 0.056f, 0.835f, 0.109f);
            drawer.DrawLine(0.835f, 0.109f, 1.066f, 0.180f);
            drawer.DrawLine(1.066f, 0.180f, 1.291f, 0.267f);
            drawer.DrawLine(1.291f, 0.267f, 1.509f, 0.371f);
            drawer.DrawLine(1.509f, 0.371f, 1.718f, 0.491f);
            drawer.DrawLine(1.718f, 0.491f, 1.918f, 0.627f);
            drawer.DrawLine(1.918f, 0.627f, 2.108f, 0.776f);

            // Open ring: it starts at (-0.187, 3.944), goes round through the lowest point (0,
            // 2.5) and ends back near the top at (0.188, 3.944), leaving a gap at the top.
            drawer.DrawLine(-0.187f, 3.944f, -0.187f, 3.976f);
            drawer.DrawLine(-0.188f, 3.976f, -0.407f, 3.880f);
            drawer.DrawLine(-0.407f, 3.880f, -0.585f, 3.719f);
            drawer.DrawLine(-0.585f, 3.719f, -0.703f, 3.511f);
            drawer.DrawLine(-0.703f, 3.511f, -0.750f, 3.276f);
            drawer.DrawLine(-0.750f, 3.276f, -0.719f, 3.038f);
            drawer.DrawLine(-0.719f, 3.038f, -0.616f, 2.822f);
            drawer.DrawLine(-0.616f, 2.822f, -0.449f, 2.649f);
            drawer.DrawLine(-0.449f, 2.649f, -0.237f, 2.538f);
            drawer.DrawLine(-0.237f, 2.538f, 0.000, 2.500);
            drawer.DrawLine(0.000, 2.500, 0.237f, 2.538f);
            drawer.DrawLine(0.237f, 2.538f, 0.449f, 2.649f);
            drawer.DrawLine(0.449f, 2.649f, 0.616f, 2.822f);
            drawer.DrawLine(0.616f, 2.822f, 0.719f, 3.038f);
            drawer.DrawLine(0.719f, 3.038f, 0.750f, 3.276f);
            drawer.DrawLine(0.750f, 3.276f, 0.703f, 3.511f);
            drawer.DrawLine(0.703f, 3.511f, 0.585f, 3.719f);
            drawer.DrawLine(0.585f, 3.719f, 0.407f, 3.880f);
            drawer.DrawLine(0.407f, 3.880f, 0.188f, 3.976f);
            drawer.DrawLine(0.188f, 3.976f, 0.188f, 3.944f);

            // A second, tighter arc from (-0.187, 3.944) to (0.187, 3.944), lying inside the
            // previous ring; its lowest points are at y 2.542.
            drawer.DrawLine(-0.187f, 3.944f, -0.407f, 3.842f);
            drawer.DrawLine(-0.407f, 3.842f, -0.581f, 3.673f);
            drawer.DrawLine(-0.581f, 3.673f, -0.688f, 3.456f);
            drawer.DrawLine(-0.688f, 3.456f, -0.718f, 3.216f);
            drawer.DrawLine(-0.718f, 3.216f, -0.666f, 2.979f);
            drawer.DrawLine(-0.666f, 2.979f, -0.538f, 2.774f);
            drawer.DrawLine(-0.538f, 2.774f, -0.350f, 2.622f);
            drawer.DrawLine(-0.350f, 2.622f, -0.121f, 2.542f);
            drawer.DrawLine(-0.121f, 2.542f, 0.121f, 2.542f);
            drawer.DrawLine(0.121f, 2.542f, 0.350f, 2.622f);
            drawer.DrawLine(0.350f, 2.622f, 0.538f, 2.774f);
            drawer.DrawLine(0.538f, 2.774f, 0.666f, 2.979f);
            drawer.DrawLine(0.666f, 2.979f, 0.718f, 3.216f);
            drawer.DrawLine(0.718f, 3.216f, 0.688f, 3.456f);
            drawer.DrawLine(0.688f, 3.456f, 0.581f, 3.673f);
            drawer.DrawLine(0.581f, 3.673f, 0.407f, 3.842f);
            drawer.DrawLine(0.407f, 3.842f, 0.187f, 3.944f);

            // Closes a small box under the top gap, spanning x -0.187 to 0.188, with its base at y
            // 3.789.
            drawer.DrawLine(-0.187f, 3.944f, -0.187f, 3.789f);
            drawer.DrawLine(0.188f, 3.789f, 0.188f, 3.944f);
            drawer.DrawLine(-0.187f, 3.789f, 0.188f, 3.789f);
            // Six segments close a hexagon centred on (0, 3.25), with vertices at x ±0.271 and
            // ±0.541.
            drawer.DrawLine(0.271f, 3.719f, -0.271f, 3.719f);
            drawer.DrawLine(-0.271f, 3.719f, -0.541f, 3.25);
            drawer.DrawLine(-0.541f, 3.25, -0.271f, 2.781f);
            drawer.DrawLine(-0.271f, 2.781f, 0.271f, 2.781f);
            drawer.DrawLine(0.271f, 2.781f, 0.541f, 3.25);
            drawer.DrawLine(0.541f, 3.25, 0.271f, 3.719f);
            // Two small closed triangles, each made of three segments, at y 3.983 to 4.086.
            drawer.DrawLine(0.221f, 4.034f, 0.131f, 4.086f);
            drawer.DrawLine(0.131f, 4.086f, 0.131f, 3.983f);
            drawer.DrawLine(0.131f, 3.983f, 0.221f, 4.034f);
            drawer.DrawLine(-0.101f, 4.034f, -0.191f, 4.086f);
            drawer.DrawLine(-0.191f, 4.086f, -0.191f, 3.983f);
            drawer.DrawLine(-0.191f, 3.983f, -0.101f, 4.034f);
            // Outline of the top piece and a wider arc that runs from (-0.375, 3.930) round
            // through (0, 2.388) to (0.375, 3.930).
            drawer.DrawLine(-0.019f, 4.135f, -0.019f, 3.943f);
            drawer.DrawLine(-0.020f, 3.943f, -0.187f, 3.918f);
            drawer.DrawLine(0.187f, 3.918f, 0.020f, 3.943f);
            drawer.DrawLine(0.020f, 3.943f, 0.020f, 4.135f);
            drawer.DrawLine(0.020f, 4.135f, 0.221f, 4.135f);
            drawer.DrawLine(0.284f, 4.071f, 0.221f, 4.134f);
            drawer.DrawLine(0.284f, 4.071f, 0.284f, 4.080f);
            drawer.DrawLine(0.284f, 4.080f, 0.375, 3.930f);
            drawer.DrawLine(-0.375, 3.930f, -0.570f, 3.789f);
            drawer.DrawLine(-0.570f, 3.789f, -0.716f, 3.598f);
            drawer.DrawLine(-0.716f, 3.598f, -0.799f, 3.372f);
            drawer.DrawLine(-0.799f, 3.372f, -0.813f, 3.131f);
            drawer.DrawLine(-0.813f, 3.131f, -0.756f, 2.897f);
            drawer.DrawLine(-0.756f, 2.897f, -0.634f, 2.690f);
            drawer.DrawLine(-0.634f, 2.690f, -0.456f, 2.528f);
            drawer.DrawLine(-0.456f, 2.528f, -0.238f, 2.424f);
            drawer.DrawLine(-0.238f, 2.424f, 0.000, 2.388f);
            drawer.DrawLine(0.000, 2.388f, 0.238f, 2.424f);
            drawer.DrawLine(0.238f, 2.424f, 0.456f, 2.528f);
            drawer.DrawLine(0.456f, 2.528f, 0.634f, 2.690f);
            drawer.DrawLine(0.634f, 2.690f, 0.756f, 2.897f);
            drawer.DrawLine(0.756f, 2.897f, 0.813f, 3.131f);
            drawer.DrawLine(0.813f, 3.131f, 0.799f, 3.372f);
            drawer.DrawLine(0.799f, 3.372f, 0.716f, 3.598f);
            drawer.DrawLine(0.716f, 3.598f, 0.570f, 3.789f);
            drawer.DrawLine(0.570f, 3.789f, 0.375, 3.930f);
            drawer.DrawLine(-0.375, 3.930f, -0.284f, 4.080f);
            drawer.DrawLine(-0.284f, 4.080f, -0.284f, 4.071f);
            drawer.DrawLine(-0.221f, 4.134f, -0.284f, 4.071f);
            drawer.DrawLine(-0.221f, 4.135f, -0.019f, 4.135f);
            drawer.DrawLine(0.181f, 3.978f, 0.120f, 3.990f);
            drawer.DrawLine(0.019f, 4.000, -0.019f, 4.000);
            drawer.DrawLine(-0.120f, 3.990f, -0.181f, 3.978f);
            // Closed outer ring of 26 segments, spanning x -0.995 to 1.005 and y 2.189 to 4.175,
            // so it is centred on (0.005, 3.182) with a radius of about 1.
            drawer.DrawLine(1.005f, 3.182f, 0.976f, 3.421f);
            drawer.DrawLine(0.976f, 3.421f, 0.891f, 3.647f);
            drawer.DrawLine(0.891f, 3.647f, 0.754f, 3.845f);
            drawer.DrawLine(0.754f, 3.845f, 0.573f, 4.005f);
            drawer.DrawLine(0.573f, 4.005f, 0.360f, 4.117f);
            drawer.DrawLine(0.360f, 4.117f, 0.126f, 4.175f);
            drawer.DrawLine(0.126f, 4.175f, -0.115f, 4.175f);
            drawer.DrawLine(-0.115f, 4.175f, -0.349f, 4.117f);
            drawer.DrawLine(-0.349f, 4.117f, -0.563f, 4.005f);
            drawer.DrawLine(-0.563f, 4.005f, -0.743f, 3.845f);
            drawer.DrawLine(-0.743f, 3.845f, -0.880f, 3.647f);
            drawer.DrawLine(-0.880f, 3.647f, -0.966f, 3.421f);
            drawer.DrawLine(-0.966f, 3.421f, -0.995f, 3.182f);
            drawer.DrawLine(-0.995f, 3.182f, -0.966f, 2.943f);
            drawer.DrawLine(-0.966f, 2.943f, -0.880f, 2.717f);
            drawer.DrawLine(-0.880f, 2.717f, -0.743f, 2.519f);
            drawer.DrawLine(-0.743f, 2.519f, -0.563f, 2.359f);
            drawer.DrawLine(-0.563f, 2.359f, -0.349f, 2.247f);
            drawer.DrawLine(-0.349f, 2.247f, -0.115f, 2.189f);
            drawer.DrawLine(-0.115f, 2.189f, 0.126f, 2.189f);
            drawer.DrawLine(0.126f, 2.189f, 0.360f, 2.247f);
            drawer.DrawLine(0.360f, 2.247f, 0.573f, 2.359f);
            drawer.DrawLine(0.573f, 2.359f, 0.754f, 2.519f);
            drawer.DrawLine(0.754f, 2.519f, 0.891f, 2.717f);
            drawer.DrawLine(0.891f, 2.717f, 0.976f, 2.943f);
            drawer.DrawLine(0.976f, 2.943f, 1.005f, 3.182f);
        }
    }
}
