/*
 * Pairs a shelf product with its placement and its bottom and top levels, and builds the shelf's
 * drawing tagged with this entry, adding a translucent red box over it when the entry is marked
 * selected.
 */
using DrawingNET;
using ProductsNET;
using System.Drawing;

namespace AlsaRo
{
  public class ShelfEntry
  {
    public IProduct2 Shelf;
    public float Position;
    public bool Selected;
    public object Tag;
    public float Top;
    public float Bottom;

    public ShelfEntry(IProduct2 shelf, float position, float bottom, float top)
    {
      Shelf = shelf;
      Position = position;
      Bottom = bottom;
      Top = top;
    }

    public Drawing CreateDefaultDrawing()
    {
      var drawing = new Drawing()
      {
        Tag = this
      };
      drawing.AddDrawing(Shelf.CreateDefaultDrawing());
      // Unselected entries return only the shelf's own drawing; selected ones also get a box
      // matching the shelf's width, depth and height.
      if (!Selected) { return drawing; }
      drawing.PushContext();
      drawing.SetBackColor(Color.FromArgb(100, Color.Red));
      drawing.DrawBox(0, 0, 0, Shelf.Width, Shelf.Depth, Shelf.Height);
      drawing.PopContext();
      return drawing;
    }
  }
}
