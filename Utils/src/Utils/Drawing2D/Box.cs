/*
 * Describes a rectangle by position, size, outline colour and fill colour; DrawingCommand draws it
 * with IGraphics2D.DrawRectangle.
 */
using System;
using System.Drawing;

namespace Utils.Drawing2D;

[Serializable]
public class Box : Element
{
    //*************************************************************
    // Attributes
    //*************************************************************
    public Color BackColor = Color.Transparent;
    public Color ForeColor = Color.Black;
    //*************************************************************
    // Methods
    //*************************************************************
    /// <summary>
    ///     Méthode <c>Box</c> initialise une instance de la classe Box
    /// </summary>
    public Box(float x, float y, float width, float height, Color foreColor, Color backColor)
    {
        // The constructor's values replace the field defaults. AddBox passes a black outline and a
        // transparent fill, so boxes added that way show only their outline.
        ForeColor = foreColor;
        BackColor = backColor;
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }
}
