using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    /// <summary>
    /// 2D drawing surface of the canvas objects (screen, printer, image, SVG, DXF, bounds): a
    /// current style and a transform that Save and Restore push and pop.
    /// </summary>
    public interface IGraphics2D
    {
        bool IsPrinter { get; set; }

        bool IsYMirror { get; set; }

        bool KeepCache { get; set; }

        bool IsTextRotated { get; set; }

        float TextHeight { get; set; }

        bool BeginBuffer(object anObject);

        void EndBuffer();

        void Clear(Color color);

        void DrawLine(float x1, float y1, float x2, float y2);

        void DrawLines(GenericCollection<PointF> points);

        void DrawPicture(Image image, float x, float y, float width, float height);

        void DrawPoint(float x, float y);

        void DrawPolygon(GenericCollection<PointF> points);

        void FillPolygon(GenericCollection<PointF> points);

        void DrawText(float x, float y, string text, bool hasBackGround = false);

        void DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign, TextAlign vertAlign);

        RectangleF DrawText(float x, float y, string text, bool hasBackGround, TextAlign horzAlign, TextAlign vertAlign, bool isSelected);

        SizeF GetTextSize(string text);

        Matrix3x3 GetFromOriginMatrix();

        Graphics GetGdiGraphics();

        float GetRotation();

        float GetScale();

        float GetScaleY();

        float GetSurfaceRotation();

        void MultipleMatrix(Matrix3x3 matrix);

        /// <summary>
        /// Save and Restore must pair up. Restore pops the style and transform pushed by the latest
        /// Save, so an unpaired call shifts the state for everything drawn after it.
        /// </summary>
        void Save();

        void Restore();

        void Rotate(float angle);

        void Scale(float x, float y);

        void Translate(float x, float y);

        PointF Transform(PointF point);

        void SetOriginMatrix();

        void SetBackGround(Color color);

        void SetBkTextColor(Color color);

        void SetDashMode(bool isDashMode, float ratio);

        void SetDashMode(bool isDashMode);

        void SetDotMode(bool value);

        void SetFont(Font font);

        void SetForeGround(Color color);

        void SetForeGround(Color color, float width);

        void SetHatchBackGround(Color color);

        void SetPenWidth(float width);

        void SetQualityLevel(QualityLevel qualityLevel);

        void SetTextColor(Color color);

        /// <summary>
        /// Use SetClip together with ResetClip; a clip that is never reset stays on for later
        /// drawing on this surface.
        /// </summary>
        void SetClip(RectangleF rect);

        void ResetClip();
    }
}
