/*
 * Extension methods that convert between the designer's Vertex2 and Color4 types and the
 * System.Drawing and System.Numerics types. Colour channels map between 0–255 bytes and 0.0–1.0
 * doubles, and vertex coordinates are narrowed to float or widened to double.
 */
using System.Drawing;
using System.Numerics;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;


namespace Tortatia.MoDesigner
{
    public static class Extensions
    {
        public static Color4 ToColor4(this Color color)
        {
            return new Color4
            {
                Red = color.R/255.0,
                Green = color.G/255.0,
                Blue = color.B/255.0,
                Alpha = color.A/255.0
            };
        }

        /// <summary>
        /// Each channel is scaled by 255 and truncated toward zero, so 0.5 gives 127 rather than
        /// 128. Color.FromArgb throws if a channel falls outside 0–255, so Color4 values above 1.0
        /// or below 0.0 fail here.
        /// </summary>
        public static Color ToColor(this Color4 color)
        {
            return Color.FromArgb((int) (255*color.Alpha), (int) (255*color.Red), (int) (255*color.Green),
                (int) (255*color.Blue));
        }

        /// <summary>
        /// Vertex2 holds doubles, so narrowing to float can lose precision.
        /// </summary>
        public static Vector2 ToVector2(this Vertex2 vertex)
        {
            return new Vector2((float) vertex.X, (float) vertex.Y);
        }

        public static PointF ToPointF(this Vertex2 vertex)
        {
            return new PointF((float) vertex.X, (float) vertex.Y);
        }

        public static Vertex2 ToVertex2(this Vector2 vector)
        {
            return new Vertex2
            {
                X = vector.X,
                Y = vector.Y
            };
        }


        public static Vertex2 ToVertex2(this PointF point)
        {
            return new Vertex2
            {
                X = point.X,
                Y = point.Y
            };
        }
    }
}
