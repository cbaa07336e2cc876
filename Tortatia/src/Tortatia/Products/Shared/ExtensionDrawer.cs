/*
 * Wraps an IGraphics2D so that product drawing code can draw through the IDrawer interface. Most
 * members turn double arguments into floats and pass the call straight to the wrapped G. A few
 * members add behavior of their own. The dimension methods fetch named Dimension2D objects from
 * the CoreSystem, under an optional annotation prefix, then draw them and record them in
 * SubObjects. The path methods turn Vector2 arrays into point collections, and the legend and font
 * helpers change the text height. Dimensions appear only when a CoreSystem was supplied and
 * ShowDimensions is true, and SetAnnotationPrefix has to be called before the dimension calls it
 * should affect.
 */
using System;
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing;
using DrawingColor = System.Drawing.Color;
using DrawingImage = System.Drawing.Image;
using DrawingPointF = System.Drawing.PointF;
using DrawingRectangleF = System.Drawing.RectangleF;
using DrawingSizeF = System.Drawing.SizeF;

namespace Tortatia.Products.Shared
{
    public class ExtensionDrawer : IDrawer, IGraphics2D
    {
        /// <summary>
        /// Each dimension drawn by DrawDimensionHorizontal or DrawDimensionVertical is appended
        /// here, one entry per call that passes the early check; this class never removes entries.
        /// </summary>
        public List<Object2D> SubObjects { get; } = new List<Object2D>();
        /// <summary>
        /// Wrapped graphics target for nearly every member; the pass-through properties below read
        /// and write its state directly, so other users of the same G see those changes.
        /// </summary>
        protected readonly IGraphics2D G;
        /// <summary>
        /// Source of named dimensions; it stays null with the single-argument constructor, and the
        /// dimension methods then draw and record nothing.
        /// </summary>
        protected readonly CoreSystem System;
        /// <summary>
        /// Set only by SetView and returned by GetView; it is never passed to G.
        /// </summary>
        protected string View;
        /// <summary>
        /// Optional prefix added to dimension names; it is null until SetAnnotationPrefix is
        /// called.
        /// </summary>
        private string AnnotationPrefix;

        public ExtensionDrawer(IGraphics2D g, CoreSystem system)
        {
            // Both constructors turn dimensions on by default; callers switch them off through
            // ShowDimensions.
            ShowDimensions = true;
            System = system;
            G = g;
        }

        public ExtensionDrawer(IGraphics2D g)
        {
            ShowDimensions = true;
            G = g;
        }

        public bool ShowDimensions { get; set; }

        public bool IsYMirror { get => G.IsYMirror; set => G.IsYMirror = value; }
        public bool KeepCache { get => G.KeepCache; set => G.KeepCache = value; }
        public bool IsTextRotated { get => G.IsTextRotated; set => G.IsTextRotated = value; }
        public float TextHeight { get => G.TextHeight; set => G.TextHeight = value; }
        bool IGraphics2D.IsPrinter { get => G.IsPrinter; set => G.IsPrinter = value; }

        public bool BeginBuffer(object anObject)
        {
            return G.BeginBuffer(anObject);
        }

        public void Clear(DrawingColor color)
        {
            G.Clear(color);
        }

        public void SetAnnotationPrefix(string prefix)
        {
            this.AnnotationPrefix = prefix;
        }

        /// <summary>
        /// Builds the annotation key: prefix "Layout" with name "Width" gives "Layout/Width", and a
        /// null or empty prefix leaves the name unchanged.
        /// </summary>
        private string GetAnnotationName(string name)
        {
            if (string.IsNullOrEmpty(this.AnnotationPrefix))
            {
                return name;
            }
            else
            {
                return this.AnnotationPrefix + "/" + name;
            }
        }

        public void DrawDimensionHorizontal(string name, double x, double y, double size, double offset, string text)
        {
            // Returning here skips both the drawing and the entry in SubObjects.
            if (System == null || !ShowDimensions)
            {
                return;
            }

            // The object comes from the system by its prefixed name, so its kind, points, text
            // position and text are all overwritten on every call.
            Dimension2D d = System.GetNamedDimension(GetAnnotationName(name));
            d.eDimension = Dimension2D.EnumDimension.Horizontal;
            d.PtA.Create((float)x, (float)y);
            // For example, x 10, y 20 and size 50 put PtA at (10, 20) and PtB at (60, 20); the
            // offset goes into the second text-position argument, while the vertical version uses
            // the first.
            d.PtB.Create((float)x + (float)size, (float)y);
            d.SetDefaultTextPosition(0f, (float)offset);
            d.Text = text;
            d.Draw(G);

            SubObjects.Add(d);
        }

