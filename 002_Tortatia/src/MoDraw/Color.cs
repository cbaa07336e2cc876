namespace MoDraw
{
    /// <summary>
    /// The named colors the drawings pass to the drawer extensions (SetColor, SetBackColor,
    /// SetFont), as System.Drawing colors.
    /// </summary>
    public static class Color
    {
        public static System.Drawing.Color Black => System.Drawing.Color.Black;

        public static System.Drawing.Color LightGreen => System.Drawing.Color.LightGreen;

        public static System.Drawing.Color Navy => System.Drawing.Color.Navy;

        public static System.Drawing.Color Red => System.Drawing.Color.Red;

        public static System.Drawing.Color White => System.Drawing.Color.White;

        /// <summary>
        /// The base color with the given alpha (0 to 255).
        /// </summary>
        public static System.Drawing.Color FromArgb(int alpha, System.Drawing.Color baseColor)
        {
            return System.Drawing.Color.FromArgb(alpha, baseColor);
        }
    }
}
