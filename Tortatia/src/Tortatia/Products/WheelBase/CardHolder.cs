/*
 * Models a card holder as a priced and drawn product: Calculate adds one L2CHA item, and both
 * views draw a 5 by 3 panel with a 4 by 2 panel inset 0.5 on every side.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using MoDraw;

namespace Tortatia.Products.WheelBase
{
    public class CardHolder : Product
    {
        public override void Calculate(BOM quote)
        {
            quote.AddProduct(1, "L2CHA", "", "", Material.MaterialEnum.Normal);
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            global::MoDraw.Extensions.SetBackColor(drawer, global::MoDraw.Color.White);
            // Location.Z serves as the vertical drawing coordinate, so both rectangles are centred
            // on Location.X.
            drawer.Translate(Location.X, Location.Z);
            drawer.DrawFillRectangle(-2.5, 0, 5, 3);
            drawer.DrawFillRectangle(-2, 0.5, 4, 2);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetMaterial(MoDrawMaterials.LightGray);
            drawer.DrawCube(-2.5, -0.2f, 0.0, 5, 0.2f, 3);
            drawer.SetMaterial(MoDrawMaterials.PlasticWhite);
            // Starting at -0.21 instead of -0.2 puts the white face 0.01 beyond the gray plate's
            // face, so the two never share a surface.
            drawer.DrawCube(-2, -0.21f, 0.5, 4, 0.2f, 2);
            drawer.Restore();
        }
    }
}
