using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A list of 3D elements drawn for a product.
    /// </summary>
    public interface IDrawing3D
    {
        List<IElement3D> Elements { get; }

        void Draw(IDrawer3D drawer, ProductRef productRef);
    }
}
