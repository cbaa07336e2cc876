/*
 * Shorter forms of the IDrawer dimension calls that pass null as the text; the horizontal one also
 * defaults offset to 0.
 */
using Foundation.Drawing;

namespace Foundation.Drawing;

public static class DrawerExtension
{
    public static void DrawDimensionHorizontal(this IDrawer drawer, string name, double x, double y, double size, double offset = 0)
    {
        drawer.DrawDimensionHorizontal(name, x, y, size, offset, null);
    }

    public static void DrawDimensionVertical(this IDrawer drawer, string name, double x, double y, double size, double offset)
    {
        drawer.DrawDimensionVertical(name, x, y, size, offset, null);
    }
}