        public void DrawDimensionVertical(string name, double x, double y, double size, double offset, string text)
        {
            if (System == null || !ShowDimensions)
            {
                return;
            }

            Dimension2D d = System.GetNamedDimension(GetAnnotationName(name));
            d.eDimension = Dimension2D.EnumDimension.Vertical;
            d.PtA.Create((float)x, (float)y);
            // Mirrors the horizontal case along Y: x 10, y 20 and size 50 give PtA (10, 20) and
            // PtB (10, 70).
            d.PtB.Create((float)x, (float)y + (float)size);
            d.SetDefaultTextPosition((float)offset, 0f);
            d.Text = text;
            d.Draw(G);

            SubObjects.Add(d);
        }

        public void DrawFillPath(Vector2[] points)
        {
            // The Vector2 points are converted into a point collection for G, and the polygon is
            // drawn with Color4 black and white passed as its two colors.
            var collection = new Utils.Core.GenericCollection<DrawingPointF>();
            collection.AddRange(Vector2.Convert(points));
            G.DrawPolygon(collection, Color4.Black.ToColor(), Color4.White.ToColor());
        }

        public void DrawFillRectangle(double x, double y, double width, double height)
        {
            // Filling before outlining leaves the border drawn on top of the fill.
            G.FillRectangle((float)x, (float)y, (float)width, (float)height);
            G.DrawRectangle((float)x, (float)y, (float)width, (float)height);
        }

        public void DrawLegend(double x, double y, string title)
        {
            // Save and Restore bracket the 0.8 text height scale; for example, a height of 10
            // becomes 8 for the circled comment, and the earlier state is restored afterwards.
            G.Save();
            G.TextHeight *= 0.8f;
            DrawingHelper.DrawCircledComment(G, (float)x, (float)y, 0, 0, title);
            G.Restore();
        }

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            G.DrawLine((float)x1, (float)y1, (float)x2, (float)y2);
        }

        public void DrawLine(float x1, float y1, float x2, float y2)
        {
            G.DrawLine(x1, y1, x2, y2);
        }

        public void DrawLines(Utils.Core.GenericCollection<DrawingPointF> points)
        {
            G.DrawLines(points);
        }

        public void DrawPath(Vector2[] points)
        {
            var collection = new Utils.Core.GenericCollection<DrawingPointF>();
            collection.AddRange(Vector2.Convert(points));
            // Draws an open polyline from consecutive segments: 3 points give 2 lines, the last
            // point is not joined back to the first, and fewer than 2 points draw nothing.
            for (int i = 0; i < collection.Count - 1; i++)
            {
                DrawingPointF pt = collection[i];
                DrawingPointF pt1 = collection[i + 1];
                G.DrawLine(pt.X, pt.Y, pt1.X, pt1.Y);
            }
        }

        public void DrawPicture(DrawingImage image, float x, float y, float width, float height)
        {
            G.DrawPicture(image, x, y, width, height);
        }

        public void DrawImage(DrawingImage image, double width, double height)
        {
            // The image is placed at the current origin (0, 0), so callers translate first to
            // position it.
            DrawPicture(image, 0, 0, (float)width, (float)height);
        }

        public void DrawPoint(float x, float y)
        {
            G.DrawPoint(x, y);
        }

        public void DrawPolygon(Utils.Core.GenericCollection<DrawingPointF> points)
        {
            G.DrawPolygon(points);
        }

        public void DrawRectangle(double x, double y, double width, double height)
        {
            G.DrawRectangle((float)x, (float)y, (float)width, (float)height);
        }

        public void DrawString(string value, double x, double y)
        {
            // Text is centered both ways with no background, so the given point becomes the center
            // of the text.
            G.DrawText((float)x, (float)y, value, false, TextAlign.CENTER, TextAlign.CENTER);
        }

        public void DrawText(float x, float y, string text, bool hasBackGround)
        {
            G.DrawText(x, y, text, hasBackGround);
        }

