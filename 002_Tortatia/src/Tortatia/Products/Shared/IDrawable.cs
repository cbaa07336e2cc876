using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Something drawn in the three 2D views: from the top, from the front and from the side.
    /// </summary>
    public interface IDrawable
    {
        void DrawTop(IGraphics2D g);

        void DrawFront(IGraphics2D g);

        void DrawSide(IGraphics2D g);
    }
}
