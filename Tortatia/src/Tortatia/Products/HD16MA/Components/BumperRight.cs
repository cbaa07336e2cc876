/*
 * The right bumper block. It adds one part whose number embeds Width in the 00.000 format and
 * carries Color. It draws and renders a block Width by Depth in plan and Height tall in 3D.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class BumperRight : Product
	{
		public const double Depth = 3.375;
		public const double Height = 6.356;

		/// <summary>
		/// Inches
		/// </summary>
		public double Width { get; set; }

		public string Color { get; set; }

		public override void Calculate(BOM quote)
		{
			quote.AddProduct(1, BOM.Format("SR32.542.{0:00.000}", Width), "", Color, Material.MaterialEnum.Normal);
		}

		public override void Draw(IDrawer drawer)
		{
			drawer.Save();
			PlaceLayout(drawer);
			drawer.SetBackColor(Color4.White);
			// Only Y is shifted, so the block starts at Location's X and runs toward positive X.
			// Along Y it ends at Location's Y.
			drawer.Translate(0, -Depth);
			drawer.DrawFillRectangle(0, 0, Width, Depth);
			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetMaterial(ColorChart.GetMaterial(Color));
			Place(drawer);
			drawer.Translate(0, -Depth, 0);
			drawer.DrawCube(Width, Depth, Height);
			drawer.Restore();
		}
	}
}
