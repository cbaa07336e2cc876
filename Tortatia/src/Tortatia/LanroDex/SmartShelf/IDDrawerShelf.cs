/*
 * Base for industrial drawers: marks the shelf as a drawer with a selectable height and no
 * industrial dividers. It offers only back-to-back hooked support and reports support type NONE.
 * It draws plain rectangles and renders a single cube sized from the drawer height. Validate adds
 * an error for any width and depth pair outside a fixed list, and a warning above a 48 position.
 * Subclasses replace the drawing and rendering with the IndustrialDrawer from GetIndustrialDrawer.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
	public class IDDrawerShelf : DrawerShelf
	{
		public const string ID = "ID";

		/// <summary>
		/// Both front variants route through DrawFrontStandard, so overriding that one method
		/// changes left, right and standard fronts together.
		/// </summary>
		public override void DrawFrontLeft(IGraphics2D G, float X, float Y, float Depth)
		{ DrawFrontStandard(G, X, Y, Depth); }
		public override void DrawFrontRight(IGraphics2D G, float X, float Y, float Depth)
		{ DrawFrontStandard(G, X, Y, Depth); }

		/// <summary>
		/// The rectangle starts 0.25 above Y and is the full drawer height tall.
		/// </summary>
		public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
		{
			G.DrawRectangle(X, Y - 0.25f, Width, Shelf.DrawerHeight);
		}
		public override IEnumerable<float> GetAvailableDepths()
		{
			yield return 18;
			yield return 24;
			yield return 30;
		}
		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			var res = new GenericCollection<ShelfSupportOption>();
			res.Add(ShelfSupportOption.BackToBackHooked());
			return res;
		}
		public override float GetExtraPanelWidth()
		{ return 1f; }

		/// <summary>
		/// The requested support type is ignored; NONE is always returned.
		/// </summary>
		public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType SupportType)
		{ return ShelfSupport.SupportType.NONE; }
		/// <summary>
		/// Thickness is the drawer height minus 0.25, e.g. 5.75 for a 6 drawer.
		/// </summary>
		public override float GetThickness()
		{ return Shelf.DrawerHeight - 0.25f; }
		public override RectangleF GetZone(bool IsSide)
		{ return new RectangleF(0, 0, 1f, Shelf.DrawerHeight); }
		public override bool HasDrawerHeight()
		{
			return true;
		}
		public override GenericCollection<float> GetAvailableDrawerHeights()
		{
			return new GenericCollection<float> { 4, 5, 6, 8 };
		}
		public override bool HasIndustrialDividers()
		{
			return false;
		}
		public override bool IsDrawer()
		{
			return true;
		}
		/// <summary>
		/// The cube is offset 0.625 and uses the real shelf width from GetRealShelfWidth, not
		/// Shelf.Width directly.
		/// </summary>
		public override void Render(IDrawer3D G3D)
		{
			var width = GetRealShelfWidth(Shelf.Width);
			G3D.DrawCube(0, 0.625, 0, Shelf.Depth, width, Shelf.DrawerHeight);
		}
		/// <summary>
		/// A bad size is an error while a high position is only a warning, and both checks run
		/// after the base validation.
		/// </summary>
		public override void Validate()
		{
			base.Validate();

			if (!ValidateDimensions())
				MessageManager.Instance.AddError("Industrial drawers of dimension "
					+ UnitSystem.Current.MeasureSystem.Format(Shelf.Width) + " x "
					+ UnitSystem.Current.MeasureSystem.Format(Shelf.Depth) + " are not available.");

			ValidatePosition();
		}

		protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
		{ G.DrawRectangle(X, Y - 0.25f, Depth, Shelf.DrawerHeight); }

		/// <summary>
		/// Exact matches only, with seven accepted pairs: 36 with 18, 24 or 30, and 42 or 48 with
		/// 18 or 24. So a width of 30, or 42 × 30, ends in the error.
		/// </summary>
		private bool ValidateDimensions()
		{
			if (Shelf.Width == 36 && Shelf.Depth == 18)
				return true;
			else if (Shelf.Width == 36 && Shelf.Depth == 24)
				return true;
			else if (Shelf.Width == 36 && Shelf.Depth == 30)
				return true;
			else if (Shelf.Width == 42 && Shelf.Depth == 18)
				return true;
			else if (Shelf.Width == 42 && Shelf.Depth == 24)
				return true;
			else if (Shelf.Width == 48 && Shelf.Depth == 18)
				return true;
			else if (Shelf.Width == 48 && Shelf.Depth == 24)
				return true;
			return false;
		}
		private void ValidatePosition()
		{
			// The limit is strict, so a position of exactly 48 passes.
			if (Shelf.Position > 48)
				MessageManager.Instance.AddWarning("Industrial drawers should not be place higher than 48\" height");
		}

		/// <summary>
		/// Builds a fresh IndustrialDrawer on every call from the current shelf values, so edits to
		/// the shelf show up on the next draw.
		/// </summary>
		protected IndustrialDrawer GetIndustrialDrawer()
		{
			var drawer = new IndustrialDrawer()
			{
				Width = Shelf.Width,
				Depth = Shelf.Depth,
				Height = Shelf.DrawerHeight
			};
			return drawer;
		}
	}
}
