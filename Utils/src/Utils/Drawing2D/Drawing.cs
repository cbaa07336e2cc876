/*
 * Holds a drawing as a list of elements and renders it by dispatching on each element's type.
 * DrawingCommand.AddBox, AddImage and AddText append elements to a Drawing. Draw then looks up a
 * handler for the drawing's exact runtime type in a dictionary that is filled on first use. A
 * Drawing maps to DrawFrame, which walks its Elements through the same lookup, so drawings can be
 * nested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;

namespace Utils.Drawing2D;

[Serializable]
public class Drawing : Element
{
    /// <summary>
    /// These are cursor values. AppendLine is the only method here that changes CurrentY, and
    /// AddText places text at the coordinates it is given rather than at the cursor.
    /// </summary>
    public float CurrentX = 0;
    public float CurrentY = 0;
    public List<Element> Elements = new();
    public Drawing() { }
}
public class DrawingCommand
{
    private delegate void DrawSomething(IGraphics2D g, Element element);
    /// <summary>
    /// Keys are exact runtime types, so a subclass of Box, Picture or Paragraph finds no entry and
    /// is skipped.
    /// </summary>
    private static readonly Dictionary<Type, DrawSomething> Delegates = new();
    private static bool Initialized;
    public static void AddBox(Drawing drawing, float x, float y, float width, float height)
    {
        drawing.Elements.Add(new Box(x, y, width, height, Color.Black, Color.Transparent));
    }
    public static void AddImage(Drawing drawing, float x, float y, float width, float height, Image image)
    {
        var Rectangle = new RectangleF(x, y, width, height);
        drawing.Elements.Add(new Picture(image, Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height));
    }
    public static void AddText(Drawing drawing, float x, float y, string text, FontDescr font)
    {
        drawing.Elements.Add(new Paragraph(text, x, y, font, new StringDescr()));
        // Each added paragraph advances CurrentY by 0.2.
        AppendLine(drawing);
    }
    public static void AppendLine(Drawing drawing)
    {
        drawing.CurrentY += 0.2F;
    }
    public static void Draw(IGraphics2D g, Drawing drawing)
    {
        // The lookup result is invoked without a null check. A Drawing always maps to DrawFrame,
        // whereas DrawElement checks for null first.
        GetDrawSomething(drawing).Invoke(g, drawing);
    }
    private static void DrawBox(IGraphics2D g, Element element)
    {
        Box Box = (Box)element;
        g.DrawRectangle(Box.X, Box.Y, Box.Width, Box.Height, Box.ForeColor, Box.BackColor);
    }
    private static void DrawElement(IGraphics2D g, Element element)
    {
        // A type with no entry in the table returns null, and the element is silently left
        // undrawn.
        if (GetDrawSomething(element) != null)
            GetDrawSomething(element).Invoke(g, element);
    }
    private static void DrawFrame(IGraphics2D g, Element element)
    {
        foreach (Element Element in ((Drawing)element).Elements)
            DrawElement(g, Element);
    }
    private static void DrawParagraph(IGraphics2D g, Element element)
    {
        Paragraph Paragraph = (Paragraph)element;
        using var Font = Paragraph.Font.CreateFont();
        g.Save();
        g.TextHeight = Paragraph.Font.Size;
        g.DrawText(Paragraph.X, Paragraph.Y, Paragraph.Text, false, TextAlign.Left,
            g.GetScaleY() > 0 ? TextAlign.Bottom : TextAlign.Top);
        g.Restore();
    }
    private static void DrawPicture(IGraphics2D g, Element element)
    {
        Picture Picture = (Picture)element;
        // Any exception from drawing the image is discarded, so the remaining elements of the
        // frame are still drawn.
        try
        {
            g.DrawPicture(Picture.Image, Picture.X, Picture.Y, Picture.Width, Picture.Height);
        }
        catch (Exception)
        {
        }
    }
    private static DrawSomething GetDrawSomething(Element element)
    {
        Initialize();
        return Delegates.ContainsKey(element.GetType()) ? Delegates[element.GetType()] : null;
    }
    private static void Initialize()
    {
        // This runs only once. Without the flag, a second call to Add with the same key would
        // throw.
        if (!Initialized)
        {
            Delegates.Add(typeof(Paragraph), DrawParagraph);
            Delegates.Add(typeof(Picture), DrawPicture);
            Delegates.Add(typeof(Box), DrawBox);
            Delegates.Add(typeof(Drawing), DrawFrame);
            Initialized = true;
        }
    }
}
