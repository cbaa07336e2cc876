/*
 * Models the X-ray divider shelf, a hooked shelf whose BOM holds the shelf, its dividers and an
 * optional front stop. The product model, side drawing and 3D render all take divider positions
 * from GetXRayDividersPositions. That method spaces the middle dividers over the section height
 * minus 1.25 and adds side dividers at either end. Most members read
 * Shelf.XRayDividerOption.Value, so an option must be set before they run. The shelf code is a
 * prefix, two-digit width and depth, and a fixed suffix.
 */
using Foundation.Canvas;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using AlsaRo.SmartShelf;
using ProductsNET;
using Tortatia.Products.Shared;
using System;
using System.Drawing;
using System.Collections.Generic;
using Foundation;
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
	public class QRSCDXShelf : AbstractShelf
	{
		public const string Id = "QRSCDX";
		/// <summary>
		/// The front outline of the dividers is inset 1.75 from the left and narrowed by this
		/// value, leaving 1.75 on each side.
		/// </summary>
		private const float DividerDelta = 3.5f;
		/// <summary>
		/// Lowest back shown in the side view and used as the minimum zone height above the
		/// thickness.
		/// </summary>
		private const float BackHeight = 0.9375f;

		public QRSCDXShelf()
		{
			PrivateName = "QRSCDX X-RAY SHELF";
			PrivateShortName = Id;
			PrivateDescription = "QRSCDX X-RAY SHELF";
			PrivateThickness = 1.0F;
			PrivatePositionOffset = -0.25F;
			ImageLink = "Tortatia/Resources/Shelves/QRSCDXSH.png";
		}

		public override bool HasFrontStopOption()
		{ return true; }

		/// <summary>
		/// Adds the shelf line, then the dividers, then the front stop only when chosen.
		/// </summary>
		public override void Calculate(BOM quote, Tortatia.Products.Shared.Section section)
		{
			quote.AddProduct(1, ProductCode(), "SMART",
				this.System.GetShelvingColor(), MaterialEnum.Normal);
			CalculateDividers(quote, section);
			if (HasFrontStop)
				CalculateFrontStop(quote, section);
		}
		/// <summary>
		/// Hands the product model the same divider positions used by Render, converted to an
		/// array.
		/// </summary>
		public override IProduct2 CreateProduct()
		{
			var product = new QRSCDX();
			product.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
			product.SetFrontStop(HasFrontStop, GetFrontStopHeight());
			product.SetDividerPositions(GetXRayDividersPositions().ToArray());
			return product;
		}
		public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
		{ }
		public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
		{
			// Draws the base shelf, then a back strip on top of the thickness, then the middle
			// dividers 0.5 taller than the option height.
			var xrayDivider = Shelf.XRayDividerOption.Value;

			base.DrawSide(drawer, x, y, width, depth);
			DrawSideBase(drawer, x, y + Thickness, width, BackHeight);
			DrawSideDividers(drawer, x, y + Thickness, width, xrayDivider.MiddleCount,
				xrayDivider.Height + 0.5f);
			if (HasFrontStop)
				DrawSideFrontStop(drawer, x, y, width, GetFrontStopHeight());
		}
		/// <summary>
		/// Every whole depth from 1 to 36 is offered.
		/// </summary>
		public override IEnumerable<float> GetAvailableDepths()
		{
			for (var i = (float)1.0; i <= 36; i++)
				yield return i;
		}
		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			var options = new GenericCollection<ShelfSupportOption>();
			options.Add(ShelfSupportOption.BackToBackHooked());
			return options;
		}
		public virtual string GetShelfCode(Tortatia.Products.Shared.Section section)
		{ return ShortName; }
		public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType supportType)
		{ return ShelfSupport.SupportType.HOOKED; }
		/// <summary>
		/// With any side or middle dividers the back is the divider height minus 0.5, but never
		/// below BackHeight. For example, height 6 gives max(0.9375, 5.5) = 5.5, plus Thickness.
		/// With no dividers it is 0.9375.
		/// </summary>
		public override RectangleF GetZone(bool hasSide)
		{
			var divider = Shelf.XRayDividerOption.Value;
			var height = divider.Height;
			var outside = (divider.SideCount + divider.MiddleCount) > 0 ? height - 0.5f : 0;
			var back = Math.Max(BackHeight, outside);
			return new RectangleF(0, 0, 1f, Thickness + back);
		}
		public override bool HasBookSupportOption()
		{ return false; }
		public override bool HasReferenceShelfOption()
		{ return false; }
		public override bool HasWireBookSupportOption()
		{ return false; }
		public override bool HasXRayDividerOption()
		{ return true; }

		/// <summary>
		/// One divider model, 0.5 taller than the option height, is reused and drawn at 0.625 plus
		/// each position.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			var div = new QSDIV();
			var option = Shelf.XRayDividerOption.Value;
			div.SetSize(-1, Shelf.Depth, option.Height + 0.5f);

			RenderPlainShelf(drawer, Shelf.GetSection());
			foreach (var y in this.GetXRayDividersPositions())
				div.Render(drawer, 0, 0.625f + y, 0);
			if (HasFrontStop)
				RenderFrontStop(drawer);
		}
		public override bool ValidateHeight()
		{ return true; }
		public override bool ValidateTiers()
		{ return true; }

		protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
		{
			var option = Shelf.XRayDividerOption.Value;
			base.DrawFrontStandard(drawer, x, y, depth);
			drawer.DrawRectangle(x + 1.75f,
				y + Thickness, depth - DividerDelta, option.Height - 0.5f, Color.Black, Color.Transparent);
		}
		/// <summary>
		/// For example, a hooked shelf 36 wide and 24 deep gives "QRSCDX2B3624SH2WA", and an 18
		/// deep one gives "QRSCDX3618SH2WA".
		/// </summary>
		protected override string ProductCode()
		{
			return String.Format("{0}{1:00}{2:00}SH2WA", GetPrefix(), Shelf.Width, Shelf.Depth);
		}

		/// <summary>
		/// The slab spans the section's height minus 1.25 and its shelf depth, not Shelf.Width.
		/// </summary>
		protected void RenderPlainShelf(IDrawer3D drawer, Products.Shared.Section section)
		{
			drawer.DrawCube(0, 0.625, 0, section.GetShelfDepth(),
				section.Height - 1.25f, Thickness);
		}

		/// <summary>
		/// The divider code uses the section depth and the option height plus 1, with quantity from
		/// the option's Count.
		/// </summary>
		private void CalculateDividers(BOM quote, Products.Shared.Section section)
		{
			var option = Shelf.XRayDividerOption.Value;
			var prod = ProductAPI.Format("QRCX.{0:8TH}.{1:8TH}", section.GetShelfDepth(), option.Height + 1);
			quote.AddProduct(option.Count(), prod, "QSDIV", this.System.GetShelvingColor(), MaterialEnum.Normal);
		}
		private string GetPrefix()
		{
			return GetPrefixWith2Folds();
		}
		private string GetPrefixWith2Folds()
		{
			// The "2B" prefix needs both a hooked shelf and a depth of at least 20.
			if (Shelf.IsHooked && Shelf.Depth >= 20)
				return PrivateShortName + "2B";
			else
				return PrivateShortName;
		}
		/// <summary>
		/// Middle positions come from GetDividersPositions over the section height minus 1.25. A
		/// side count of 1 puts a divider at 0; a count of 2 also adds one at the far end. Any
		/// other count adds none.
		/// </summary>
		private GenericCollection<float> GetXRayDividersPositions()
		{
			var res = GetDividersPositions(Shelf.GetSection().Height
				- 1.25f, Shelf.XRayDividerOption.Value.MiddleCount);

			switch (Shelf.XRayDividerOption.Value.SideCount)
			{
				default: break;
				case 1: res.Insert(0, 0); break;
				case 2: res.Insert(0, 0); res.Add(Shelf.GetSection().Height - 1.25f); break;
			}
			return res;
		}
	}
}
