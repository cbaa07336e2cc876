/*
 * Stores a colour as four int channels taken from System.Drawing.Color; ToColor rebuilds it with
 * Color.FromArgb, which throws for any channel outside 0–255.
 */
using System.Drawing;

namespace Foundation.Drawing;

public struct Color4
{
    public static Color4 Black = new Color4(Color.Black);
    public static Color4 White = new Color4(Color.White);
    public static Color4 Red = new Color4(Color.Red);

    public int A;
    public int R;
    public int G;
    public int B;

    public Color4(Color color)
    {
        this.A = color.A;
        this.R = color.R;
        this.G = color.G;
        this.B = color.B;
    }

    public Color ToColor()
    {
        return Color.FromArgb(this.A, this.R, this.G, this.B);
    }

    /// <summary>
    /// Replaces only the alpha, so 128 with Red gives 128, 255, 0, 0.
    /// </summary>
    public static Color4 FromArgb(int alpha, Color4 color)
    {
        return new Color4(Color.FromArgb(alpha, color.ToColor()));
    }
}
