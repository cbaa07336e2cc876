/*
 * Draws a sliding tray drawer shelf in 2D elevation and renders it in 3D. The 2D side and front
 * views each draw a tray outline 4 taller than the thickness over a rectangle as tall as the
 * thickness. Render sets the system material once and builds an open box and a handle profile that
 * share the same y span and Thickness-based heights. It then adds end brackets for an IsGalrotor
 * non-base shelf, and draws the dividers last.
 */
using F = Foundation.Drawing3D.Drawer3DExtensions;
using D = Foundation.Canvas.Graphics2DExtensions;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Core
{
	public abstract class GenericSlidingBDTrayDrawerShelf : GenericTMDrawerShelf
	{
		/// <summary>
		/// When true, Render adds an end bracket at each end of the shelf width, except on the base
		/// shelf.
		/// </summary>
		public bool IsGalrotor { get; set; }

		public GenericSlidingBDTrayDrawerShelf()
		{
			PrivateName = "Sliding BD Tray";
			PrivateHeight = 7f;
			PrivateDescription = "Sliding BD Tray";
			PrivateThickness = 3f;
			PrivateExtraZoneThickness = 0.25f;
			ImageLink = "Tortatia/Resources/Shelves/SlidingBDTray.png";
		}

		public override void DrawFrontLeft(IGraphics2D drawer, float x, float y, float depth)
		{
			DrawFrontStandard(drawer, x, y, depth);
		}

		public override void DrawFrontRight(IGraphics2D drawer, float x, float y, float depth)
		{
			DrawFrontStandard(drawer, x, y, depth);
		}

		public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
		{
			drawer.DrawRectangle(x, y - 0.25f, width, PrivateThickness + 4f);
			drawer.DrawRectangle(x, y - 0.25f, width, PrivateThickness);
		}

		public override IEnumerable<float> GetAvailableDepths()
		{
			return new float[]
			{
				10f,
				11f,
				12f,
				15f
			};
		}

		public override GenericCollection<float> GetAvailableWidths()
		{
			GenericCollection<float> widths = new GenericCollection<float>();
			widths.Add(24f);
			widths.Add(30f);
			widths.Add(36f);
			widths.Add(42f);
			return widths;
		}

		public override float GetThickness()
		{
			// Derived from the drawer height rather than PrivateThickness; a drawer height of 6
			// gives 5.75.
			return Shelf.DrawerHeight - 0.25f;
		}

		public override void Render(IDrawer3D drawer)
		{
			F.SetMaterial(drawer, Shelf.GetSection().GetSystem().GetSystemMaterial());
			// The box spans y from 0.625 to the section height minus 0.625, e.g. 0.625 to 35.375
			// for a 36 section. Its height is Thickness - 0.02 starting 0.01 up, so its top lands
			// at Thickness - 0.01, level with the handle's top plate.
			RenderBox(drawer, 0f, 0.625f, 0.01f, Shelf.Depth, Shelf.GetSection().Height - 1.25f, Thickness - 0.02f);
			RenderHandle(drawer);
			// End brackets are added only on Galrotor shelving and never on the base shelf.
			if (IsGalrotor && !IsBaseShelf())
			{
				drawer.Save();
				drawer.Restore();
				Galrotor.EndBracket endBracket = new Galrotor.EndBracket();
				endBracket.SetSize(0f, Shelf.Depth, 0f);
				drawer.Save();
				drawer.Translate(0.0, 0.6875, 0.0);
				endBracket.Render(drawer);
				// Translations accumulate inside the Save, so the second bracket sits at 0.6875 +
				// Width - 1, e.g. 35.6875 for a 36 wide shelf.
				drawer.Translate(0.0, Shelf.Width + -1f, 0.0);
				endBracket.Render(drawer);
				drawer.Restore();
			}
			RenderDividers(drawer);
		}

		protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y - 0.25f, 0.1f, PrivateThickness + 4f);
			drawer.DrawRectangle(x, y - 0.25f, depth, PrivateThickness);
		}

		private void RenderBox(IDrawer3D drawer, float x, float y, float z, float width, float depth, float height)
		{
			float sideHeight = height + 4f;
			F.DrawCube(drawer, x, y, z, width, depth, 0.1f);
			F.DrawCube(drawer, x, y, z, 0.1f, depth, sideHeight);
			F.DrawCube(drawer, x + width - 0.1f, y, z, 0.1f, depth, height - HandleSize.Height);
			F.DrawCube(drawer, x, y, z, width, 0.1f, height);
			F.DrawCube(drawer, x, y + depth - 0.1f, z, width, 0.1f, height);
		}

		private void RenderHandle(IDrawer3D drawer)
		{
			// Four 0.1-thick pieces form the handle on the far x edge: an inner strip at Depth -
			// 0.6, a half-height lip at Depth - 0.1, and 0.6-wide top and bottom plates joining
			// them. The bottom plate's top meets the box wall that RenderBox shortened by the
			// handle height, at Thickness - HandleSize.Height - 0.01.
			F.DrawCube(drawer, Shelf.Depth + -0.6f, 0.625, Thickness - HandleSize.Height - 0.1f - 0.01f, 0.1f, Shelf.GetSection().Height - 1.25f, HandleSize.Height);
			F.DrawCube(drawer, Shelf.Depth - 0.1f, 0.625, Thickness - HandleSize.Height + HandleSize.Height / 2f - 0.1f - 0.01f, 0.1f, Shelf.GetSection().Height - 1.25f, HandleSize.Height / 2f);
			F.DrawCube(drawer, Shelf.Depth + -0.6f, 0.625, Thickness - 0.1f - 0.01f, 0.6f, Shelf.GetSection().Height - 1.25f, 0.1f);
			F.DrawCube(drawer, Shelf.Depth + -0.6f, 0.625, Thickness - HandleSize.Height - 0.1f - 0.01f, 0.6f, Shelf.GetSection().Height - 1.25f, 0.1f);
		}
	}
}
