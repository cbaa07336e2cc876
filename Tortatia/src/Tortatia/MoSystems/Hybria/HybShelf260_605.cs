/*
 * Defines a plain flat Hybria shelf on the smart-shelf base. It switches off every optional
 * accessory, offers only back-to-back hooked support, and draws itself as a deck between two end
 * plates. Render reuses the drawing built by CreateDefaultDrawing and replays it through a 3D
 * drawer adapter.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Hybria
{
	public class HybShelf260_605 : MoSystems.SmartShelf.QSSmartShelfShelf, ProductsNET.IProduct2
	{
		public const string Id = "HYB.260.605";
		public float Width
		{
			get
			{
				return this.Shelf.Width;
			}
		}
		public float Depth
		{
			get
			{
				return this.Shelf.Depth;
			}
		}
		/// <summary>
		/// Matches the 0.75 thickness set in the constructor, not the 7.5 end-plate height.
		/// </summary>
		public float Height
		{
			get
			{
				return 0.75f;
			}
		}

		public HybShelf260_605()
		{
			this.PrivateName = "Hybria Plain Shelf";
			this.PrivateShortName = "HYBRIA";
			this.PrivateDescription = "PLAIN SHELF";
			this.PrivateThickness = 0.75f;
			this.ImageLink = "Tortatia/Resources/Shelves/QS.png";
		}

		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();
			result.Add(ShelfSupportOption.BackToBackHooked());
			return result;
		}

		public override bool HasBookSupportOption()
		{
			return false;
		}

		public override bool HasFrontStopOption()
		{
			return false;
		}

		public override bool HasCenterBackStopOption()
		{
			return false;
		}

		public override bool HasReferenceShelfOption()
		{
			return false;
		}

		public override bool HasWireBookSupportOption()
		{
			return false;
		}

		public override ProductsNET.IProduct2 CreateProduct()
		{
			return this;
		}

		/// <summary>
		/// Example with a real width of 36: left plate from 0.625 to 0.75, deck from 0.75 to 36.5
		/// at 0.75 thick, right plate from 36.5 to 36.625. Both plates are 7.5 tall and as deep as
		/// the shelf, so the three parts meet edge to edge.
		/// </summary>
		public DrawingNET.Drawing CreateDefaultDrawing()
		{
			DrawingNET.Drawing drawing = new DrawingNET.Drawing();
			float realShelfWidth = GetRealShelfWidth(Shelf.Width);
			drawing.DrawBox(0.5f + realShelfWidth, 0.0f, 0.0f, 0.125f, this.Shelf.Depth, 7.5f);
			drawing.DrawBox(0.75f, 0.0f, 0.0f, realShelfWidth - 0.25f, this.Shelf.Depth, 0.75f);
			drawing.DrawBox(0.625f, 0.0f, 0.0f, 0.125f, this.Shelf.Depth, 7.5f);
			return drawing;
		}

		/// <summary>
		/// Translating by the depth and then rotating 90° about Z orients the drawing in the scene.
		/// Save and Restore keep that transform from leaking into later draws.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.Translate(this.Shelf.Depth, 0.0, 0.0);
			drawer.Rotate(90.0, 0.0, 0.0, 1.0);
			DrawingNET.Drawing drawing = CreateDefaultDrawing();
			Tortatia.Products.Shared.Graphics3DDrawer drawer3d = new Tortatia.Products.Shared.Graphics3DDrawer(drawer);
			drawing.Draw(drawer3d);
			drawer.Restore();
		}

		/// <summary>
		/// Width and depth both go into the code, so shelves that differ in either get different
		/// codes.
		/// </summary>
		protected override string ProductCode()
		{
			return ProductsNET.ProductAPI.Format("HYBLS.{0:8TH}.{1:8TH}A", this.Shelf.Width, this.Shelf.Depth);
		}
	}
}
