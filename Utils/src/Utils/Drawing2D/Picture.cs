/*
 * An image element with a position and size. DrawPicture passes that rectangle to the graphics and
 * ignores any failure while drawing.
 */
using System;
using System.Drawing;

namespace Utils.Drawing2D;

[Serializable]
public class Picture : Element
{
    //*************************************************************
    // Attributes
    //*************************************************************
    public Image Image;
    //*************************************************************
    // Methods
    //*************************************************************
    /// <summary>
    ///     Méthode <c>Picture</c> initialise une instance de la classe Picture
    /// </summary>
    public Picture(Image image, float x, float y, float width, float height)
    {
        // Only the reference is stored, so the caller keeps ownership and must not dispose the
        // image before it is drawn.
        Image = image;
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }
}
