/*
 * Models the industrial drawer without slots. It uses the same widths, depths, zone and
 * IndustrialDrawer-based drawing as the slotted drawer. It allows drawer heights from 3 to 12 and
 * never adds divider parts, so Calculate prices only the body and the depth-coded bottom part.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
using Tortatia.MoMoney;
using ProductsNET;
using Utils.Core;
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.SmartShelf
{
	public class ID13XDrawerShelf : IDDrawerShelf
	{
		public const string ID = "ID13X";

		public ID13XDrawerShelf()
		{
			PrivateName = "INDUSTRIAL DRAWER 400LBS NO SLOT";
			PrivateShortName = ID;
			PrivateDescription = "INDUSTRIAL DRAWER 400LBS NO SLOT";
			ImageLink = "Tortatia/Resources/Shelves/ID100.png";
			PrivatePositionOffset = (float)0.0f;
			PrivateThickness = (float)0.0f;
		}

		/// <summary>
		/// The zone stays 0.25 below the drawer height, so a 10 drawer gives 9.75.
		/// </summary>
		public override RectangleF GetZone(bool isSide)
		{ return new RectangleF((float)0.0f, (float)0.0f, 1f, Shelf.DrawerHeight - 0.25f); }
		public override IEnumerable<float> GetAvailableDepths()
		{
			yield return 18;
			yield return 24;
			yield return 30;
		}
		public override GenericCollection<float> GetAvailableWidths()
		{
			return new GenericCollection<float> { 30, 36, 42, 48 };
		}
		public override GenericCollection<float> GetAvailableDrawerHeights()
		{
			// Heights from 3 to 12 pass straight into the body code and the IndustrialDrawer
			// height, and the base adds no cap on them.
			return new GenericCollection<float> { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
		}
		/// <summary>
		/// Always exactly two BOM lines, both in the system's shelving colour.
		/// </summary>
		public override void Calculate(BOM quote, Tortatia.Products.Shared.Section section)
		{
			var color = section.GetSystem().GetShelvingColor();
			var prod = ProductCode();
			var bot = BOM.Format("ID.120.{0:000}", Shelf.Depth);

			quote.AddProduct(1, prod, "", color);
			quote.AddProduct(1, bot, "", color);
		}

		protected override string ProductCode()
		{
			// The height segment is 130 plus the drawer height, so a 10 drawer yields 140.
			var h = 130f + Shelf.DrawerHeight;
			return ProductAPI.Format("ID.{0}.{1:8TH}.{2:8TH}", h, Shelf.Width, Shelf.Depth);
		}

		/// <summary>
		/// The front view draws the IndustrialDrawer's side profile at the given point.
		/// </summary>
		protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.Save();
			drawer.Translate(x, y);
			var industrial = this.GetIndustrialDrawer();
			industrial.DrawSide(drawer);
			drawer.Restore();
		}
		/// <summary>
		/// The side view draws the drawer's front, shifted 0.625 to line up with the rendered body.
		/// </summary>
		public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
		{
			drawer.Save();
			drawer.Translate(x + 0.625f, y);
			var industrial = this.GetIndustrialDrawer();
			industrial.DrawFront(drawer);
			drawer.Restore();
		}
		/// <summary>
		/// The origin change and its Restore bracket the drawer render so later drawing is
		/// unaffected.
		/// </summary>
		public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetOrigin(Shelf.Depth, 0, 0, 0, 0, 90);

			var industrial = this.GetIndustrialDrawer();
			industrial.Render(drawer);

			drawer.Restore();
		}
	}
}
