/*
 * Records 2D drawing into a Block2D, keeping only line segments and text, while fills, rectangles,
 * dimensions, images, colours, pens and fonts are accepted and dropped. Each recorded point first
 * passes through CurrentMatrix. Translate, Rotate and Scale change that matrix, and Save and
 * Restore bracket it with a stack, so every Restore needs an earlier Save. Text takes its size and
 * angle from the same matrix, and its alignment and height from state set beforehand.
 */
using Foundation.Canvas;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;

namespace Foundation.Drawing;

public class Block2DDrawer : IDrawer
{
    /// <summary>
    /// Restore pops from here, and Stack.Pop throws InvalidOperationException if no Save came
    /// first.
    /// </summary>
    private readonly Stack<Matrix3x3> Contexts = new();
    public Block2D Block = new();
    private Matrix3x3 CurrentMatrix = new();

    private TextAlign HorzAlign = TextAlign.Center;
    /// <summary>
    /// DrawString multiplies this by the matrix scale; it stays 1 until SetFontHeight changes it.
    /// </summary>
    private float TextHeight = 1f;
    private TextAlign VertAlign = TextAlign.Center;

    public bool IsTextRotated { get; set; }

    public void SetAnnotationPrefix(string prefix)
    {
        //ignore
    }

    public void DrawDimensionHorizontal(
      string name,
      double x,
      double y,
      double size,
      double offset,
      string text)
    {
    }

    public void DrawDimensionVertical(
      string name,
      double x,
      double y,
      double size,
      double offset,
      string text)
    {
    }

    public void DrawFillPath(Vector2[] points)
    {
    }

    public void DrawFillRectangle(double x, double y, double width, double height)
    {
    }

    public void DrawLegend(double x, double y, string title)
    {
    }

    public void DrawImage(Image image, double width, double height)
    {
    }

    public void DrawLine(double x1, double y1, double x2, double y2)
    {
        var pointF1 = this.CurrentMatrix.Transform(new PointF((float)x1, (float)y1));
        var pointF2 = this.CurrentMatrix.Transform(new PointF((float)x2, (float)y2));
        this.Block.AddLine(pointF1.X, pointF1.Y, pointF2.X, pointF2.Y);
    }

    public void DrawPath(Vector2[] points)
    {
        // Guards points[0] against an empty array; a single point passes the guard, but the loop
        // then adds nothing.
        if (points.Length == 0)
        {
            return;
        }

        var previous = points[0];
        // Joins neighbouring points and leaves the path open: A, B, C adds A–B and B–C but never
        // C–A.
        for (var index = 1; index < points.Length; ++index)
        {
            var point = points[index];
            this.DrawLine(previous.X, previous.Y, point.X, point.Y);
            previous = point;
        }
    }

    public void DrawRectangle(double x, double y, double width, double height)
    {
    }

    public void DrawString(string value, double x, double y)
    {
        var pointF = this.CurrentMatrix.Transform(new PointF((float)x, (float)y));
        // Height is scale times TextHeight, so a GetScale() of 0.5 with TextHeight 2 gives 1; the
        // angle from GetRotation() makes text follow the current rotation.
        this.Block.AddText(pointF.X, pointF.Y, value, this.CurrentMatrix.GetScale() * this.TextHeight,
          this.CurrentMatrix.GetRotation(), this.HorzAlign, this.VertAlign);
    }

    public void FillPath(Vector2[] points)
    {
    }

    public void FillRectangle(double x, double y, double width, double height)
    {
    }

    public Vector2 GetAbsolute(double x, double y)
    {
        var pointF = this.CurrentMatrix.Transform(new PointF((float)x, (float)y));
        return new Vector2(pointF.X, pointF.Y);
    }

    public string GetView()
    {
        return null;
    }

    public bool IsPrinter()
    {
        return false;
    }

    public SizeF MeasureString(string value)
    {
        // Always zero, so any layout based on measured text gets no size from this drawer.
        return new SizeF(0.0f, 0.0f);
    }

    public void Restore()
    {
        this.CurrentMatrix = this.Contexts.Pop();
    }

    public void Rotate(double angle)
    {
        this.CurrentMatrix.Rotate((float)angle);
    }

    public void Save()
    {
        // Pushes Clone() of the matrix rather than its reference, and Restore reinstates the
        // pushed entry.
        this.Contexts.Push(this.CurrentMatrix.Clone());
    }

    public void Scale(double scaleX, double scaleY)
    {
        this.CurrentMatrix.Scale((float)scaleX, (float)scaleY);
    }

    public void SetAlignment(TextAlign horzAlign, TextAlign vertAlign)
    {
        this.HorzAlign = horzAlign;
        this.VertAlign = vertAlign;
    }

    public void SetBackColor(Color4 color)
    {
    }

    public void SetColor(Color4 color, double size = 0.0)
    {
    }

    public void SetFont(string fontName, double size, Color4 color)
    {
    }

    public void SetFontHeight(double height)
    {
        this.TextHeight = (float)height;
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
        this.CurrentMatrix.Translate((float)x, (float)y);
    }
}
