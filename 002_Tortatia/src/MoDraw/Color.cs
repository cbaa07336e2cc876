namespace MoDraw
{
    /// <summary>
    /// The named colors the drawings pass to the drawers (SetColor, SetBackColor, SetFont), as
    /// System.Drawing colors.
    /// </summary>
    public static class Color
    {
        public static System.Drawing.Color Black => System.Drawing.Color.Black;

        public static System.Drawing.Color Blue => System.Drawing.Color.Blue;

        public static System.Drawing.Color Green => System.Drawing.Color.Green;

        public static System.Drawing.Color LightGray => System.Drawing.Color.LightGray;

        public static System.Drawing.Color LightGreen => System.Drawing.Color.LightGreen;

        public static System.Drawing.Color Navy => System.Drawing.Color.Navy;

        public static System.Drawing.Color Orange => System.Drawing.Color.Orange;

        public static System.Drawing.Color Purple => System.Drawing.Color.Purple;

        public static System.Drawing.Color Red => System.Drawing.Color.Red;

        public static System.Drawing.Color SaddleBrown => System.Drawing.Color.SaddleBrown;

        public static System.Drawing.Color White => System.Drawing.Color.White;

        public static System.Drawing.Color Yellow => System.Drawing.Color.Yellow;

        /// <summary>
        /// The base color with the given alpha (0 to 255).
        /// </summary>
        public static System.Drawing.Color FromArgb(int alpha, System.Drawing.Color baseColor)
        {
            return System.Drawing.Color.FromArgb(alpha, baseColor);
        }
    }
}
