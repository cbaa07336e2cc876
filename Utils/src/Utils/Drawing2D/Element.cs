/*
 * Serves as the common base for drawable items: a position, a size, and a font and string format
 * that each instance creates for itself.
 */
using System;

namespace Utils.Drawing2D;

[Serializable]
public class Element
{
    //*************************************************************
    // Attributes
    //*************************************************************
    public float Height;
    public float Width;
    public float X;
    public float Y;
    public FontDescr Font = new();
    public StringDescr Format = new();
}
