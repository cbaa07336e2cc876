/*
 * Draws a four-point profile in front view, in side view and as a 3D extrusion along the width,
 * and only the width is kept as size.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;
using System.Drawing;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class FrontBRA : Part {

		public override void DrawFront(IGraphics2D G, float X, float Y) {
			// The profile is drawn offset by X and Y.
			G.Save();
			G.Translate(X, Y);
			// The path stays open, so this draws three line segments.
			G.DrawLines(GetPath2D().GetPoints());
			G.Restore();
		}

		public override void DrawSide(IGraphics2D G, float X, float Y) {
			G.DrawRectangle(X, Y, Width, 2, Color.Black, Color.White);
			// The 0.91 band matches the -0.91 drop at the start of GetPath2D.
			G.DrawRectangle(X, (Y - 0.91f), Width, 0.91f, Color.Black, Color.White);
		}

		public override void Render(IDrawer3D G3D) {
			G3D.Save();
			// Renders inside Save and Restore, so the origin shift and rotation do not affect
			// parts drawn later.
			G3D.SetOrigin(0, Width, 0, 90, 0, 0);

			Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D);

			G3D.Restore();
		}

		public override void SetSize(float Width, float Depth, float Height) {
			// Discards depth and height, so only Width affects rendering.
			base.SetSize(Width, 0, 0);
		}

		private SketchPath GetPath2D() {
			SketchPath P = new SketchPath();

			P.Add(-0.5f, -0.91f);

			P.Add(-0.25f, -0.91f);

			P.Add(0, 0);

			P.Add(0, 2);

			return P;
		}

	}
}
