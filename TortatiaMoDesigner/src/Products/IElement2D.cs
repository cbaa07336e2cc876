using Tortatia.MoDesigner.Drawing;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A part of a 2D view whose values are script expressions, evaluated when it is drawn.
    /// </summary>
    public interface IElement2D
    {
        void Draw(IDrawer2D drawer);
    }
}