        public void DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign, TextAlign vertAlign)
        {
            G.DrawText(x, y, text, hasBackGround, horzAlign, vertAlign);
        }

        public DrawingRectangleF DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign,
            TextAlign vertAlign, bool isSelected)
        {
            return G.DrawText(x, y, text, hasBackGround, horzAlign, vertAlign, isSelected);
        }


        public void EndBuffer()
        {
            G.EndBuffer();
        }

        public void FillPath(Vector2[] points)
        {
            var collection = new Utils.Core.GenericCollection<DrawingPointF>();
            collection.AddRange(Vector2.Convert(points));
            // Fills the shape without an outline, unlike DrawFillPath.
            G.FillPolygon(collection);
        }

        public void FillPolygon(Utils.Core.GenericCollection<DrawingPointF> points)
        {
            G.FillPolygon(points);
        }

        public void FillRectangle(double x, double y, double width, double height)
        {
            G.FillRectangle((float)x, (float)y, (float)width, (float)height);
        }

        public Vector2 GetAbsolute(double x, double y)
        {
            // Maps a local point through the matrix that G reports from GetFromOriginMatrix and
            // returns the result as a Vector2.
            DrawingPointF pt = G.GetFromOriginMatrix().Transform(new DrawingPointF((float)x, (float)y));
            return new Vector2(pt.X, pt.Y);
        }

        public Utils.Core.Matrix3x3 GetFromOriginMatrix()
        {
            return G.GetFromOriginMatrix();
        }

        public System.Drawing.Graphics GetGdiGraphics()
        {
            return G.GetGdiGraphics();
        }

        public float GetRotation()
        {
            return G.GetRotation();
        }

        public float GetScale()
        {
            return G.GetScale();
        }

        public float GetScaleY()
        {
            return G.GetScaleY();
        }

        public float GetSurfaceRotation()
        {
            return G.GetSurfaceRotation();
        }

        public DrawingSizeF GetTextSize(string text)
        {
            return G.GetTextSize(text);
        }

        public string GetView()
        {
            return View;
        }

        public bool IsPrinter()
        {
            return G.IsPrinter;
        }

        public DrawingSizeF MeasureString(string value)
        {
            // Returns the same measurement as GetTextSize.
            return G.GetTextSize(value);
        }

        public void MultipleMatrix(Utils.Core.Matrix3x3 matrix)
        {
            G.MultipleMatrix(matrix);
        }

        public void Restore()
        {
            G.Restore();
        }

        public void Rotate(double angle)
        {
            G.Rotate((float)angle);
        }

        public void Rotate(float angle)
        {
            G.Rotate(angle);
        }

        public void Save()
        {
            G.Save();
        }

        public void Scale(double scaleX, double scaleY)
        {
            G.Scale((float)scaleX, (float)scaleY);
        }

        public void Scale(float x, float y)
        {
            G.Scale(x, y);
        }

        public void SetBackColor(Color4 color)
        {
            G.SetBackGround(color.ToColor());
        }

        public void SetBackGround(DrawingColor color)
        {
            G.SetBackGround(color);
        }

        public void SetBkTextColor(DrawingColor color)
        {
            G.SetBkTextColor(color);
        }

        public void SetColor(Color4 color, double size)
        {
            G.SetForeGround(color.ToColor(), (float)size);
        }

        public void SetDashMode(bool isDashMode, float ratio)
        {
            G.SetDashMode(isDashMode, ratio);
        }

        public void SetDashMode(bool isDashMode)
        {
            G.SetDashMode(isDashMode);
        }

        public void SetDotMode(bool value)
        {
            G.SetDotMode(value);
        }

        public void SetFont(string fontName, double size, Color4 color)
        {
            // Text height becomes twice the font size; for example, size 6 gives TextHeight 12
            // with a 6-point font. A new Font object is created on every call and handed to G.
            G.TextHeight = (float)size * 2f;
            G.SetFont(new System.Drawing.Font(fontName, (float)size));
            G.SetTextColor(color.ToColor());
        }

        public void SetFont(System.Drawing.Font font)
        {
            G.SetFont(font);
        }

        public void SetForeGround(DrawingColor color)
        {
            G.SetForeGround(color);
        }

        public void SetForeGround(DrawingColor color, float width)
        {
            G.SetForeGround(color, width);
        }

        public void SetHatchBackGround(DrawingColor color)
        {
            G.SetHatchBackGround(color);
        }

        public void SetOriginMatrix()
        {
            G.SetOriginMatrix();
        }

        public void SetPenSize(double size)
        {
            G.SetPenWidth((float)size);
        }

        public void SetPenStyle(PenStyle style)
        {
            // Each case changes one mode on G: SOLID turns dashing off, DASH turns it on, and DOT
            // turns dot mode on. Any other value leaves the pen unchanged.
            switch (style)
            {
                case PenStyle.SOLID:
                    G.SetDashMode(false);
                    break;

                case PenStyle.DASH:
                    G.SetDashMode(true);
                    break;

                case PenStyle.DOT:
                    G.SetDotMode(true);
                    break;
            }
        }

        public void SetPenWidth(float width)
        {
            G.SetPenWidth(width);
        }

        public void SetQualityLevel(QualityLevel qualityLevel)
        {
            G.SetQualityLevel(qualityLevel);
        }

        public void SetTextColor(DrawingColor color)
        {
            G.SetTextColor(color);
        }

        public void SetView(string view)
        {
            View = view;
        }

        public DrawingPointF Transform(DrawingPointF point)
        {
            return G.Transform(point);
        }

        public void Translate(double x, double y)
        {
            G.Translate((float)x, (float)y);
        }

        public void Translate(float x, float y)
        {
            G.Translate(x, y);
        }

        public void SetClip(System.Drawing.RectangleF rect)
        {
        }

        public void ResetClip()
        {
        }
    }
}
