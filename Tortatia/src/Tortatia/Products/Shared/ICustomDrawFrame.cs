using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// A system that draws the frames of its carriages itself instead of the shelving's standard
    /// frame drawing.
    /// </summary>
    public interface ICustomDrawFrame
    {
        void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth);
    }
}
