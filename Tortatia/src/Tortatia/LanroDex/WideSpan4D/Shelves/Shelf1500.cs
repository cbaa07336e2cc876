/*
 * Defines the 1500 lb shelf of the old 4D wide-span system, which is 3 thick and drawn in red. It
 * supplies its BOM line, its product code, its 2D and 3D drawing, and the depth choices for each
 * client type. Its only support option is the shelving's default hooked support.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.WideSpan4D.Shelves
{
	public class Shelf1500 : AbstractShelf
	{
		public const string CNAME = "WideSpan4D1500_Old";

		public Shelf1500()
		{
			PrivateName = "Capacity 1500 lb";
			PrivateDescription = "ASS'Y 4D-1500 SHELVES";
			PrivateThickness = 3;
			ImageLink = "Tortatia/Resources/Shelves/4D-1500.png";
		}

		public override void Calculate(BOM BOM, Section Section)
		{
			BOM.AddProduct(1, ProductCode(), "", Section.GetSystem().GetShelvingColor());
		}

		public override IProduct2 CreateProduct()
		{
			return Product.Create<AlsaRo.WideSpan4D.Shelf1500>(Shelf.Width, Shelf.Depth, 0);
		}

		public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
		{
			G.DrawRectangle(X, Y, Width, Thickness, Color.Black, Color.Red);
		}

		public override IEnumerable<float> GetAvailableDepths()
		{
			// Inside sales gets every inch from 18 to 60, and other Tortatia users get every inch
			// from 18 to 48. Everyone else gets five fixed depths.
			if (MoClientAccess.IsInsideSalesManager())
			{
				foreach (float floating in GenericService.GetFloats(18f, 60f, 1f))
				{
					yield return floating;
				}
			}
			else if (MoClientAccess.IsTortatia())
			{
				foreach (float floating in GenericService.GetFloats(18f, 48f, 1f))
				{
					yield return floating;
				}
			}
			else
			{
				yield return 24f;
				yield return 30f;
				yield return 36f;
				yield return 42f;
				yield return 48f;
			}
		}

		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			var supportOptions = new GenericCollection<ShelfSupportOption>();

			supportOptions.Add(WideSpan4Dv1Shelving.DefaultShelfSupportOption());

			return supportOptions;
		}

		public override void Render(IDrawer3D G3D)
		{
			// The shelf is inset 1 on each side of the width, which matches the half of each post
			// that sits inside the section.
			G3D.DrawCube(0, 1, 0, Shelf.Depth, Shelf.Width - 2, Thickness);
		}

		protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y, Depth, Thickness, Color.Black, Color.Red);
		}

		protected override string ProductCode()
		{
			// For example, a bottom shelf (Position 0) that is 24 deep and 50 wide gives
			// "210.151.240.0480". Any other position puts 0 in place of the 1.
			return $"210.15{(Shelf.Position == 0 ? "1" : "0")}.{Shelf.Depth:00}0.{Shelf.Width - 2:000}0";
		}
	}
}
