using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// An object that draws its own top, front and side views.
    /// </summary>
    public interface IDrawable
    {
        void DrawTop(IGraphics2D g);

        void DrawFront(IGraphics2D g);

        void DrawSide(IGraphics2D g);
    }
}
