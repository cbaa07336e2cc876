/*
 * Shape helpers for IGraphics2D that reduce rectangles, circles, ellipses and arcs to point lists
 * and hand them to FillPolygon, DrawPolygon or DrawLines, so curves reach the surface as short
 * straight segments. Helpers that draw with their own colours or transform wrap the work in Save
 * and Restore, while SetColor, TranslateRotate and MirrorAxisY change the current state and leave
 * it changed. DrawInImage runs a drawing action twice: once on a bounds-collecting drawer to
 * measure it, then on a GDI drawer whose matrix fits those bounds into a bitmap.
 */
using System;
using System.Drawing;
using Utils.Core;
using Utils.Core3D;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace Foundation.Canvas
{
    public static class Graphics2DExtensions
    {
        /// <summary>
        /// The translation comes before the rotation, so the action's origin sits at (x, y) with
        /// its axes turned by angle. Restore also discards anything the action changed, as long as
        /// the action's own Save and Restore calls are balanced.
        /// </summary>
        public static void DrawAt(this IGraphics2D drawer, float x, float y, float angle, Action<IGraphics2D> action)
        {
            drawer.Save();
            drawer.Translate(x, y);
            drawer.Rotate(angle);
            action.Invoke(drawer);
            drawer.Restore();
        }

        public static void DrawBounds(this IGraphics2D drawer, RectangleF bounds, Color color)
        {
            if (bounds.IsEmpty) return;
            drawer.Save();
            drawer.SetPenWidth(10);
            drawer.SetForeGround(Color.FromArgb(250, color));
            // With float arguments this call resolves to the outline-only overload, so the area
            // inside the bounds is not filled.
            drawer.DrawRectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            drawer.Restore();
        }

        /// <summary>
        /// First measures the drawing with a bounds-only pass. It then renders into a 4000 by 3000
        /// bitmap, scaled uniformly and centred, with Y pointing up.
        /// </summary>
        public static void DrawInImage(Action<IGraphics2D> action, Action<IGraphics2D, RectangleF> after, Action<Image> post)
        {
            // The first run only collects extents, and the bounds it reports decide the scale used
            // for the second run.
            var boundDrawer = new BoundsGraphics2D(true, null);
            action(boundDrawer);
            var bounds = boundDrawer.GetBounds();

            var image = new Bitmap(4000, 3000);

            var drawer = new GdiGraphics2D(Graphics.FromImage(image), CanvasEnvironment.BackGroundColor);
            drawer.Clear(CanvasEnvironment.BackGroundColor);
            drawer.Translate(0, image.Height);
            // Transforms compose inside-out, so Y is negated first and then shifted by the height.
            // For example, y = 100 becomes -100 and then 2900, so y = 0 lands on the bottom pixel
            // row.
            drawer.Scale(1, -1);
            // The origin is recorded after the flip, so text rotation is measured from the upright
            // image frame.
            drawer.SetOriginMatrix();

            // Both ratios become infinite when a bounds dimension is 0. If both are 0, the minimum
            // ratio is infinite.
            float widthRatio = image.Width / bounds.Width;
            float heightRatio = image.Height / bounds.Height;
            // The smaller ratio makes the whole drawing fit. For example, bounds of 400 by 100
            // give ratios 10 and 30. With 10, the width fills 4000 pixels and the height uses 1000
            // of 3000, which leaves 1000 above and 1000 below.
            var ratio = Math.Min(widthRatio, heightRatio);
            // Centring margin. For example, bounds of 200 by 100 give ratio 15, with 1000 pixels
            // spare on each side and none vertically.
            var newWidth = (image.Width - bounds.Width * ratio) / 2;
            var newHeight = (image.Height - bounds.Height * ratio) / 2;

            drawer.Translate(newWidth, newHeight);
            drawer.Scale(ratio, ratio);
            // Moves the bounds' corner to the origin. Because transforms compose inside-out, this
            // step happens first.
            drawer.Translate(-bounds.X, -bounds.Y);

            action(drawer);
            // after gets the same drawer with the fitted transform still active, plus the measured
            // bounds, so overlays can be drawn in drawing units.
            after(drawer, bounds);
            // Flush pushes pending GDI+ work into the bitmap before post reads it.
            drawer.GetGdiGraphics().Flush();

            // The image is handed to post and not disposed here.
            post(image);
        }

        /// <summary>
        /// There is no Save here, so both colours stay in effect for later drawing calls.
        /// </summary>
        public static void SetColor(this IGraphics2D drawer, Color foreGround, Color backGround)
        {
            drawer.SetForeGround(foreGround);
            drawer.SetBackGround(backGround);
        }

        /// <summary>
        /// The doubles are narrowed to float. The fill comes before the outline, so the border is
        /// painted on top of the fill.
        /// </summary>
        public static void DrawRectangle(this IGraphics2D drawer, double x, double y, double width, double height,
            Color borderColor, Color fillColor)
        {
            var points = GetRectanglePoints((float) x, (float) y, (float) width, (float) height);
            drawer.Save();
            drawer.SetForeGround(borderColor);
            drawer.SetBackGround(fillColor);
            drawer.FillPolygon(points);
            drawer.DrawPolygon(points);
            drawer.Restore();
        }

        /// <summary>
        /// This overload uses whatever fore and back colours are current. Unlike the float
        /// overload, it fills as well as outlines.
        /// </summary>
        public static void DrawRectangle(this IGraphics2D drawer, double x, double y, double width, double height)
        {
            var points = GetRectanglePoints((float)x, (float)y, (float)width, (float)height);
            drawer.Save();
            drawer.FillPolygon(points);
            drawer.DrawPolygon(points);
            drawer.Restore();
        }

        /// <summary>
        /// The matrix change persists, so callers wrap this in Save and Restore when it must not
        /// last. With the default angle of 0, only the translation applies.
        /// </summary>
        public static void TranslateRotate(this IGraphics2D drawer, float x, float y, float angle = 0)
        {
            drawer.Translate(x, y);
            drawer.Rotate(angle);
        }
        
        public static void DrawPolygon(this IGraphics2D drawer, GenericCollection<PointF> points, Color foreGround, Color backGround)
        {
            drawer.Save();
            drawer.SetForeGround(foreGround);
            drawer.SetBackGround(backGround);
            drawer.FillPolygon(points);
            drawer.DrawPolygon(points);
            drawer.Restore();
        }

        /// <summary>
        /// Step size for sampled curves. It drives the DrawArcDirect loop and is passed to the
        /// path's arc sampler.
        /// </summary>
        private const float CurvePrecision = 5;

        public static void FillCircle(this IGraphics2D drawer, float x, float y, float radius)
        {
            // Centre and radius are turned into the bounding box GetEllipsePoints expects. For
            // example, centre (10, 10) with radius 3 gives the box (7, 7, 6, 6).
            drawer.FillPolygon(GetEllipsePoints(x - radius, y - radius, radius * 2, radius * 2));
        }

        public static void FillEllipse(this IGraphics2D drawer, float x, float y, float width, float height)
        {
            drawer.FillPolygon(GetEllipsePoints(x, y, width, height));
        }

        public static void DrawCircle(this IGraphics2D drawer, float x, float y, float radius, Color foreGround, Color backGround)
        {
            drawer.Save();
            drawer.SetForeGround(foreGround);
            drawer.SetBackGround(backGround);
            // The fill is drawn first, so the outline stays visible on top.
            drawer.FillCircle(x, y, radius);
            drawer.DrawCircle(x, y, radius);
            drawer.Restore();
        }

        public static void DrawCircle(this IGraphics2D drawer, float x, float y, float radius)
        {
            drawer.DrawPolygon(GetEllipsePoints(x - radius, y - radius, radius * 2, radius * 2));
        }

        public static void DrawEllipse(this IGraphics2D drawer, float x, float y, float radiusWidth, float radiusHeight, Color foreGround, Color backGround)
        {
            drawer.Save();
            drawer.SetForeGround(foreGround);
            drawer.SetBackGround(backGround);
            // Draws the outline before the fill, so the fill covers the inner half of the outline.
            drawer.DrawEllipse(x, y, radiusWidth, radiusHeight);
            drawer.FillEllipse(x, y, radiusWidth, radiusHeight);
            drawer.Restore();
        }

        public static void DrawEllipse(this IGraphics2D drawer, float x, float y, float width, float height)
        {
            drawer.DrawPolygon(GetEllipsePoints(x, y, width, height));
        }

        public static void DrawRectangle(this IGraphics2D drawer, float x, float y, float width, float height)
        {
            drawer.DrawPolygon(GetRectanglePoints(x, y, width, height));
        }

        public static void FillRectangle(this IGraphics2D drawer, float x, float y, float width, float height)
        {
            drawer.FillPolygon(GetRectanglePoints(x, y, width, height));
        }

        public static void DrawArc(this IGraphics2D drawer, float x, float y, float radiusWidth, float radiusHeight, float startAngle, float endAngle)
        {
            // Equal start and end angles are treated as a full ellipse, built from the box around
            // the centre. The comparison is exact, so 90 to 90.0001 draws a tiny arc instead.
            if ((endAngle - startAngle).Equals(0))
            {
                drawer.DrawEllipse(x - radiusWidth, y - radiusHeight, radiusWidth * 2, radiusHeight * 2);
                return;
            }

            // The end angle is moved past the start, so the arc always runs counterclockwise. For
            // example, 350 to 10 becomes 350 to 370.
            if (endAngle < startAngle) endAngle += 360;
            drawer.DrawArcDirect(x, y, radiusWidth, radiusHeight, startAngle, endAngle);
        }

        public static void DrawLines(this IGraphics2D drawer, float x, float y, GenericCollection<PointF> points)
        {
            // The first segment runs from the first point to itself. Each later point is then
            // joined to the one before it.
            var lastPoint = points.First;
            foreach (var point in points)
            {
                drawer.DrawLine(x + lastPoint.X, y + lastPoint.Y, x + point.X, y + point.Y);
                lastPoint = point;
            }
        }

        public static void MirrorAxisY(this IGraphics2D drawer, float x = 0)
        {
            // Transforms compose inside-out: the point is shifted by -x, its X is negated, and it
            // is shifted back. For x = 5, a point at 7 becomes 2, then -2, then 3, which mirrors
            // it across the line X = 5.
            drawer.Translate(x, 0);
            drawer.Scale(-1, 1);
            drawer.Translate(-x, 0);
        }

        private static GenericCollection<PointF> GetRectanglePoints(float x, float y, float width, float height)
        {
            // The corners go round in order, and the polygon routines close the ring back to the
            // first corner.
            return new GenericCollection<PointF>{new PointF(x, y), new PointF(x + width, y), new PointF(x + width, y + height), new PointF(x, y + height)};
        }

        private static GenericCollection<PointF> GetEllipsePoints(float x, float y, float width, float height)
        {
            var arc = new SketchPath();
            // The ellipse centre is the centre of the box and the radii are half its width and
            // height, swept a full 0 to 360.
            arc.AddArc(x + width / 2, y + height / 2, width / 2, height / 2, 0, 360, CurvePrecision);
            return arc.GetPoints();
        }

        private static void DrawArcDirect(this IGraphics2D drawer, float x, float y, float radiusWidth, float radiusHeight, float startAngle, float endAngle)
        {
            var points = new GenericCollection<PointF>();
            // Steps in 5-degree increments. The exact end point is added afterwards, so the last
            // segment may be shorter or repeat the last point.
            for (var a = startAngle; a <= endAngle; a += CurvePrecision)
            {
                points.Add(new PointF(x + radiusWidth * MathService.Cos(a), y + radiusHeight * MathService.Sin(a)));
            }
            // From 0 to 12 the loop adds points at 0, 5 and 10, and this line adds 12. That gives
            // four points, with a final segment covering only 2 degrees.
            points.Add(new PointF(x + radiusWidth * MathService.Cos(endAngle), y + radiusHeight * MathService.Sin(endAngle)));
            drawer.DrawLines(points);
        }
    }
}
