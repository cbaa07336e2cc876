/*
 * A GenericGraphics2D that logs lines and polygons as text lines in a buffer, and ignores
 * clearing, points, pictures and text. GetTextSize reports an empty size. WriteLog saves the whole
 * buffer, which is never cleared, so each call writes everything logged so far.
 */
using Foundation.Canvas;
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace MoDemo.Helpers
{
    public class TestGraphics2D : GenericGraphics2D
    {
        private readonly StringBuilder _output = new StringBuilder();

        public override void Clear(Color color)
        {
        }

        public override void DrawLineDirect(float x1, float y1, float x2, float y2)
        {
            // Numbers are formatted with the current culture, so the decimal separator can vary.
            Log(string.Format("DrawLine {0}, {1}, {2}, {3}", x1, y1, x2, y2));
        }

        public override void DrawPicture(Image image, float x, float y, float width, float height)
        {
        }

        public override void DrawPoint(float x, float y)
        {
        }

        public override void DrawPolygon(Utils.Core.GenericCollection<PointF> points)
        {
            // A header line is followed by one tab-indented "x, y" line per point.
            Log("DrawPolygon");
            foreach (PointF point in points)
            {
                Log(string.Format("\t{0}, {1}", point.X, point.Y));
            }
        }

        public override void DrawTextDirect(float x, float y, float angle, string text)
        {
        }

        public override void FillPolygon(Utils.Core.GenericCollection<PointF> points)
        {
            Log("FillPolygon");
            foreach (PointF point in points)
            {
                Log(string.Format("\t{0}, {1}", point.X, point.Y));
            }
        }

        public override SizeF GetTextSize(string text)
        {
            return SizeF.Empty;
        }

        public void WriteLog(string filename)
        {
            File.WriteAllText(filename, _output.ToString());
        }

        private void Log(String value)
        {
            _output.AppendLine(value);
        }
    }
}
