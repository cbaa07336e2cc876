/*
 * Keeps only a width and draws nothing in 3D.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class InclinedPlan : Part {

		#region Overrides

		public override void Render(IDrawer3D G3D) {
			
		}

		public override void SetSize(float Width, float Depth, float Height) {
			// Depth and height are always zeroed.
			base.SetSize(Width, 0, 0);
		}

		#endregion

	}
}
