/*
 * Represents a fixed-size BREP-1 unit with no user settings: ShowProperties returns OK at once,
 * and Calculate quotes one BREP-1 product. Its plan, elevation and 3D views are drawn from the
 * four size constants as a frame around five shelves at fixed heights. The shelf types and heights
 * are repeated in Render and in DrawElevationSide, so a change to the shelving has to be made in
 * both places.
 */
using System.Drawing;

using Foundation.Canvas;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Foundation.Drawing3D;
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.BREP1;

namespace Tortatia.MoSystems.BREP1
{
	public class BREP1System : CoreSystem
	{
		/// <summary>
		/// The outer width is WIDTH plus two frame widths, 36 + 2 × 0.75 = 37.5, the literal used
		/// for Zone.Width and the plan outline.
		/// </summary>
		private const float WIDTH = 36.0F;
		private const float FRAME_WIDTH = 0.75F;
		private const float DEPTH = 17.5F;
		private const float HEIGHT = 72.0F;

		public BREP1System()
		{
			ElevationUtility = new BREP1ElevationUtility();
		}

		/// <summary>
		/// Clearing first keeps repeated builds from adding the two dimensions twice; DrawPlan
		/// positions these same objects.
		/// </summary>
		public override void BuildSubObjects()
		{
			SubObjects.Clear();

			SubObjects.Add(GetAnnotationManager().Annotations().DimFullWidth);
			SubObjects.Add(GetAnnotationManager().Annotations().DimFullLength);
		}

		/// <summary>
		/// The FOLLOW default color applies only to the product added between the push and the pop.
		/// </summary>
		public override void Calculate(BOM quote)
		{
			quote.PushDefaultColor("FOLLOW");
			quote.AddProduct(1, "BREP-1", "", "", MoMoney.Material.MaterialEnum.Normal);
			quote.PopDefaultColor();
		}

		public override string Description()
		{
			return "BREP-1";
		}

		/// <summary>
		/// The legend is emptied first so that it lists only this drawing's items; it is drawn last
		/// at x 100, right of the front view at x 10 and the side view at x 50.
		/// </summary>
		public override void DrawElevation(IGraphics2D G, ElevationContext context)
		{
			Legend.Instance.Clear();

			DrawElevationFloor(G);
			DrawElevationFront(G, 10, 0);
			DrawElevationSide(G, 50, 0);

			Legend.Instance.Draw(G, 100, HEIGHT);
		}

		public override RectangleF GetElevationSize(ElevationContext context)
		{
			return new RectangleF(0, 0, 160, 80);
		}

		public override void Initialize()
		{
			Zone.Width = 37.5F;
			Zone.Height = DEPTH;
		}

		/// <summary>
		/// Save and Restore confine the -90 degree z rotation and the -17.25 shift to the shelves,
		/// so the frame cubes drawn after Restore use the unrotated axes.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.Translate(0, 0, 0);
			drawer.Rotate(-90, 0, 0, 1);
			drawer.Translate(-17.25, 0, 0);

			RenderShelf(drawer, "L36PHBA", 0);
			RenderShelf(drawer, "LS36PHA", 17);
			RenderShelf(drawer, "LS36PHA", 31);
			RenderShelf(drawer, "LS36PHA", 45);
			RenderShelf(drawer, "LS36PHA", 59);
			drawer.Restore();

			drawer.DrawCube(0, DEPTH - FRAME_WIDTH, 0, WIDTH, FRAME_WIDTH, HEIGHT);
			drawer.DrawCube(-FRAME_WIDTH, 0, 0, FRAME_WIDTH, DEPTH, HEIGHT);
			drawer.DrawCube(WIDTH, 0, 0, FRAME_WIDTH, DEPTH, HEIGHT);

			drawer.DrawCube(0, 0, HEIGHT - FRAME_WIDTH, WIDTH, DEPTH, FRAME_WIDTH);
		}

		public override System.Windows.Forms.DialogResult ShowProperties()
		{
			return global::System.Windows.Forms.DialogResult.OK;
		}

		public override string ToString()
		{
			return "BREP-1";
		}

