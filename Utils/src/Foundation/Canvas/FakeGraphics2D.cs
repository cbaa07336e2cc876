/*
 * A GenericGraphics2D that draws nothing and only estimates text size, at 3 units per character of
 * the widest line and 3 per line. For example, two lines with a widest of 5 characters measure 15
 * by 6.
 */
using Utils.Core;
using System.Drawing;

namespace Foundation.Canvas
{
    public class FakeGraphics2D : GenericGraphics2D
    {
        public override void Clear(Color Color)
        {
        }

        public override void DrawLineDirect(float X1, float Y1, float X2, float Y2)
        {
        }

        public override void DrawPicture(Image Image, float X, float Y, float Width, float Height)
        {
        }

        public override void DrawPoint(float X, float Y)
        {
        }

        public override void DrawPolygon(GenericCollection<PointF> Points)
        {
        }

        public override void DrawTextDirect(float X, float Y, float Angle, string Text)
        {
        }

        public override void FillPolygon(GenericCollection<PointF> Points)
        {
        }

        public override SizeF GetTextSize(string Text)
        {
            return new SizeF(StringService.GetWidestSubString(Text).Length * 3, StringService.GetLineCount(Text) * 3);
        }
    }
}
