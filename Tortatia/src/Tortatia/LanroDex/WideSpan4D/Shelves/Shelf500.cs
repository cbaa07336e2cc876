/*
 * Defines a 500 lb wide-span shelf option with its display name, description, thickness 2 and
 * image. Calculate adds one unit to the BOM, using the code built by ProductCode and the system's
 * shelving colour. The shelf draws as a black-edged, red-filled rectangle of its thickness in the
 * side and front views, and as a cube in 3D.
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
	public class Shelf500 : AbstractShelf
	{
		public const string CNAME = "WideSpan4D500_Old";

		public Shelf500()
		{
			PrivateName = "Capacity 500 lb";
			PrivateDescription = "WIDE SPAN SHELF, (+DROP PANELS)";
			PrivateThickness = 2;
			ImageLink = "Tortatia/Resources/Shelves/4D-500.png";
		}

		public override void Calculate(BOM BOM, Section Section)
		{
			BOM.AddProduct(1, ProductCode(), "", Section.GetSystem().GetShelvingColor());
		}

		public override IProduct2 CreateProduct()
		{
			return Product.Create<AlsaRo.WideSpan4D.Shelf500>(Shelf.Width, Shelf.Depth, 0F);
		}

		public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
		{
			G.DrawRectangle(X, Y, Width, Thickness, Color.Black, Color.Red);
		}

		public override IEnumerable<float> GetAvailableDepths()
		{
			// The offered depths depend on the client: the inside sales manager gets floats from
			// 18 in steps of 1 up to 60, Tortatia gets the same up to 48, and everyone else gets
			// only the five fixed depths from 24 to 48 in steps of 6.
			if (MoClientAccess.IsInsideSalesManager())
			{
				foreach (var floating in GenericService.GetFloats(18, 60, 1))
				{
					yield return floating;
				}
			}
			else if (MoClientAccess.IsTortatia())
			{
				foreach (var floating in GenericService.GetFloats(18, 48, 1))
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

		/// <summary>
		/// The collection always holds exactly one entry, the WideSpan4Dv1Shelving default.
		/// </summary>
		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			var supportOptions = new GenericCollection<ShelfSupportOption>();

			supportOptions.Add(WideSpan4Dv1Shelving.DefaultShelfSupportOption());

			return supportOptions;
		}

		public override void Render(IDrawer3D G3D)
		{
			// Starts 1 in in and is 2 in short, which keeps the shelf between the two posts.
			G3D.DrawCube(0, 1, 0, Shelf.Depth, Shelf.Width - 2, Thickness);
		}

		protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle(X, Y, Depth, Thickness, Color.Black, Color.Red);
		}

		protected override string ProductCode()
		{
			// Same layout as the 1500 lb code with 210.05 in front, e.g. depth 36, width 50 above
			// the floor gives 210.050.360.0480.
			return $"210.05{(Shelf.Position == 0 ? "1" : "0")}.{Shelf.Depth:00}0.{Shelf.Width - 2:000}0";
		}
	}
}