		/// <summary>
		/// Draws the outline from 0 to 37.5, an inner rectangle offset by one frame width with both
		/// of its diagonals, and a translucent blue overlay when the system is selected.
		/// </summary>
		protected override void DrawPlan(IGraphics2D drawer)
		{
			DrawName(drawer, 5.0F, Zone.Height - 5.0F);

			drawer.DrawRectangle(0, 0, 37.5F, DEPTH);
			drawer.DrawRectangle(FRAME_WIDTH, 0, WIDTH, DEPTH);
			drawer.DrawLine(FRAME_WIDTH, 0, WIDTH + FRAME_WIDTH, DEPTH);
			drawer.DrawLine(FRAME_WIDTH, DEPTH, WIDTH + FRAME_WIDTH, 0);

			if (System.IsSelected)
			{
				drawer.DrawRectangle(FRAME_WIDTH, 0, WIDTH, DEPTH, global::System.Drawing.Color.Black, global::System.Drawing.Color.FromArgb(100, 0, 0, 200));
			}

			// The dimension points are reset on every draw, so they follow the constants; the
			// width text is moved +10 in Y and the length text -20 in X.
			GetAnnotationManager().Annotations().DimFullWidth.eDimension = Dimension2D.EnumDimension.Horizontal;
			GetAnnotationManager().Annotations().DimFullWidth.PtA.Create(0,DEPTH);
			GetAnnotationManager().Annotations().DimFullWidth.PtB.Create(WIDTH + 2 * FRAME_WIDTH, DEPTH);
			GetAnnotationManager().Annotations().DimFullWidth.SetDefaultTextPosition();
			GetAnnotationManager().Annotations().DimFullWidth.PtText.Y += 10;
			GetAnnotationManager().Annotations().DimFullWidth.Draw(drawer);

			GetAnnotationManager().Annotations().DimFullLength.eDimension = Dimension2D.EnumDimension.Vertical;
			GetAnnotationManager().Annotations().DimFullLength.PtA.Create(0, 0);
			GetAnnotationManager().Annotations().DimFullLength.PtB.Create(0, DEPTH);
			GetAnnotationManager().Annotations().DimFullLength.SetDefaultTextPosition();
			GetAnnotationManager().Annotations().DimFullLength.PtText.X -= 20;
			GetAnnotationManager().Annotations().DimFullLength.Draw(drawer);
		}

		private void DrawElevationFloor(IGraphics2D G)
		{
			G.DrawRectangle(0, -0.2F, 140, 0.2F, Color.Black, Color.Black);
		}

		private void DrawElevationFront(IGraphics2D G, float x, float y)
		{
			G.DrawRectangle(x, y, DEPTH, HEIGHT);
			DrawingHelper.DrawHorzDimension(G, x, y + HEIGHT, DEPTH, 5.0F);
		}

		private void DrawElevationSide(IGraphics2D G, float x, float y)
		{
			DrawElevationSideShelf(G, "L36PHBA", x, y, 0);
			DrawElevationSideShelf(G, "LS36PHA", x, y, 17);
			DrawElevationSideShelf(G, "LS36PHA", x, y, 31);
			DrawElevationSideShelf(G, "LS36PHA", x, y, 45);
			DrawElevationSideShelf(G, "LS36PHA", x, y, 59);

			G.DrawRectangle(x - FRAME_WIDTH, y, FRAME_WIDTH, HEIGHT);
			G.DrawRectangle(x + WIDTH, y, FRAME_WIDTH, HEIGHT);
			G.DrawRectangle(x, y + HEIGHT - FRAME_WIDTH, WIDTH, FRAME_WIDTH);

			DrawingHelper.DrawVertDimension(G, x, 0, HEIGHT, -10);
			DrawingHelper.DrawHorzDimension(G, x - FRAME_WIDTH, y + HEIGHT, WIDTH + 2 * FRAME_WIDTH, 5.0F);
		}

		/// <summary>
		/// Each call builds a throwaway 37-wide DiscreteSection only to give the shelf a section
		/// context for its side drawing and comment.
		/// </summary>
		private void DrawElevationSideShelf(IGraphics2D G, string typeShelf, float x, float y, float position)
		{
			DiscreteSection section = new DiscreteSection(37f, DEPTH, HEIGHT, new GalrotorShelving());
			Shelf shelf = Shelf.NewShelf(typeShelf);
			SectionElevationContext context = new SectionElevationContext(section);

			shelf.Position = position;
			shelf.DrawSide(G, x - .5f, y + shelf.Position, context, false);
			shelf.DrawSideComment(G, x - .5f, y + shelf.Position, context.Section);
		}

		/// <summary>
		/// Shelves are 0.5 shallower than the frame depth, which makes them 17 deep, and they are
		/// as wide as WIDTH.
		/// </summary>
		private void RenderShelf(IDrawer3D G3D, string typeShelf, float position)
		{
			Shelf shelf = Shelf.NewShelf(typeShelf);
			shelf.Depth = DEPTH - 0.5F;
			shelf.Width = WIDTH;
			shelf.Position = position;
			shelf.Render(G3D, null);
		}
	}
}
