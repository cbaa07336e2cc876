/*
 * Prices one end-stop part in Color. Draw and Render show it as a 6 by 7 plate centred on the
 * placement Y, with a thin upright along x = 0 and a black piece on its outer side.
 */
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;


namespace Tortatia.Products.HD16MA.Components
{
    public class EndStop : Product
    {
        public string Color { get; set; }

        public override void Calculate(BOM quote)
        {
            quote.AddProduct(1, "SR32.127.006", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override void Draw(IDrawer drawer)
        {
			drawer.Save();
			PlaceLayout(drawer);

			drawer.SetBackColor(Color4.White);
			// The base spans y from -3.5 to 3.5, and the second rectangle overlays the 3/16
			// upright at its x = 0 edge.
			drawer.DrawFillRectangle(0, -7.0 / 2, 6, 7);
			drawer.DrawFillRectangle(0, -7.0 / 2, 3.0 / 16.0, 7);

			drawer.SetBackColor(Color4.Black);
			// The black 1 by 2.5 block sits just outside the upright, from x = -1 to 0, centred on
			// y.
			drawer.DrawFillRectangle(-1, -2.5 / 2, 1, 2.5);
			drawer.Restore();
		}
		public override void Render(IDrawer3D drawer)
		{

			drawer.Save();
            drawer.SetMaterial(Tortatia.MoMoney.ColorChart.GetMaterial(Color));
			Place(drawer);
            
			drawer.DrawCube(0, -7.0 / 2, 0, 6, 7, 3.0 / 16.0);
			// The upright is 3/16 thick and 2.5 + 4.875 = 7.375 tall.
			drawer.DrawCube(0, -7.0 / 2, 0, 3 / 16.0, 7, 2.5 + 4.875);

			// The inner Save/Restore confines the 5.497 lift and the two rotations to the
			// cylinder.
			drawer.Save();
			drawer.Translate(0, 0, 2.5 + 2.997);
			drawer.Rotate(-90, 0, 0, 1);
			drawer.Rotate(90, 1, 0, 0);
			drawer.SetColor(Color4.Black);
			drawer.DrawCylinder(1.25, 1);
			drawer.Restore();

			
			drawer.Restore();
		}
    }
}
