using Foundation.Drawing3D;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// An object that renders itself in 3D.
    /// </summary>
    public interface IRenderer
    {
        void Render(IDrawer3D drawer);
    }
}
