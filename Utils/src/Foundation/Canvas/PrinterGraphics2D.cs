/*
 * A GDI renderer that keeps black, fully transparent and partly transparent colors but turns every
 * other opaque color white. Its minimum pen width is 0.75 times the GDI scale.
 */
using System.Drawing;

namespace Foundation.Canvas
{
    public class PrinterGraphics2D : GdiGraphics2D
    {
        public PrinterGraphics2D(Graphics graphics, Color BackGround) : base(graphics, BackGround)
        {
        }

        protected override Color GetActiveColor(Color color)
        {
            if (color.R == 0 & color.G == 0 & color.B == 0 | color.A == 0) return color;
            if (color.A != 255) return color;
            return Color.White;
        }

        protected override float GetMinPenWidth()
        {
            return 0.75f * GetGdiScale();
        }
    }
}
