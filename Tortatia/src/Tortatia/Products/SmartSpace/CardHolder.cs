/*
 * Card holder product: quoting adds one fixed part, and the plan and front views draw nothing. The
 * 3D view passes the product's location to CardHolderDrawer3D, which renders it.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.Products.Shared;

namespace Tortatia.Products.SmartSpace
{
    public class CardHolder : Product
    {
        public override void Calculate(Quote quote)
        {
            quote.AddProduct(1.0, "L2CHA");
        }

        public override void Draw(IDrawer drawer)
        {
        }

        public override void DrawFront(IDrawer drawer)
        {
        }

        public override void Render(IDrawer3D drawer)
        {
            CardHolderDrawer3D.RenderCardHolder(drawer, (float)Location.X, (float)Location.Y, (float)Location.Z);
        }
    }
}
