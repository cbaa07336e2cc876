/*
 * Returns a copy of an image with a star badge in its top right corner. The source is drawn onto a
 * new 32-bit ARGB bitmap of the same size, and a star path is then filled and outlined on top. The
 * caller owns the returned bitmap, and the source is not modified.
 */
using System;
using System.Drawing;

namespace Foundation
{
    public static class ImageHelper
    {
        public static Image WithNewBadge(this Image source)
        {
            var badged = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (var graphics = Graphics.FromImage(badged))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.DrawImage(source, 0, 0, source.Width, source.Height);

                // The badge scales with the shorter side, and this value serves as the star's
                // outer radius. For a 32 by 32 image it is 10.24 with the center at (21.26,
                // 10.74), so the top tip sits at y 0.5 and the right tip near x 31.0, inside the
                // image; the pen is max(1, 1.64) = 1.64 wide.
                float diameter = Math.Min(source.Width, source.Height) * 0.32f;
                float centerX = source.Width - diameter - 0.5f;
                float centerY = diameter + 0.5f;
                using (var starPath = CreateStarPath(centerX, centerY, diameter, diameter * 0.45f))
                using (var starBrush = new SolidBrush(Color.FromArgb(255, 194, 24)))
                using (var strokePen = new Pen(Color.FromArgb(120, 78, 0), Math.Max(1f, diameter * 0.16f)))
                {
                    graphics.FillPath(starBrush, starPath);
                    graphics.DrawPath(strokePen, starPath);
                }
            }

            return badged;
        }

        private static System.Drawing.Drawing2D.GraphicsPath CreateStarPath(float centerX, float centerY, float outerRadius, float innerRadius)
        {
            // Ten vertices alternate between outer tips at even indices and inner corners at odd
            // ones, 36 degrees apart; they start at -90 degrees, which is straight up because y
            // grows downward.
            var points = new PointF[10];
            for (int i = 0; i < points.Length; i++)
            {
                float radius = i % 2 == 0 ? outerRadius : innerRadius;
                double angle = -Math.PI / 2 + i * Math.PI / 5;
                points[i] = new PointF(
                    centerX + (float)(radius * Math.Cos(angle)),
                    centerY + (float)(radius * Math.Sin(angle)));
            }

            var path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
