using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A list of 2D elements drawn for a product.
    /// </summary>
    public interface IDrawing2D
    {
        List<IElement2D> Elements { get; }

        void Draw(IDrawer2D drawer, ProductRef productRef);
    }
}
