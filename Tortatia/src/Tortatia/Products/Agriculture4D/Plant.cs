/*
 * Renders a plant decoration in 3D only: a base box plus a library object drawn through an
 * adapter.
 */
using Foundation.Drawing3D;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public class Plant : Product
    {
        public override void Render(IDrawer3D drawer)
        {
            var productRef = Library.CreateProduct("Objects.Plant");
            drawer.Save();
            Place(drawer);

            // Light apple/cream
            drawer.SetColor(new Color(System.Drawing.Color.Beige));

            // The base is 8 by 8 by 6, centered on the placement point in X and Y. The plant is
            // then drawn starting 4 above the bottom of the base, which is 2 below its top.
            drawer.DrawCube(-4, -4, 0, 8, 8, 6);
            drawer.Translate(0, 0, 4);

            // MoDesignerDrawer3D adapts this drawer for the library product's own drawing call.
            productRef.DrawThreeD(new MoDesignerDrawer3D(drawer));

            drawer.Restore();
        }
    }
}
