using System.Drawing;

namespace Foundation.Drawing;

/// <summary>
/// 2D drawing surface of the product drawings, in drawing units with its own transform stack.
/// </summary>
public interface IDrawer
{
    bool IsTextRotated { get; set; }

    void SetAnnotationPrefix(string prefix);

    void DrawDimensionHorizontal(string name, double x, double y, double size, double offset, string text);

    void DrawDimensionVertical(string name, double x, double y, double size, double offset, string text);

    void DrawFillPath(Vector2[] points);

    void DrawFillRectangle(double x, double y, double width, double height);

    void DrawImage(Image image, double width, double height);

    void DrawLegend(double x, double y, string title);

    void DrawLine(double x1, double y1, double x2, double y2);

    void DrawPath(Vector2[] points);

    void DrawRectangle(double x, double y, double width, double height);

    void DrawString(string value, double x, double y);

    void FillPath(params Vector2[] points);

    void FillRectangle(double x, double y, double width, double height);

    Vector2 GetAbsolute(double x, double y);

    string GetView();

    bool IsPrinter();

    SizeF MeasureString(string value);

    void Restore();

    void Rotate(double angle);

    /// <summary>
    /// Save and Restore pair up; Restore takes the transform stack back to where the matching Save
    /// left it.
    /// </summary>
    void Save();

    void Scale(double scaleX, double scaleY);

    void SetBackColor(Color4 color);

    void SetColor(Color4 color, double size = 0);

    void SetFont(string fontName, double size, Color4 color);

    void SetPenSize(double size);

    void SetPenStyle(PenStyle style);

    void SetView(string view);

    void Translate(double x, double y);
}
