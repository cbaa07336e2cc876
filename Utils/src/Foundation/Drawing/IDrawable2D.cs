using System;
using System.Drawing;

namespace Foundation.Drawing;

/// <summary>
/// A loaded 2D drawing; the predicate gets each layer's name and bounds and says whether the layer
/// is drawn.
/// </summary>
public interface IDrawable2D
{
    void Draw(IDrawer drawer);

    void Draw(IDrawer drawer, Func<string, RectangleF, bool> predicate);
}
