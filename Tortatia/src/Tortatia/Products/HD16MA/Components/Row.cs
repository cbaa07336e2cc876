using System;
using System.Linq;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using System.Drawing;

namespace Tortatia.Products.HD16MA.Components
{
	/// <summary>
	/// Custom Row that customer can provide for adding custom components before/after a column/etc
	/// </summary>
    public class Row : Product
    {
		
		public HD16MA Parent { get; set; }

		/// <summary>
		/// Width of the row along X, used for row placement and for system length; defaults to 0
		/// unless overridden.
		/// </summary>
		public virtual double FullWidth { get; }

		public Action<IDrawer, System.Drawing.RectangleF> DrawSelection { get; set; }

		protected void DrawDimensions(IDrawer drawer)
		{
			// Dimension name includes the row's index, so Parent must be set and the row must be
			// in Parent.Rows.
			string productName = $"Row.{Parent.Rows.IndexOf(this)}";
			// Drawn along the last rail line, at the far end of all sections.
			drawer.DrawDimensionHorizontal(productName, Location.X, Location.Y + Parent.Sections.Sum(), FullWidth, 20);
		}
		
	}
}
