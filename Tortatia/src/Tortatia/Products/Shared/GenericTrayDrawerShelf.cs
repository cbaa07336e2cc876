/*
 * Abstract tray drawer shelf whose body height comes from the shelf's DrawerHeight minus 0.25
 * rather than a stored thickness. That height feeds the zone, the side-view rectangle and the 3D
 * shell. HasTwoHandles, true from a shelf width of 36, places handles at the quarter points
 * instead of the center in both the 2D and 3D views. Both views inset the drawer by 0.625 plus
 * BorderSize on each side. Options narrow to back-to-back hooked support and whole-number drawer
 * heights from 2 to 8.
 */
using System;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using AlsaRo.Generic;
using ProductsNET;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public abstract class GenericTrayDrawerShelf : GenericTMDrawerShelf
	{
		public bool HasTwoHandles => Shelf.Width >= 36;

		public GenericTrayDrawerShelf()
		{
			PrivateName = "QS.TRAY WITH LOCK";

			PrivateHeight = 4.0f;
			// ProductCode fills the three placeholders with drawer height, width and depth, in
			// that order.
			PrivateProductCode = "QS.TRAY.{0:8TH}.{1:8TH}.{2:8TH}";
			PrivateDescription = "QS.TRAY WITH LOCK";

			PrivateThickness = 4.0f;
			PrivateExtraZoneThickness = 0.25f;

			ImageLink = "Tortatia/Resources/Shelves/QS.TRAYs.png";

			CodeName = "QS.TRAY";
		}

		public override RectangleF GetZone(bool isSide)
		{
			// Body plus extra zone, but never less than the front stop: DrawerHeight 4 gives 3.75
			// + 0.25 = 4.0, raised to 5 if the front stop height is 5.
			float height = GetThickness() + ExtraZoneThickness;
			height = Math.Max(height, GetFrontStopHeight());
			return new RectangleF(0, PrivatePositionOffset, 1, height);
		}

		public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}
		public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
		{
			float drawerHeight = GetThickness();
			// Width loses 0.625 plus BorderSize on each side and the translation below shifts by
			// that same margin, so the drawer is centered: width 30 with BorderSize 0.5 gives
			// 27.75 wide starting at 1.125.
			SizeF drawerSize = new SizeF(width - 1.25F - BorderSize * 2, drawerHeight);
			drawer.Save();
			// Faceplate axis is between the border above the drawer
			drawer.Translate(0.625F + BorderSize, y);
			DrawSideDrawer(drawer, drawerSize);
			drawer.Restore();
		}

		public override GenericCollection<float> GetAvailableDrawerHeights()
		{
			return new GenericCollection<float>()
			{
				2, 3, 4, 5, 6, 7, 8
			};
		}

		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			GenericCollection<ShelfSupportOption> availableOptions = new GenericCollection<ShelfSupportOption>();

			availableOptions.Add(ShelfSupportOption.BackToBackHooked());

			return availableOptions;
		}

		public override float GetThickness()
		{
			return Shelf.DrawerHeight - 0.25f;
		}

		public override bool HasDividerOption()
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

		public override bool HasDrawerHeight()
		{
			return true;
		}

		public override void Render(IDrawer3D drawer)
		{
			// The shell spans 0.01 to drawerHeight - 0.01 vertically and covers the section height
			// minus the same side margin used by DrawSide.
			float drawerHeight = GetThickness();

			// Set Drawer Material
			drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());

			// Render Drawer Outer Shell
			RenderBox(drawer, 0,
				0.625f + BorderSize, 0.01f, Shelf.Depth,
				Shelf.GetSection().Height - 1.25F - BorderSize * 2, drawerHeight - 0.02f);


			// Each handle is drawn twice, at x = Shelf.Depth and at x = 0, as a 0.1-thick cube
			// centered on half the body height.
			if (HasTwoHandles)
			{
				drawer.SetMaterial(MoDrawMaterials.MetalBlack);
				drawer.DrawCube(Shelf.Depth,
					0.625f + BorderSize + (Shelf.GetSection().Height - 1.25F - BorderSize * 2) * 3f / 4f - HandleSize.Width / 2,
					drawerHeight / 2 - HandleSize.Height / 2,
					0.1f,
					HandleSize.Width,
					HandleSize.Height);

				drawer.SetMaterial(MoDrawMaterials.MetalBlack);
				drawer.DrawCube(0,
					0.625f + BorderSize + (Shelf.GetSection().Height - 1.25F - BorderSize * 2) * 3f / 4f - HandleSize.Width / 2,
					drawerHeight / 2 - HandleSize.Height / 2,
					0.1f,
					HandleSize.Width,
					HandleSize.Height,
					Color.Red);

				drawer.SetMaterial(MoDrawMaterials.MetalBlack);
				drawer.DrawCube(Shelf.Depth,
					0.625f + BorderSize + (Shelf.GetSection().Height - 1.25F - BorderSize * 2) * 1f / 4f - HandleSize.Width / 2,
					drawerHeight / 2 - HandleSize.Height / 2,
					0.1f,
					HandleSize.Width,
					HandleSize.Height);

				drawer.SetMaterial(MoDrawMaterials.MetalBlack);
				drawer.DrawCube(0,
					0.625f + BorderSize + (Shelf.GetSection().Height - 1.25F - BorderSize * 2) * 1f / 4f - HandleSize.Width / 2,
					drawerHeight / 2 - HandleSize.Height / 2,
					0.1f,
					HandleSize.Width,
					HandleSize.Height,
					Color.Red);
			}
			else
			{
				// Half the section height equals the center of the inset span, because the margins
				// on both sides are equal.
				drawer.SetMaterial(MoDrawMaterials.MetalBlack);
				drawer.DrawCube(Shelf.Depth,
					Shelf.GetSection().Height / 2 - HandleSize.Width / 2,
					drawerHeight / 2 - HandleSize.Height / 2,
					0.1f,
					HandleSize.Width,
					HandleSize.Height);

				drawer.SetMaterial(MoDrawMaterials.MetalBlack);
				drawer.DrawCube(0,
					Shelf.GetSection().Height / 2 - HandleSize.Width / 2,
					drawerHeight / 2 - HandleSize.Height / 2,
					0.1f,
					HandleSize.Width,
					HandleSize.Height,
					Color.Red);
			}

			RenderDividers(drawer);
		}

		protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
		{
			drawer.DrawRectangle(x, y + 0.25f, depth, Thickness, Color.Black, Color.Transparent);
		}

		protected override string ProductCode()
		{
			return BOM.Format(PrivateProductCode, Shelf.DrawerHeight, Shelf.Width, Shelf.Depth);
		}

		/// <summary>
		/// Draws at the origin because DrawSide has already translated to the drawer's corner;
		/// handle placement matches Render.
		/// </summary>
		private void DrawSideDrawer(IGraphics2D drawer, SizeF drawerSize)
		{
			// Outer shell
			drawer.DrawRectangle(
				0,
				0,
				drawerSize.Width,
				drawerSize.Height);

			// Handle

			if (HasTwoHandles)
			{
				DrawSideHandle(drawer, drawerSize.Width *  1f / 4f, drawerSize.Height / 2);
				DrawSideHandle(drawer, drawerSize.Width *  3f / 4f, drawerSize.Height / 2);
			}
			else
			{
				DrawSideHandle(drawer, drawerSize.Width / 2, drawerSize.Height / 2);
			}
		}
		/// <summary>
		/// Save and Restore keep both translations local; the second moves from the center point to
		/// the handle's corner, so the rectangle is centered on (x, y).
		/// </summary>
		private void DrawSideHandle(IGraphics2D drawer, float x, float y)
		{
			drawer.Save();
			drawer.Translate(x, y);
			drawer.Translate(-HandleSize.Width / 2f, -HandleSize.Height / 2f);

			drawer.DrawRectangle(
				0,
				0,
				HandleSize.Width,
				HandleSize.Height);

			drawer.Restore();
		}

		/// <summary>
		/// Builds an open-topped box from five 0.1-thick slabs: a floor at z, two walls at the x
		/// ends and two at the y ends, each placed so its outer face lies on the box edge.
		/// </summary>
		private static void RenderBox(IDrawer3D drawer, float x, float y, float z, float width, float depth, float height)
		{
			drawer.DrawCube(x, y, z, width, depth, 0.1f);
			drawer.DrawCube(x, y, z, 0.1f, depth, height);
			drawer.DrawCube(x + width - 0.1f, y, z, 0.1f, depth, height);
			drawer.DrawCube(x, y, z, width, 0.1f, height);
			drawer.DrawCube(x, y + depth - 0.1f, z, width, 0.1f, height);
		}
	}
}
