/*
 * Measures what would be drawn instead of drawing it. Every primitive call records its points into
 * one running bounding box, after ConvertPoint applies the current transform. Callers clear it,
 * run their drawing code against it, then read GetBounds or GetSize. The constructor flag can
 * leave text out of the box. Text size is estimated by scaling a GDI+ measurement of the widest
 * line to TextHeight.
 */
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    public class BoundsGraphics2D : GenericGraphics2D
    {
        private readonly bool _showText;
        private RectangleF _bounds;
        private bool _empty;
        private Graphics _g;
        private Font _font;

        public BoundsGraphics2D(bool showText = true, float? textHeight = null)
        {
            _font = new Font("Arial", 12f);
            // The small bitmap exists only to give a Graphics for MeasureString; nothing is
            // painted on it.
            _g = Graphics.FromImage(new Bitmap(10, 10));
            _empty = true;
            _showText = showText;
            if (textHeight.HasValue)
            {
                TextHeight = textHeight.Value;
            }
        }

        public override void Clear(Color color)
        {
            _empty = true;
            _bounds = RectangleF.Empty;
        }

        public override void DrawLineDirect(float x1, float y1, float x2, float y2)
        {
            MarkBound(x1, y1);
            MarkBound(x2, y2);
        }

        public override void DrawPicture(Image image, float x, float y, float width, float height)
        {
            MarkBound(x, y);
            MarkBound(x + width, y + height);
        }

        public override void DrawPoint(float x, float y)
        {
            MarkBound(x, y);
        }

        public override void DrawPolygon(GenericCollection<PointF> points)
        {
            foreach (var point in points)
            {
                MarkBound(point.X, point.Y);
            }
        }

        public override void DrawTextDirect(float x, float y, float angle, string text)
        {
            // Only the unrotated box from (x, y) to (x + width, y + height) is marked; angle takes
            // no part in it.
            SizeF size = GetTextSize(text);
            MarkBound(x, y);
            MarkBound(x + size.Width, y + size.Height);
        }

        public override void FillPolygon(GenericCollection<PointF> points)
        {
            foreach (var point in points)
            {
                MarkBound(point.X, point.Y);
            }
        }

        public override void DrawText(float x, float y, string text, bool hasBackGround)
        {
            if (!_showText)
            {
                return;
            }
            base.DrawText(x, y, text, hasBackGround);
        }

        public override RectangleF DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign,
            TextAlign vertAlign, bool isSelected)
        {
            if (!_showText)
            {
                return RectangleF.Empty;
            }
            return base.DrawText(x, y, text, hasBackGround, horzAlign, vertAlign, isSelected);
        }

        public RectangleF GetBounds()
        {
            if (!_empty)
            {
                return _bounds;
            }
            // With nothing drawn since construction or Clear, a 10 × 10 box at the origin is
            // returned rather than an empty one.
            var defaultBounds = new RectangleF(0,0,10,10);
            return defaultBounds;
        }

        public SizeF GetSize()
        {
            RectangleF bounds = GetBounds();
            return bounds.Size;
        }

        public override SizeF GetTextSize(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new SizeF(0f, 0f);
            }
            string textLine = StringService.GetWidestSubString(text);
            int lineCount = StringService.GetLineCount(text);
            SizeF baseSize = _g.MeasureString(textLine, _font);
            // The font's measured line height is rescaled to TextHeight. Example: a widest line
            // measuring 60 × 18 with TextHeight 9 gives factor 0.5 and width 30, and two lines
            // give height 18.
            float factor = TextHeight / baseSize.Height;
            return new SizeF(baseSize.Width * factor, TextHeight * lineCount);
        }

        private void MarkBound(float x, float y)
        {
            PointF point = ConvertPoint(new PointF(x, y));
            var bound = new RectangleF(point.X, point.Y, 0f, 0f);
            // The first point replaces the box outright, since a union with RectangleF.Empty would
            // also pull in the origin.
            _bounds = _empty ? bound : RectangleF.Union(_bounds, bound);
            _empty = false;
        }
    }
}
