/*
 * Prices and draws a safe crank handle through the shared handle collection. The part number comes
 * from Color. The plan view and 3D model come from the shared SafeCrank drawing, each wrapped in
 * this product's placement.
 */
using System;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using static Tortatia.Products.Shared.HandleCollection;

namespace Tortatia.Products.HD16MA.Components
{
    public class SafeCrank : Product
    {
		public String Color { get; set; }

		public override void Calculate(BOM quote)
		{
			string productNumber = HandleSafeCrank.GetProductFromColor(Color);
			quote.AddProduct(1, productNumber);
		}

		public override void Draw(IDrawer drawer)
		{
			
			drawer.Save();
			PlaceLayout(drawer);

			Tortatia.Products.Shared.HandleCollection.SafeCrank.DrawLayout(drawer as Foundation.Canvas.IGraphics2D);

			drawer.Restore();
		}
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			Place(drawer);
            
			// Turns the shared model 90 degrees about X before rendering it with the material for
			// Color.
			drawer.Rotate(90,1,0,0);
			Tortatia.Products.Shared.HandleCollection.SafeCrank.Render(drawer, ColorChart.GetMaterial(Color));

			drawer.Restore();
		}
	}
}
