/*
 * Catch pan of the bud cart: a single fixed-size pan added once to the BOM and drawn as one box in
 * 3D and one rectangle in the front view, both at the same offset.
 */
using MoDraw;
using Utils;
using Utils.Core;
using Tortatia.MoMoney;
using System.Drawing.Drawing2D;
using Foundation.Drawing;
using Utils.Localization;
using Foundation;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.Products;

namespace Tortatia.Products.BudCart
{
	public class CatchPan: Product
	{
		public const float Height = 1.5f;
		public const float Width = 18;
		public const float Depth = 32;

		public override void Calculate(BOM quote)
		{
			// Always exactly one catch pan per cart.
			quote.AddProduct(1, BOM.Format("D29.101.002"), "", "", Material.MaterialEnum.Normal);
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();

			drawer.Translate(1.375, 0.5, 6.928);
			drawer.DrawCube(Width, Depth, Height);

			drawer.Restore();
		}

		public override void DrawFront(IDrawer drawer)
		{
			drawer.DrawRectangle(1.375, 6.928, Width, Height);
		}
	}
}
