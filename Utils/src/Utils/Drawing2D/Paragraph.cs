/*
 * A text element placed at a point, with its own font and format; its width and height remain
 * zero.
 */
using System;

namespace Utils.Drawing2D;

[Serializable]
public class Paragraph : Element
{
    public string Text;
    public Paragraph(string text, float x, float y, FontDescr font, StringDescr format)
    {
        X = x;
        Y = y;
        Text = text;
        Font = font;
        Format = format;
    }
}
