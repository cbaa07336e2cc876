/*
 * Models the slotted industrial drawer as a drawer-shelf subclass with narrower size choices than
 * its base. Calculate prices the drawer body and a bottom part coded from the depth into the BOM.
 * When a known divider count is selected, it also adds divider parts. GetDivisions turns the
 * selected divider string into a column-by-row grid, and both Calculate and Validate depend on it.
 * Drawing and 3D rendering hand off to an IndustrialDrawer built by the base class from the
 * shelf's width, depth and drawer height. The shelf's front view draws that drawer's side, and its
 * side view draws the drawer's front.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using Foundation;
using Tortatia.MoMoney;
using ProductsNET;
using Utils.Core;
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.SmartShelf
{
	public class ID12XDrawerShelf : IDDrawerShelf
	{
		public const string ID = "ID12X";

		public ID12XDrawerShelf()
		{
			PrivateName = "INDUSTRIAL DRAWER 400LBS WITH SLOTS";
			PrivateShortName = ID;
			PrivateDescription = "INDUSTRIAL DRAWER 400LBS WITH SLOTS";
			ImageLink = "Tortatia/Resources/Shelves/ID110.png";
			PrivatePositionOffset = (float)0.0f;
			PrivateThickness = (float)0.0f;
		}

		/// <summary>
		/// The zone is 1 wide and 0.25 shorter than the drawer, so a 6 drawer gives 5.75, while the
		/// base returns the full drawer height.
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
			return new GenericCollection<float> { 4, 5, 6, 7, 8 };
		}
		/// <summary>
		/// Adds exactly one drawer body and one bottom part; the bottom code carries only the
		/// depth, formatted with a three-digit pattern.
		/// </summary>
		public override void Calculate(BOM quote, Tortatia.Products.Shared.Section section)
		{
			var color = section.GetSystem().GetShelvingColor();
			var prod = ProductCode();
			var bot = BOM.Format("ID.120.{0:000}", Shelf.Depth);

			quote.AddProduct(1, prod, "", color);
			quote.AddProduct(1, bot, "", color);

			// Divider parts are added only when GetDivisions recognises the selection; an empty or
			// unknown value adds none.
			if (GetDivisions(out var xdiv, out var ydiv))
				CalculateIndustrialDividers(quote, xdiv, ydiv, color);
		}
		public override bool HasIndustrialDividers()
		{
			return true;
		}
		public override void Validate()
		{
			base.Validate();

			// Each compartment is the inner width (Width minus 4) over the columns by the depth
			// over the rows. Width 48 with "44" gives 44/11 = 4, which passes, while width 30 with
			// "44" gives 26/11, about 2.4, and adds a warning rather than an error.
			if (GetDivisions(out int xdiv, out int ydiv))
			{
				var w = (Shelf.Width - 4f) / xdiv;
				var d = Shelf.Depth / ydiv;

				if (w < 4f || d < 4f)
					MessageManager.Instance.AddWarning(Foundation.Globalization.GetText("Some compartiments are smaller than 4\"."));
			}
		}

		protected override string ProductCode()
		{
			// The height segment is 120 plus the drawer height, so a 6 drawer yields 126.
			var h = 120f + Shelf.DrawerHeight;
			return ProductAPI.Format("ID.{0}.{1:8TH}.{2:8TH}", h, Shelf.Width, Shelf.Depth);
		}

		private void CalculateIndustrialDividers(BOM quote, int xdiv, int ydiv, string color)
		{
			// Divider height is capped at 8 even though drawer heights stop at 8 here.
			var limit = Math.Min(8f, Shelf.DrawerHeight);
			var prod = ProductAPI.Format("ID.160.{0:8TH}.{1:8TH}", limit, Shelf.Depth);
			// One depth-long divider per gap between columns, e.g. 4 columns need 3.
			quote.AddProduct(xdiv - 1, prod, "", color);

			limit = Math.Min(8f, Shelf.DrawerHeight);
			// Cross pieces are ordered per width segment with quantity ydiv − 1; with a single row
			// that quantity is 0.
			foreach (var size in this.SplitDividers(Shelf.Width - 4f, xdiv))
			{
				prod = ProductAPI.Format("ID.451.{0:8TH}.{1:8TH}", size, limit);
				quote.AddProduct(ydiv - 1, prod, "", color);
			}
		}
		/// <summary>
		/// Maps the total compartment count to columns × rows, and each listed product matches its
		/// string (e.g. "20" is 5 × 4). Null or any other value zeroes both outputs and returns
		/// false.
		/// </summary>
		private bool GetDivisions(out int xdiv, out int ydiv)
		{
			switch (Shelf.IndustrialDividers)
			{
				case "3": xdiv = 3; ydiv = 1; break;
				case "4": xdiv = 4; ydiv = 1; break;
				case "6": xdiv = 3; ydiv = 2; break;
				case "8": xdiv = 4; ydiv = 2; break;
				case "12": xdiv = 4; ydiv = 3; break;
				case "16": xdiv = 4; ydiv = 4; break;
				case "20": xdiv = 5; ydiv = 4; break;
				case "24": xdiv = 6; ydiv = 4; break;
				case "32": xdiv = 8; ydiv = 4; break;
				case "44": xdiv = 11; ydiv = 4; break;
				default:
					xdiv = 0;
					ydiv = 0;
					return false;
			}
			return true;
		}
		/// <summary>
		/// Gives count − 1 pieces of the rounded-down share and puts the remainder on the last. For
		/// example, length 44 and count 3 give 14, 14 and 16. The callers always pass a count of at
		/// least 3.
		/// </summary>
		private List<float> SplitDividers(float length, int count)
		{
			var small = MathService.Floor(length / count);
			var res = new List<float>();
			for (var i = 0; i < count - 1; i++)
				res.Add(small);
			res.Add(length - small * (count - 1));
			return res;
		}

		protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.Save();
			drawer.Translate(x, y);
			var industrial = this.GetIndustrialDrawer();
			industrial.DrawSide(drawer);
			drawer.Restore();
		}
		/// <summary>
		/// The 0.625 shift matches the offset the base Render uses for its cube.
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
		/// Moves the origin by the shelf depth with a 90 angle argument before the IndustrialDrawer
		/// renders itself, and Restore undoes both.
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
