/*
 * Models a drying bud cart as a fixed-size system made of three products: the cart, a set of
 * drying pans and a catch pan. CreateProduct yields these fresh on each call, and the BOM, the 3D
 * render, the plan and both elevation views all iterate that same list. The plan uses a 20.75 by
 * 33 footprint, and the elevation places a front view and a side view next to each other. The
 * number of drying pans comes from DefaultOption.Tiers, which the properties dialog sets.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using Utils.Core;

namespace Tortatia.Products.BudCart
{
	public class BudCartSystem : BaseSystem
	{
		private const string Title = "Drying Bud Cart";
		public int DryingPans;

		// to display:
		static RectangleF LayoutBounds { get; } = new RectangleF {Width = 20.75f, Height = 33 };
		/// <summary>
		/// The elevation size returned for any context.
		/// </summary>
		static RectangleF ElevationBounds { get; } = new RectangleF {Width = 20.75f, Height=69f };

		public BudCartSystem()
		{
			ElevationUtility = new DefaultElevationUtility(this);
		}

		protected override void InitializeZone(bool doConfigure)
		{
			Zone = LayoutBounds;
		}

		public override RectangleF GetElevationFullSize(Section section)
		{
			return GetElevationSize(new SectionElevationContext(section));
		}

		public override RectangleF GetElevationSize(ElevationContext context)
		{
			return ElevationBounds;
		}

		/// <summary>
		/// The region is exactly the system outline over the Zone rectangle, starting from an empty
		/// region.
		/// </summary>
		public override Region GetRegion(Object2D system)
		{
			Region region = new Region();
			region.MakeEmpty();
			region.Union(system.GetPath(0, 0, Zone.Width, Zone.Height));
			return region;
		}

		/// <summary>
		/// Opens the properties view in a confirmation window; the view's values are saved only
		/// when the dialog is confirmed, otherwise nothing changes and Cancel is returned.
		/// </summary>
		public override DialogResult ShowProperties()
		{
			var view = new BudCartView(this);
			var dialog = ConfirmationView.ShowWindow(Title, view, 300, 175);
			if (!dialog)
			{
				return DialogResult.Cancel;
			}

			view.Save();
			return DialogResult.OK;
		}

		public override void Render(IDrawer3D drawer)
		{
			foreach (var p in CreateProduct())
			{
				p.Render(drawer);
			}
		}

		/// <summary>
		/// Sets the system name on the quote before the products add their lines.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			quote.SetSystemName(GetName());

			foreach (var product in CreateProduct())
			{
				product.Calculate(quote);
			}
		}

		/// <summary>
		/// The pan count is read from DefaultOption.Tiers each time this is enumerated, so it
		/// reflects the latest saved choice.
		/// </summary>
		private IEnumerable<Product> CreateProduct()
		{
			yield return new BudCart();
			yield return new DryingPan { PanQuantity = DefaultOption.Tiers };
			yield return new CatchPan();
		}

		protected override void DrawPlan(IGraphics2D drawer)
		{
			DrawLayout(drawer);

			// These are half the footprint width and height, so the name is drawn at the centre of
			// the cart.
			float x = 10.375f;
			float y = 16.5f;
			DrawName(drawer, x, y);

			// draw dimensions
			DrawDimensionFullWidth(drawer, GetAnnotationManager().Annotations().DimFullWidth);
			DrawDimensionFullLength(drawer, GetAnnotationManager().Annotations().DimFullLength);
		}

		private static void DrawDimensionFullWidth(IGraphics2D drawer, Dimension2D dimension)
		{
			dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
			dimension.PtA.Create(0, LayoutBounds.Height);
			dimension.PtB.Create(LayoutBounds.Width, LayoutBounds.Height);
			dimension.SetDefaultTextPosition();

			// Both plan dimensions are built from LayoutBounds, then their text is pushed away
			// from the outline: 10 along Y for the width and 20 to the left for the length.
			dimension.PtText.Y += 10;
			dimension.Draw(drawer);
		}

		private static void DrawDimensionFullLength(IGraphics2D drawer, Dimension2D dimension)
		{
			dimension.eDimension = Dimension2D.EnumDimension.Vertical;
			dimension.PtA.Create(0, 0);
			dimension.PtB.Create(0, LayoutBounds.Height);
			dimension.SetDefaultTextPosition();

			dimension.PtText.X -= 20;
			dimension.Draw(drawer);
		}

		private void DrawLayout(IGraphics2D drawer)
		{
			drawer.Save();
			foreach (var product in CreateProduct())
			{
				product.Draw(new ExtensionDrawer(drawer, this));
			}
			drawer.Restore();
		}

		public override void DrawElevationFull(IGraphics2D drawer)
		{
		}


		/// <summary>
		/// Lays the views out left to right while advancing x: 10 of padding, the 20.75 wide front
		/// view, 15 between views, the 33 wide side view, then 10 more. The total of 88.75 is
		/// passed to the floor drawing.
		/// </summary>
		public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
		{
			Configure();
			drawer.SetOriginMatrix();
			Legend.Instance.Clear();

			// horizontal padding
			float x = 10;

			// Front view
			x = DrawElevationFront(drawer, context, x);

			// Between padding
			x += 15f;

			// Side view

			x = DrawElevationSide(drawer, context, x);

			// After system padding
			x += 10;

			// draw floor
			float y = x;
			DrawElevation_Floor(drawer, 0, y);
		}

		/// <summary>
		/// Draws the front view shifted by x and returns x moved past the cart's 20.75 width.
		/// </summary>
		private float DrawElevationFront(IGraphics2D drawer, ElevationContext context, float x)
		{
			drawer.Save();
			drawer.Translate(x, 0);

			foreach (var product in CreateProduct())
			{
				product.DrawFront(new ExtensionDrawer(drawer, this));
			}

			DrawElevationFrontDimensions(drawer);
			DrawElevationFrontTitle(drawer, context);
			drawer.Restore();
			return (x + 20.75f);
		}

		private void DrawElevationFrontTitle(IGraphics2D drawer, ElevationContext context)
		{
			// The title is centred over the 20.75 wide front view and placed at 81, above the 69
			// high cart.
			float x = 10.375f;
			float y = 81;
			string text = "FRONT VIEW";
			drawer.DrawText(x, y, text, false);
		}

		private void DrawElevationFrontDimensions(IGraphics2D drawer)
		{
			// A vertical dimension for the 69 height at the left edge, then a horizontal one for
			// the 20.75 width along the top.
			Dimension2D dimension2D = (new Dimension2D
			{
				eDimension = Dimension2D.EnumDimension.Vertical
			});
			dimension2D.PtA.Create(0, 0);
			dimension2D.PtB.Create(0, 69);
			dimension2D.SetDefaultTextPosition();

			dimension2D.PtText.X -= 8;
			dimension2D.Draw(drawer);

			Dimension2D dimension2D1 = (new Dimension2D
			{
				eDimension = Dimension2D.EnumDimension.Horizontal
			});
			dimension2D1.PtA.Create(0, 69);
			dimension2D1.PtB.Create(20.75f, 69);
			dimension2D1.SetDefaultTextPosition();

			dimension2D1.PtText.Y += 5;
			dimension2D1.Draw(drawer);
		}

		
		/// <summary>
		/// Draws the side view shifted by x and returns x moved past the cart's 33 depth.
		/// </summary>
		protected float DrawElevationSide(IGraphics2D drawer, ElevationContext context, float x)
		{
			drawer.Save();
			drawer.Translate(x, 0);

			foreach (var product in CreateProduct())
			{
				product.DrawSide(new ExtensionDrawer(drawer, this));
			}

			DrawElevationSideDimensions(drawer);
			DrawElevationSideTitle(drawer, context);
			drawer.Restore();

			return (x + 33);
		}

		private void DrawElevationSideTitle(IGraphics2D drawer, ElevationContext context)
		{
			float x = 16.5f;
			float y = 81;
			string text = "SIDE VIEW";
			drawer.DrawText(x, y, text, false);
		}

		private void DrawElevationSideDimensions(IGraphics2D drawer)
		{
			// dimension bottom
			Dimension2D dimension = (new Dimension2D
			{
				eDimension = Dimension2D.EnumDimension.Horizontal
			});
			dimension.PtA.Create(0, 69);
			dimension.PtB.Create(33, 69);
			dimension.SetDefaultTextPosition();

			dimension.PtText.Y += 9;
			dimension.Y -= 4;
			dimension.X -= (float)0.02;
			dimension.Draw(drawer);
		}

		public override void Validate()
		{
		}
	}
}
