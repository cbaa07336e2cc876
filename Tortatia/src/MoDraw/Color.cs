using Foundation.Drawing;

namespace MoDraw
{
    /// <summary>
    /// A drawing colour of the MoDraw products: the named colours they draw with, and FromArgb to
    /// make one translucent. It goes to the Foundation drawers as a Color4.
    /// </summary>
    public struct Color
    {
        private readonly System.Drawing.Color value;

        public Color(System.Drawing.Color value)
        {
            this.value = value;
        }

        public Color(int alpha, int red, int green, int blue)
        {
            value = System.Drawing.Color.FromArgb(alpha, red, green, blue);
        }

        public static Color Beige => new Color(System.Drawing.Color.Beige);
        public static Color Black => new Color(System.Drawing.Color.Black);
        public static Color Blue => new Color(System.Drawing.Color.Blue);
        public static Color Green => new Color(System.Drawing.Color.Green);
        public static Color LightGray => new Color(System.Drawing.Color.LightGray);
        public static Color LightGreen => new Color(System.Drawing.Color.LightGreen);
        public static Color Navy => new Color(System.Drawing.Color.Navy);
        public static Color Orange => new Color(System.Drawing.Color.Orange);
        public static Color Purple => new Color(System.Drawing.Color.Purple);
        public static Color Red => new Color(System.Drawing.Color.Red);
        public static Color SaddleBrown => new Color(System.Drawing.Color.SaddleBrown);
        public static Color White => new Color(System.Drawing.Color.White);
        public static Color Yellow => new Color(System.Drawing.Color.Yellow);

        /// <summary>
        /// Keeps the colour and replaces its alpha, e.g. 100 over LightGreen gives a see-through
        /// green.
        /// </summary>
        public static Color FromArgb(int alpha, Color baseColor)
        {
            return new Color(System.Drawing.Color.FromArgb(alpha, baseColor.value));
        }

        public static implicit operator System.Drawing.Color(Color color)
        {
            return color.value;
        }

        public static implicit operator Color4(Color color)
        {
            return new Color4(color.value);
        }
    }
}
