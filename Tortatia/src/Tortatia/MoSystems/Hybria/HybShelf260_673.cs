/*
 * Defines the low-back Hybria shelf: the plain shelf's deck and end plates plus a thin raised lip
 * along the back edge. All optional accessories are off and only back-to-back hooked support is
 * offered. The lip is drawn in both DrawSide and CreateDefaultDrawing, which Render uses, so the
 * two must agree.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using System.Drawing;
using Utils.Core;

namespace Tortatia.MoSystems.Hybria
{
	public class HybShelf260_673: MoSystems.SmartShelf.QSSmartShelfShelf, ProductsNET.IProduct2
	{
		public const string Id = "HYB.260.673";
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
		public float Height
		{
			get
			{
				return 0.75f;
			}
		}

		public HybShelf260_673()
		{
			this.PrivateName = "Hybria Low Back Shelf";
			this.PrivateShortName = "HYBRIA";
			this.PrivateDescription = "LOW BACK SHELF";
			this.PrivateThickness = 0.75f;
			this.ImageLink = "Tortatia/Resources/Shelves/FS36LBA.png";
		}

		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();
			result.Add(ShelfSupportOption.BackToBackHooked());
			return result;
		}

		/// <summary>
		/// After the base side view, adds the lip as a rectangle that starts at 0.75, the top of
		/// the deck, and is 1.531 tall. Change it together with the matching box in
		/// CreateDefaultDrawing.
		/// </summary>
		public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
		{
			base.DrawSide(drawer, x, y, width, depth); 
			drawer.DrawRectangle(0, 0.75, width, 1.531f, Color.Black, Color.White);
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

		public DrawingNET.Drawing CreateDefaultDrawing()
		{
			DrawingNET.Drawing drawing = new DrawingNET.Drawing();
			float realShelfWidth = GetRealShelfWidth(Shelf.Width);
			drawing.DrawBox(0.5f + realShelfWidth, 0.0f, 0.0f, 0.125f, this.Shelf.Depth, 7.5f);
			// Back lip: 0.125 thick and placed at depth minus 0.125, so it ends at the shelf's
			// back edge. It starts at height 0.75 on top of the deck and spans the deck's width.
			drawing.DrawBox(0.75f, this.Shelf.Depth - 0.125f, 0.75f, realShelfWidth - 0.25f, 0.125f, 1.531f);
			drawing.DrawBox(0.75f, 0.0f, 0.0f, realShelfWidth - 0.25f, this.Shelf.Depth, 0.75f);
			drawing.DrawBox(0.625f, 0.0f, 0.0f, 0.125f, this.Shelf.Depth, 7.5f);
			return drawing;
		}

		/// <summary>
		/// Same transform as the plain shelf; Save and Restore keep the translation and rotation
		/// local to this shelf.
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
		/// Only the prefix differs from the plain shelf's code, which keeps the two shelves apart
		/// at equal sizes.
		/// </summary>
		protected override string ProductCode()
		{
			return ProductsNET.ProductAPI.Format("HYBLB.{0:8TH}.{1:8TH}A", this.Shelf.Width, this.Shelf.Depth);
		}
	}
}
