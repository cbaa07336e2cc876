/*
 * A row that is only an empty gap of Width. It reports Width as its full width, and draws its
 * dimensions plus a zero-height selection rectangle at its location.
 */
using System.Drawing;
using Foundation.Drawing;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class Aisle : Row
	{
		public double Width { get; set; }

		public override double FullWidth => Width;

		public override void Draw(IDrawer drawer)
		{
			DrawDimensions(drawer);
			DrawLayoutSelection(drawer);
		}

		void DrawLayoutSelection(IDrawer drawer)
		{
			var rect = new RectangleF((float)Location.X, (float)Location.Y, (float)FullWidth, 0f);
			DrawSelection?.Invoke(drawer, rect);
		}
	}
}
