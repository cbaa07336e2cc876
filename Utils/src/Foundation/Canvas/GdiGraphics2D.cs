/*
 * Renders canvas drawing calls onto a System.Drawing Graphics surface. Each primitive takes world
 * coordinates and maps them to device coordinates through the inherited current matrix with
 * ConvertPoint. It then builds a fresh pen or brush from the current Graphics2DContext and
 * disposes it after the call. Text and images change the Graphics transform for the duration of
 * the call and then put back a clone of the old one. Fonts come from static fields shared by every
 * instance, so SetFont and the cached font affect all of them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using Utils.Core;

namespace Foundation.Canvas
{
    public class GdiGraphics2D : GenericGraphics2D
    {
        /// <summary>
        /// When set, DrawTextDirect shifts the text anchor along the measured text width instead of
        /// along the line height.
        /// </summary>
        public bool IsMetaFile;
        /// <summary>
        /// Static and shared by all instances: CacheFont is the one font NewFont hands out,
        /// BaseFont is the face and size GetFont scales, and DefaultFont is what SetFont falls back
        /// to on null.
        /// </summary>
        protected static Font CacheFont;
        protected static Font DefaultFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point);
        protected static Font BaseFont = DefaultFont;
        protected Graphics G;

        /// <summary>
        /// The base constructor runs first and initializes Context, so the black foreground and
        /// text background set by Configure replace those defaults.
        /// </summary>
        public GdiGraphics2D(Graphics graphics, Color backGround)
        {
            Configure(graphics, backGround);
        }

        public override void Clear(Color color)
        {
            G.Clear(color);
        }

        public override void DrawLineDirect(float x1, float y1, float x2, float y2)
        {
            // Both ends go through the current matrix, so the line is drawn in device coordinates
            // and the Graphics transform is left unchanged.
            var point1 = ConvertPoint(new PointF(x1, y1));
            var point2 = ConvertPoint(new PointF(x2, y2));
            using (var pen = GetPen())
                G.DrawLine(pen, point1.X, point1.Y, point2.X, point2.Y);
        }

        public override void DrawLines(float x, float y, GenericCollection<PointF> points)
        {
            var translatedPoints = new GenericCollection<PointF>();
            // With fewer than two points nothing is drawn; otherwise the whole list is drawn as
            // one connected polyline in a single call.
            if (points.Count <= 1) return;
            // The (x, y) offset is added in world coordinates before conversion; e.g. offset (10,
            // 0) and point (5, 5) give (15, 5), which is then converted.
            translatedPoints.AddRange(points.Select(point => new PointF(x + point.X, y + point.Y)));
            using (var pen = GetPen())
            {
                G.DrawLines(pen, ConvertPoints(translatedPoints).ToArray());
            }
        }
        
        public override void DrawPicture(Image image, float x, float y, float width, float height)
        {
            // The image is placed by changing the Graphics transform rather than by converting its
            // corners: move to the converted anchor, scale by the current real scale, then rotate
            // by 180 minus the current rotation.
            var point = ConvertPoint(new PointF(x, y));
            var scale = GetRealScale();
            var angle = 180 - GetRotation();
            // The transform is cloned here and assigned back at the end so later calls do not
            // inherit the translate, scale and rotate.
            System.Drawing.Drawing2D.Matrix oldGdiMatrix = G.Transform.Clone();
            G.TranslateTransform(point.X, point.Y);
            G.ScaleTransform(scale, scale);//要按照现在的比例缩放
            G.RotateTransform(angle);
            // Drawing at y = -height puts the image's bottom-left corner on the anchor in the
            // rotated frame.
            G.DrawImage(image, 0, -height, width, height);
            G.Transform = oldGdiMatrix;
        }

        public override void DrawPoint(float x, float y)
        {
            // A point is one device pixel filled with the fill brush, so it takes the background
            // colour and hatch, not the pen's foreground colour.
            var point = ConvertPoint(new PointF(x, y));
            using (var pen = GetBrush())
                G.FillRectangle(pen, point.X, point.Y, 1, 1);
        }

        public override void DrawPolygon(GenericCollection<PointF> points)
        {
            // GetConvertedArrayPoints repeats the first point at the end, so the outline is
            // closed.
            using (var pen = GetPen())
                G.DrawPolygon(pen, GetConvertedArrayPoints(points));
        }

        public override void DrawTextDirect(float x, float y, float angle, string text)
        {
            // Save and Restore bracket the call; Restore reassigns the matrix, which runs
            // CurrentMatrixChanged and sets PenWidth to GetMinPenWidth().
            Save();
            PointF offset;
            PointF absoluteOffset;
            // The anchor shift is in world units and rotated by GetAbsoluteOffset: metafile output
            // moves by the measured text width along x, other output by line count times
            // TextHeight along y.
            if (IsMetaFile)
            {
                absoluteOffset = GetAbsoluteOffset(new PointF(GetTextSize(text).Width, 0));
                offset = new PointF(x + absoluteOffset.X, y + absoluteOffset.Y);
            }
            else
            {
                absoluteOffset = GetAbsoluteOffset(new PointF(0, StringService.GetLineCount(text)*TextHeight));
                offset = new PointF(x + absoluteOffset.X, y + absoluteOffset.Y);
            }
            offset = ConvertPoint(offset);

            using (var brush = new SolidBrush(Context.TextColor))
            {
                // Text is drawn at the origin of a temporarily translated and rotated transform,
                // which is then replaced by the saved clone.
                System.Drawing.Drawing2D.Matrix oldGdiMatrix = G.Transform.Clone();
                G.TranslateTransform(offset.X, offset.Y);
                G.RotateTransform(angle);
                G.DrawString(text, GetFont(), brush, 0, 0);
                G.Transform = oldGdiMatrix;
            }
            Restore();
        }

        public override void FillPolygon(GenericCollection<PointF> points)
        {
            // Filled with the hatch or solid brush from GetBrush on the same closed, converted
            // point list as DrawPolygon.
            using (var brush = GetBrush())
                G.FillPolygon(brush, GetConvertedArrayPoints(points));
        }

        public override Graphics GetGdiGraphics()
        {
            return G;
        }

        public override SizeF GetTextSize(string text)
        {
            // MeasureString works in device units with a font already scaled by GetRealScale, so
            // dividing by the scale gives world units; e.g. a width of 40 at scale 2 becomes 20.
            var result = G.MeasureString(text, GetFont());
            var scale = GetRealScale();
            result.Width /= scale;
            result.Height /= scale;
            return result;
        }

        public override void SetFont(Font font)
        {
            // BaseFont is static, so this changes the font for every instance; null brings back
            // DefaultFont.
            BaseFont = font ?? DefaultFont;
        }

        public override void SetQualityLevel(QualityLevel qualityLevel)
        {
            // Only Normal and High are handled; any other value throws.
            switch (qualityLevel)
            {
                case QualityLevel.Normal:
                    G.SmoothingMode = SmoothingMode.Default;
                    break;
                case QualityLevel.High:
                    G.SmoothingMode = SmoothingMode.HighQuality;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(qualityLevel), qualityLevel, null);
            }
        }

        protected void Configure(Graphics g, Color backGround)
        {
            // A null Graphics returns at once, leaving G and the colours unset.
            if (g == null) return;
            G = g;
            BackGround = backGround;
            G.SmoothingMode = SmoothingMode.Default;
            G.TextRenderingHint = TextRenderingHint.AntiAlias;
            SetForeGround(Color.Black);
            SetBkTextColor(BackGround);
        }

        protected override void CurrentMatrixChanged()
        {
            // Runs whenever the matrix is assigned through the CurrentMatrix setter
            // (MultipleMatrix, Restore) and resets PenWidth to the minimum width, which is 0 here.
            Context.PenWidth = GetMinPenWidth();
        }

        protected virtual Color GetActiveColor(Color color)
        {
            // & binds tighter than |, so a colour that is black in RGB or fully transparent passes
            // through; otherwise a fully opaque colour becomes CanvasEnvironment.BackGroundColor
            // and a partly transparent one is kept. E.g. opaque red maps to the environment
            // background, red at alpha 128 stays red.
            if (color.R == 0 & color.G == 0 & color.B == 0 | color.A == 0) return color;
            return color.A == 0xFF ? CanvasEnvironment.BackGroundColor : color;
        }

        protected float GetGdiScale()
        {
            // Reads the scale from the Graphics transform itself, not from the canvas matrix.
            var matrix = new Matrix3x3();
            matrix.SetMatrix(G.Transform);
            return matrix.GetRealScale();
        }

        protected virtual float GetMinPenWidth()
        {
            // Lower bound for pen widths: every pen takes the larger of Context.PenWidth and this
            // value.
            return 0;
        }

        private Brush GetBrush()
        {
            // Hatched fills draw black backward diagonals over the active background colour; the
            // caller disposes the brush.
            return Context.Hatched ? new HatchBrush(HatchStyle.BackwardDiagonal, Color.Black, GetActiveColor(Context.BackColor)) : new SolidBrush(GetActiveColor(Context.BackColor));
        }

        private Pen GetDashedPen()
        {
            var pen = new Pen(Context.ForeColor, Math.Max(Context.PenWidth, GetMinPenWidth()));
            // The base 5-on, 5-off pattern is multiplied by PenDashRatio, and on a printer outside
            // preview it is divided by the pen width because GDI+ measures dashes in pen widths;
            // e.g. ratio 2 and width 4 give 10,10 on screen and 2.5,2.5 on the printer.
            var pattern = new float[] { 5, 5 };
            pattern[0] *= Context.PenDashRatio;
            pattern[1] *= Context.PenDashRatio;
            if (IsPrinter && !IsPreview) { pattern[0] /= pen.Width; pattern[1] /= pen.Width; }
            pen.DashPattern = pattern;
            return pen;
        }

        private Pen GetDotPen()
        {
            return new Pen(Context.ForeColor, Math.Max(Context.PenWidth, GetMinPenWidth())) {DashStyle = DashStyle.Dot};
        }

        private Font GetFont()
        {
            // The font is sized so its line height equals TextHeight world units at device scale:
            // BaseFont.Size * TextHeight / height of "W" * real scale, at least 1; e.g. size 10,
            // height 16, TextHeight 6.5, scale 2 give 8.125.
            var stdFont = G.MeasureString("W", BaseFont);
            var textHeight = Math.Max(1, Math.Abs(BaseFont.Size * TextHeight) / Math.Abs(stdFont.Height) * GetRealScale());
            return NewFont(BaseFont.Name, textHeight, BaseFont.Style, BaseFont.Unit);
        }

        private Pen GetPen()
        {
            // Unknown pen styles throw; every branch returns a new pen the caller must dispose.
            switch (Context.PenStyle)
            {
                case Graphics2DContext.PenStyleEnum.Dashed:
                    return GetDashedPen();
                case Graphics2DContext.PenStyleEnum.Dot:
                    return GetDotPen();
                case Graphics2DContext.PenStyleEnum.Solid:
                    return new Pen(Context.ForeColor, Math.Max(Context.PenWidth, GetMinPenWidth()));
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns the shared CacheFont and rebuilds it only when size, name, style or unit differ,
        /// disposing the previous one, so callers must not dispose the result or keep it across
        /// calls with other parameters.
        /// </summary>
        private static Font NewFont(string fontName, float fontSize, FontStyle fontStyle, GraphicsUnit fontUnit)
        {
            try
            {
                if (CacheFont != null)
                {
                    if (!CacheFont.Size.Equals(fontSize) || CacheFont.Name != fontName || CacheFont.Style != fontStyle || CacheFont.Unit != fontUnit)
                    {
                        CacheFont.Dispose();
                        CacheFont = new Font(fontName, fontSize, fontStyle, fontUnit);
                    }
                }
                else
                {
                    CacheFont = new Font(fontName, fontSize, fontStyle, fontUnit);
                }
            }
            catch (ArithmeticException)
            {
                // On an ArithmeticException the floating-point state is reset through FPUService
                // and the font is created again; an exception from this retry propagates.
                FPUService.Reset();
                CacheFont?.Dispose();
                CacheFont = new Font(fontName, fontSize, fontStyle, fontUnit);
            }
            return CacheFont;
        }

        public override void SetClip(RectangleF rect)
        {
            // An empty rectangle leaves the current clip unchanged.
            if (rect.IsEmpty) return;
            var point1 = ConvertPoint(new PointF(rect.X, rect.Y));
            var point2 = ConvertPoint(new PointF(rect.X + rect.Width, rect.Y + rect.Height));
            // Min and max re-order the corners because the matrix may flip or rotate axes; e.g.
            // corners converting to (10, 80) and (50, 20) give the device rectangle from (10, 20)
            // to (50, 80).
            var deviceRect = RectangleF.FromLTRB(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y), Math.Max(point1.X, point2.X), Math.Max(point1.Y, point2.Y));
            G.SetClip(deviceRect);
        }

        public override void ResetClip()
        {
            G.ResetClip();
        }
    }
}
