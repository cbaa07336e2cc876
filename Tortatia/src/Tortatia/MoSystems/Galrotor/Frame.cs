/*
 * Draws a rectangular frame from cubes: two uprights, top and bottom rails, an optional middle
 * rail and an optional closing panel. Create sets the size and both flags in one call, and
 * IsFrameTA decides the rail flag from the height and seismic zone.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Galrotor {
	class Frame : Part {
        #region Constants

        public const float FRAME_WIDTH = 1;

		public const float FRAME_DEPTH = 2;

        #endregion

        #region Variables

        public bool Closed = false;

		public bool FrameTA = false;

        #endregion

        #region Constructors

        public static Frame Create(float Width, float Depth, float Height, bool FrameTA, bool Closed) {
			Frame A = new Frame();

			A.SetSize(Width, Depth, Height);

			A.FrameTA = FrameTA;

			A.Closed = Closed;

			return A;
		}

		public static bool IsFrameTA(Section section) {
			// Reads the section's shelving height and its system's seismic zone, then uses the
			// numeric overload.
			return IsFrameTA(section.ShelvingHeight.Value, section.GetSystem().SeismicZone.Value);
		}
		public static bool IsFrameTA(float Height, int SeismicZone) {
			// Both limits must hold: height 67 with zone 3 gives true, while 66.9 or zone 2 gives
			// false.
			return (Height >= 67) && (SeismicZone >= 3);
		}

		#endregion

		#region Overrides

		public override void Render(IDrawer3D G3D) {
			G3D.DrawCube(0, 0, 0, FRAME_DEPTH, FRAME_WIDTH, Height);
			// Matches the first upright except for the second coordinate, Width - FRAME_WIDTH.
			G3D.DrawCube(0, (Width - FRAME_WIDTH), 0, FRAME_DEPTH, FRAME_WIDTH, Height);
			G3D.DrawCube(0, FRAME_WIDTH, (Height - FRAME_DEPTH), FRAME_DEPTH, (Width - FRAME_DEPTH), FRAME_DEPTH);
			G3D.DrawCube(0, FRAME_WIDTH, 1.5f, FRAME_DEPTH, (Width - FRAME_DEPTH), 1.25f);

			if (FrameTA) {
				G3D.DrawCube(0, FRAME_WIDTH, 26, FRAME_DEPTH, (Width - FRAME_DEPTH), 1.25f);
			}

			if (Closed) {
				// The panel is FRAME_DEPTH / 20 = 0.1 thick and spans from 2.75 to Height - 2; a
				// height of 84 gives 79.25.
				G3D.DrawCube(0.95f, FRAME_WIDTH, (2 + 0.75f), FRAME_DEPTH / 20, (Width - FRAME_DEPTH), (Height - (2 + 0.75f) - FRAME_DEPTH));
			}
		}

		#endregion

	}
}
