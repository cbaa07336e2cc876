/*
 * Renders a hinged periodical display as a profile extruded across the width with two thin side
 * plates, and its depth is always forced to 0.75.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class HingedPeriodicalDisplay : Part {

		public override void Render(IDrawer3D G3D) {
			Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);

			// The side plates are 0.15 thick and placed at 0.15 and at Width, one at each end of
			// the main extrusion.
			Extrusion.Create(GetSidePath2D(), 0.15f).Render(G3D, 0, 0.15f, 0, 90, 0, 0);

			Extrusion.Create(GetSidePath2D(), 0.15f).Render(G3D, 0, Width, 0, 90, 0, 0);
		}

		public override void SetSize(float Width, float Depth, float Height) {
			// Any depth passed in is replaced by 0.75.
			base.SetSize(Width, 0.75f, Height);
		}

		private SketchPath GetPath2D() {
			SketchPath P = new SketchPath();

			// Open polyline: a 1.5-wide foot raised 1 unit, a rise to Height, then a 0.44 lip back
			// past zero.
			P.Add(1.5f, 1);

			P.Add(1.5f, 0);

			P.Add(0, 0);

			P.Add(0, Height);

			P.Add(-0.44f, Height);

			return P;
		}

		private SketchPath GetSidePath2D() {
			SketchPath P = new SketchPath();

			P.Add(0, 0);

			P.Add(0.88f, 0);

			// A closed 0.88 by Height rectangle, used for both side plates.
			P.Add(0.88f, Height);

			P.Add(0, Height);

			return P;
		}

	}
}
