/*
 * Draws a SafeRAK Gen2 column in 2D and renders its front and back in 3D, using drawing and STEP
 * models from embedded resources held in lazily loaded static properties shared by every instance.
 * The 2D front paints a white mask and then lays the offset DWG over it. Each method wraps its
 * transforms in Save/Restore, so the caller's drawer state comes back unchanged.
 */
using System.IO;
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Platform = Foundation.Platform;

namespace Tortatia.Products.SafeRAK2
{
	/// <summary>
	/// Represents a column for SafeRAK Gen2.
	/// </summary>
	public class Column : Product
	{
		public static AsyncLazy<IDrawable2D> FrontDWG { get; } = new AsyncLazy<IDrawable2D>(() =>
			Platform.Factory.LoadDWG(new MemoryStream(Tortatia.MoDraw.MoDrawResources.SafeRAKGen2Column1)));

		public static AsyncLazy<IDrawable3D> Front3D { get; } = new AsyncLazy<IDrawable3D>(() =>
			Platform.Factory.LoadSTEP(new MemoryStream(Tortatia.MoDraw.MoDrawResources.SR32_COLONNE_AV_M)));

		public static AsyncLazy<IDrawable3D> Back3D { get; } = new AsyncLazy<IDrawable3D>(() =>
			Platform.Factory.LoadSTEP(new MemoryStream(Tortatia.MoDraw.MoDrawResources.SR32_COLONNE_AR_M)));

		public override void DrawFront(IDrawer drawer)
		{
			// The mask is painted first so that anything drawn beneath the column is hidden and
			// the DWG lines sit on white.
			DrawFrontMask(drawer);

			drawer.Save();
			drawer.Translate(-18.825, -7);
			// If the lazy value is null, the mask is all that gets drawn.
			FrontDWG?.Value?.Draw(drawer);
			drawer.Restore();
		}

		private static void DrawFrontMask(IDrawer drawer)
		{
			drawer.Save();

			drawer.SetBackColor(Color.White);
			// The outline is a 20-wide, 47.94-tall rectangle with a 16-wide tab that reaches 1.28
			// below the base line.
			drawer.FillPath(
				new Vector2(-10, 0),
				new Vector2(-8, 0),
				new Vector2(-8, -1.28),
				new Vector2(8, -1.28),
				new Vector2(8, 0),
				new Vector2(10, 0),
				new Vector2(10, 47.94),
				new Vector2(-10, 47.94),
				new Vector2(-10, 0)
			);

			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetOrigin(18, -1.5, 0, 90, 0, -90);

			Front3D?.Value?.Render(drawer);

			drawer.Restore();
		}

		public void RenderBack(IDrawer3D drawer)
		{
			drawer.Save();
			// This is the same origin as Render, so the front and back models line up.
			drawer.SetOrigin(18, -1.5, 0, 90, 0, -90);
			Back3D?.Value?.Render(drawer);
			drawer.Restore();
		}
	}
}
