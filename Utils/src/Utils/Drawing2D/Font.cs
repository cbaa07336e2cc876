/*
 * Stores a font as a name, size and style, defaulting to Arial at size 12 with the regular (zero)
 * style, and builds a System.Drawing Font from these on demand.
 */
using System;
using System.Drawing;

namespace Utils.Drawing2D;

[Serializable]
public class FontDescr
{
    //*************************************************************
    // Attributes
    //*************************************************************
    public string Name = "Arial";
    public float Size = 12;
    public FontStyle Style;
    public FontDescr() { }
    public FontDescr(string name, float size, FontStyle style)
    {
        Name = name;
        Size = size;
        Style = style;
    }
    /// <summary>
    /// Each call creates a new Font that the caller must dispose, as DrawParagraph does with using.
    /// </summary>
    public Font CreateFont()
    {
        return new Font(Name, Size, Style);
    }
}
public class FontDescrCommand
{
    //*************************************************************
    // Methods
    //*************************************************************
    public static FontDescr NewFontSize(FontDescr font, float size)
    {
        // Returns a new descriptor with the new size and leaves the given one unchanged.
        return new FontDescr(font.Name, size, font.Style);
    }
}
