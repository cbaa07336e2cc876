/*
 * Prices and renders a round shaft of Length in Color.
 */
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class Shaft : Product
	{
		public double Length { get; set; }
		public string Color { get; set; }
        public bool MechanicalSafetyBrake { get; set; }

        public override void Calculate(BOM quote)
        {
            // The priced length is 8.25 less than Length, and 3 less again with the brake, so
            // Length 100 prices as 91.75 or 88.75.
            if (MechanicalSafetyBrake)
            {
                quote.AddProduct(1, BOM.Format("SR32.450.{0:000.000}", Length - 8.25 - 3.0), "", Color);
            }
            else
            {
                quote.AddProduct(1, BOM.Format("SR32.450.{0:000.000}", Length - 8.25), "", Color);
            }
        }

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetMaterial(Tortatia.MoMoney.ColorChart.GetMaterial(Color));
			Place(drawer);
			
			drawer.Rotate(-90, 1, 0, 0);
			drawer.DrawCylinder(1.0 / 2.0, Length);

			drawer.Restore();
		}
	}
}
