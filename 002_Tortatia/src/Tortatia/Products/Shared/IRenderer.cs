using Foundation.Drawing3D;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Something drawn in the 3D view.
    /// </summary>
    public interface IRenderer
    {
        void Render(IDrawer3D drawer);
    }
}
