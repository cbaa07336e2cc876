using Tortatia.MoDesigner.Drawing;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A part of the 3D view whose values are script expressions, evaluated when it is drawn.
    /// </summary>
    public interface IElement3D
    {
        void Draw(IDrawer3D drawer);
    }
}
