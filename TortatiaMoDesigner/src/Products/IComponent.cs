using Tortatia.MoDesigner.Drawing;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A sub-part of a product definition, drawn in each view and priced after the product's own
    /// quote lines.
    /// </summary>
    public interface IComponent
    {
        void DrawFront(IDrawer2D drawer);

        void DrawSide(IDrawer2D drawer);

        void DrawTop(IDrawer2D drawer);

        void DrawIsometric(IDrawer2D drawer);

        void DrawThreeD(IDrawer3D drawer, ProductRef productRef);

        void Calculate(Quote quote);
    }
}
