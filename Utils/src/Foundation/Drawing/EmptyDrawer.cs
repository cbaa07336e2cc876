/*
 * Implements IDrawer with no output: every drawing, style and transform call returns without
 * effect, and the queries give fixed answers. There is no matrix stack, so a Restore without a
 * matching Save is harmless here, unlike in Block2DDrawer. Nothing drawn here can be read back,
 * since no method stores its arguments.
 */
using Foundation.Drawing;
using System.Drawing;

namespace Foundation.Drawing;

public class EmptyDrawer : IDrawer
{
    public bool IsTextRotated { get; set; }

    public void SetAnnotationPrefix(string prefix)
    {
        // ignored
    }

    public void DrawDimensionHorizontal(string name, double x, double y, double size, double offset, string text)
    {
    }

    public void DrawDimensionVertical(string name, double x, double y, double size, double offset, string text)
    {
    }

    public void DrawFillPath(Vector2[] points)
    {
    }

    public void DrawFillRectangle(double x, double y, double width, double height)
    {
    }


    public void DrawImage(Image image, double width, double height)
    {
    }

    public void DrawLegend(double x, double y, string title)
    {
    }

    public void DrawLine(double x1, double y1, double x2, double y2)
    {
    }

    public void DrawPath(Vector2[] points)
    {
    }

    public void DrawRectangle(double x, double y, double width, double height)
    {
    }

    public void DrawString(string value, double x, double y)
    {
    }

    public void FillPath(Vector2[] points)
    {
    }

    public void FillRectangle(double x, double y, double width, double height)
    {
    }

    public Vector2 GetAbsolute(double x, double y)
    {
        // No transform is kept, so the input comes back unchanged: (3, 4) returns (3, 4).
        return new Vector2(x, y);
    }

    public string GetView()
    {
        // Returns an empty string, where Block2DDrawer returns null.
        return string.Empty;
    }

    public bool IsPrinter()
    {
        return false;
    }

    public SizeF MeasureString(string value)
    {
        // Every string measures 100 by 20, the empty string included; the integer Size converts
        // implicitly to SizeF.
        return new Size(100, 20);
    }

    public void Restore()
    {
    }

    public void Rotate(double angle)
    {
    }

    public void Save()
    {
    }

    public void Scale(double scaleX, double scaleY)
    {
    }

    public void SetBackColor(Color4 color)
    {
    }

    public void SetColor(Color4 color, double size = 0)
    {
    }

    public void SetFont(string fontName, double size, Color4 color)
    {
    }

    public void SetPenSize(double size)
    {
    }

    public void SetPenStyle(PenStyle style)
    {
    }

    public void SetView(string view)
    {
    }

    public void Translate(double x, double y)
    {
    }
}
