/*
 * Fills a white outline 20 units wide and 47.94 tall, with a 16-unit tab reaching down to -1.28.
 */
using Foundation.Drawing;
using MoDraw;


namespace Tortatia.Products.SafeRAK
{
    public partial class Column : Product
    {
        private static void DrawFrontMask(IDrawer drawer)
        {
            // Save pairs with Restore below, so the white back colour does not carry into later
            // drawing.
            drawer.Save();
            drawer.SetBackColor(Color.White);
            // The last point repeats the first, which closes the outline.
            drawer.FillPath(new Vector2(-10, 0),
                new Vector2(-8, 0),
                new Vector2(-8, -1.28),
                new Vector2(8, -1.28),
                new Vector2(8, 0),
                new Vector2(10, 0),
                new Vector2(10, 47.94),
                new Vector2(-10, 47.94),
                new Vector2(-10, 0));
            drawer.Restore();
        }


    }
}
