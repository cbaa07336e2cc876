/*
 * Holds the device-independent part of a 2D canvas. Drawing state lives in a Graphics2DContext
 * value whose matrix maps world coordinates to device coordinates, and Save and Restore push and
 * pop copies of that context on a stack. Subclasses supply the primitives, such as DrawLineDirect,
 * DrawTextDirect, GetTextSize and the polygon calls, which receive world points to convert with
 * ConvertPoint. Text drawing is composed here: the text is measured, its anchor is aligned and
 * rotated, and then the background, the text and the selection overlay are drawn in that order. A
 * separately stored origin matrix lets rotation and transforms be measured from a chosen starting
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;

namespace Foundation.Canvas
{
    public abstract class GenericGraphics2D : IGraphics2D
    {
        public bool IsPreview { get; set; }
        /// <summary>
        /// On a printer, text backgrounds are filled white and selection overlays are skipped;
        /// GdiGraphics2D also rescales dashes unless IsPreview is set.
        /// </summary>
        public bool IsPrinter { get; set; }
        /// <summary>
        /// When set, AdjustTextPosition negates the horizontal alignment offset.
        /// </summary>
        public bool IsYMirror { get; set; }
        public bool KeepCache { get; set; }

        public bool IsTextRotated
        {
            get { return Context.IsTextRotated; }
            set { Context.IsTextRotated = value; }
        }

        public virtual float TextHeight
        {
            get { return Context.TextHeight; }
            set { Context.TextHeight = value; }
        }

        /// <summary>
        /// Assigning through this setter runs CurrentMatrixChanged; Rotate, Scale and Translate
        /// change the matrix through the getter and do not.
        /// </summary>
        private Matrix3x3 CurrentMatrix { get { return Context.Matrix; } set { Context.Matrix = value; CurrentMatrixChanged(); } }
        /// <summary>
        /// Each Save must be matched by one Restore; Stack.Pop throws when the stack is empty.
        /// </summary>
        protected Stack<Graphics2DContext> ContextStack = new Stack<Graphics2DContext>();
        /// <summary>
        /// Reference for GetFromOriginMatrix; it stays a plain new matrix until SetOriginMatrix
        /// copies the current one.
        /// </summary>
        protected Matrix3x3 OriginMatrix = new Matrix3x3();
        /// <summary>
        /// A mutable struct field, so statements such as Context.PenWidth = w change the live state
        /// directly.
        /// </summary>
        protected Graphics2DContext Context;
        protected Color BackGround = Color.White;

        protected GenericGraphics2D()
        {
            // Fields Initialize leaves alone keep their defaults: PenWidth 0, PenStyle Solid,
            // PenDashRatio 0, Hatched false.
            Context.Initialize();
            Context.TextHeight = Graphics2DContext.DefaultTextHeight;
        }

        public bool BeginBuffer(object anObject)
        {
            // Always reports success; EndBuffer has nothing to undo.
            return true;
        }

        public void Save()
        {
            // Clone also clones the matrix, so later changes to the live matrix do not alter the
            // saved state.
            ContextStack.Push(Context.Clone());
        }

        public void MultipleMatrix(Matrix3x3 matrix)
        {
            // The product is built on a clone and then assigned, so the setter fires
            // CurrentMatrixChanged.
            var newMatrix = CurrentMatrix.Clone();
            newMatrix.Multiply(matrix);
            CurrentMatrix = newMatrix;
        }

        public PointF ConvertPoint(PointF point)
        {
            return CurrentMatrix.Transform(point);
        }

        public GenericCollection<PointF> ConvertPoints(GenericCollection<PointF> points)
        {
            var result = new GenericCollection<PointF>();
            result.AddRange(points.Select(ConvertPoint));
            return result;
        }

        public abstract void Clear(Color color);

        public void DrawLine(float x1, float y1, float x2, float y2)
        {
            DrawLineDirect(x1, y1, x2, y2);
        }

        public abstract void DrawLineDirect(float x1, float y1, float x2, float y2);

        public void DrawLines(GenericCollection<PointF> points)
        {
            DrawLines(0, 0, points);
        }

        public virtual void DrawLines(float x, float y, GenericCollection<PointF> points)
        {
            // Each point is joined to the one before it, starting with the first point paired with
            // itself, and the x, y offset is added to every point.
            var lastPoint = points.First;
            foreach (var point in points)
            {
                DrawLineDirect(x + lastPoint.X, y + lastPoint.Y, x + point.X, y + point.Y);
                lastPoint = point;
            }
        }

        public abstract void DrawPicture(Image image, float x, float y, float width, float height);

        public abstract void DrawPoint(float x, float y);

        public abstract void DrawPolygon(GenericCollection<PointF> points);

        public virtual void DrawText(float x, float y, string text, bool hasBackGround)
        {
            // Centres the text on (x, y) in both directions, with no selection overlay.
            DrawText(x, y, text, hasBackGround, TextAlign.Center, TextAlign.Center, false);
        }

        public void DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign, TextAlign vertAlign)
        {
            DrawText(x, y, text, hasBackGround, horzAlign, vertAlign, false);
        }

        public virtual RectangleF DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign, TextAlign vertAlign, bool isSelected)
        {
            var point = new PointF(x, y);
            // The size is in world units, so the alignment offsets are too.
            var size = GetTextSize(text);
            
            // The drawing anchor gets the offset rotated by GetAbsoluteOffset; the returned
            // rectangle uses the unrotated offset, so it is the text's box in world coordinates as
            // if unrotated.
            var adjustedPoint = AdjustTextPosition(point, horzAlign, vertAlign, size, true);
            var topLeftPoint = AdjustTextPosition(point, horzAlign, vertAlign, size, false);

            // The background is drawn first so the text lands on top, and the selection overlay
            // last so it tints both; both boxes use the surface rotation, the text uses
            // GetTextRotation.
            DrawTextBackGround(hasBackGround, adjustedPoint, GetSurfaceRotation(), size);
            DrawTextDirect(adjustedPoint.X, adjustedPoint.Y, GetTextRotation(), text);
            DrawTextSelected(isSelected, adjustedPoint, GetSurfaceRotation(), size);
            return new RectangleF(topLeftPoint.X, topLeftPoint.Y, size.Width, size.Height);
        }

        public abstract void DrawTextDirect(float x, float y, float angle, string text);

        public abstract void FillPolygon(GenericCollection<PointF> points);

        public void EndBuffer()
        {
        }

        public void Restore()
        {
            // Assigning the matrix through the setter runs CurrentMatrixChanged for the restored
            // state.
            Context = ContextStack.Pop();
            CurrentMatrix = Context.Matrix;
        }

        public Matrix3x3 GetFromOriginMatrix()
        {
            // Combines the inverse of the origin matrix with a clone of the current one, giving
            // the transform built up since SetOriginMatrix; neither stored matrix is changed.
            var matrix = OriginMatrix.Inversion();
            matrix.Multiply(CurrentMatrix.Clone());
            return matrix;
        }

        public virtual Graphics GetGdiGraphics()
        {
            return null;
        }

        public float GetRealScale()
        {
            return CurrentMatrix.GetRealScale();
        }

        public float GetRotation()
        {
            return CurrentMatrix.GetRotation();
        }

        public float GetScale()
        {
            return CurrentMatrix.GetScale();
        }

        public float GetScaleY()
        {
            return CurrentMatrix.GetScaleY();
        }

        public float GetSurfaceRotation()
        {
            // Rotation measured from the origin matrix rather than from the device.
            return GetFromOriginMatrix().GetRotation();
        }

        public abstract SizeF GetTextSize(string text);

        public void Rotate(float angle)
        {
            CurrentMatrix.Rotate(angle);
        }

        public void Scale(float x, float y)
        {
            CurrentMatrix.Scale(x, y);
        }

        public virtual void SetBackGround(Color color)
        {
            // Sets the fill colour but does not clear Hatched, which only a Restore to an earlier
            // context turns off.
            Context.BackColor = color;
        }

        public void SetBkTextColor(Color color)
        {
            Context.TextBackColor = color;
        }

        public void SetDashMode(bool isDashMode, float ratio)
        {
            // Turning dash mode off selects Solid even when dot mode was on; the ratio is stored
            // either way.
            Context.PenStyle = isDashMode ? Graphics2DContext.PenStyleEnum.Dashed : Graphics2DContext.PenStyleEnum.Solid;
            Context.PenDashRatio = ratio;
        }

        public void SetDashMode(bool isDashMode)
        {
            // A ratio of 1 keeps the base 5-on, 5-off pattern.
            SetDashMode(isDashMode, 1);
        }

        public void SetDotMode(bool value)
        {
            // Turning dot mode off selects Solid even when dash mode was on.
            Context.PenStyle = value ? Graphics2DContext.PenStyleEnum.Dot : Graphics2DContext.PenStyleEnum.Solid;
        }

        public virtual void SetFont(Font font)
        {
        }

        public void SetForeGround(Color color)
        {
            Context.ForeColor = color;
        }

        public void SetForeGround(Color color, float width)
        {
            Context.ForeColor = color;
            Context.PenWidth = width;
        }

        public void SetPenWidth(float width)
        {
            Context.PenWidth = width;
        }

        public void SetHatchBackGround(Color color)
        {
            Context.Hatched = true;
            Context.BackColor = color;
        }

        public void SetOriginMatrix()
        {
            // Stored as a clone, so later changes to the current matrix leave the origin fixed.
            OriginMatrix = CurrentMatrix.Clone();
        }

        public virtual void SetQualityLevel(QualityLevel qualityLevel)
        {
        }

        public void SetTextColor(Color color)
        {
            Context.TextColor = color;
        }

        public PointF Transform(PointF point)
        {
            // Maps a world point through the transform measured from the origin, not into device
            // coordinates.
            return GetFromOriginMatrix().Transform(point);
        }

        public void Translate(float x, float y)
        {
            CurrentMatrix.Translate(x, y);
        }

        protected virtual void CurrentMatrixChanged()
        {
        }

        protected PointF GetAbsoluteOffset(PointF offsetPoint)
        {
            // Rotates an offset by surface rotation minus text rotation; e.g. a surface at 90
            // degrees with unrotated text turns it by 90, while rotated text gives 0 and leaves it
            // unchanged.
            return Matrix3x3.NewXYA(0, 0, GetSurfaceRotation() - GetTextRotation()).Transform(offsetPoint);
        }

        protected PointF[] GetConvertedArrayPoints(GenericCollection<PointF> points)
        {
            var translatedPoints = new GenericCollection<PointF>();
            translatedPoints.AddRange(points);
            // Repeats the first point so the outline closes; the caller's collection is not
            // modified.
            translatedPoints.Add(points.First);//围成一个闭环
            return ConvertPoints(translatedPoints).ToArray();
        }

        protected float GetTextRotation()
        {
            // Returns 0 unless IsTextRotated is set, so by default text stays aligned with the
            // device axes.
            return IsTextRotated ? GetFromOriginMatrix().GetRotation() : 0;
        }

        private Color AdjustColor(Color color)
        {
            // Printers always get white, whatever colour is passed in.
            return IsPrinter ? Color.White : color;
        }

        private PointF AdjustTextPosition(PointF point, TextAlign horzAlign, TextAlign vertAlign, SizeF size, bool isAbsolute)
        {
            // The offset runs from the anchor to the text's corner; e.g. text 40 by 10 gives (-20,
            // -5) for Center/Center, (-40, -10) for Right/Top and (0, 0) for Left/Bottom. Values
            // from the other axis add nothing, unknown values throw.
            var offsetPoint = new PointF(0, 0);
            switch (horzAlign)
            {
                case TextAlign.Center:
                    offsetPoint.X = -size.Width / 2;
                    break;
                case TextAlign.Right:
                    offsetPoint.X = -size.Width;
                    break;
                case TextAlign.Left:
                case TextAlign.Top:
                case TextAlign.Bottom:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("horzAlign", horzAlign, null);
            }

            switch (vertAlign)
            {
                case TextAlign.Center:
                    offsetPoint.Y = -size.Height / 2;
                    break;
                case TextAlign.Top:
                    offsetPoint.Y = -size.Height;
                    break;
                case TextAlign.Left:
                case TextAlign.Right:
                case TextAlign.Bottom:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("horzAlign", horzAlign, null);
            }

            if (IsYMirror) offsetPoint.X = -offsetPoint.X;

            // Only the drawing anchor is rotated; the anchor for the returned box passes false.
            if (isAbsolute) offsetPoint = GetAbsoluteOffset(offsetPoint);
            return new PointF(point.X + offsetPoint.X, point.Y + offsetPoint.Y);
        }

        private void DrawTextBackGround(bool hasBackGround, PointF point, float angle, SizeF size)
        {
            // Drawn in a saved context translated and rotated to the anchor, so the fill starts at
            // (0, 0); Restore brings back the previous fill colour.
            if (!hasBackGround) return;
            Save();
            this.TranslateRotate(point.X, point.Y, angle);
            SetBackGround(AdjustColor(Context.TextBackColor));
            this.FillRectangle(0, 0, size.Width, size.Height);
            Restore();
        }

        private void DrawTextSelected(bool isSelected, PointF point, float angle, SizeF size)
        {
            // The rectangle is drawn with translucent blue (alpha 30) in the same translated and
            // rotated frame as the background.
            if (IsPrinter || !isSelected) return;
            Save();
            this.TranslateRotate(point.X, point.Y, angle);
            this.DrawRectangle(0, 0, size.Width, size.Height, Color.Empty, Color.FromArgb(30, Color.Blue));
            Restore();
        }

        /// <summary>
        /// No clipping by default; GdiGraphics2D overrides both clip methods.
        /// </summary>
        public virtual void SetClip(RectangleF rect)
        {
        }

        public virtual  void ResetClip()
        {
        }
    }
}
