/*
 * Renders a low end bracket as a profile extruded by BRACKET_WIDTH and turned 90 degrees about X.
 * SetSize fixes its height at 4 and lengthens the depth.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using System.Drawing;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor {
	public class LowEndBracket : Part {

		#region Constants

		public const float BRACKET_WIDTH = 0.375f;

		public const float BRACKET_HEIGHT = 4;

		private const float RADIUS = 0.75f;

		#endregion

		#region Overrides

		public override void Render(IDrawer3D G3D) {
			G3D.Save();
			G3D.Rotate(90, 1, 0, 0);
			GetMesh().Render(G3D);
			G3D.Restore();
		}
		public override void SetSize(float Width, float Depth, float Height) {
			// Width and height are ignored; a depth of 10 is stored as 10.1875 and the height as
			// 4.
			base.SetSize(0, (Depth + 0.1875f), 4.0f);
		}

		#endregion

		private Mesh GetMesh() {
			// The extrusion is BRACKET_WIDTH, 0.375, thick.
			return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true);
		}

		private SketchPath GetPath2D() {
			SketchPath P = new SketchPath();

			Matrix3x3 M = Matrix3x3.NewXYA(0, 0, 2);

			P.Add(0, 0);

			// The far corner's Y comes from transforming (Depth, 0) with M, and the next two
			// points reuse that Y.
			P.Add(Depth, M.Transform(new PointF(Depth, 0)).Y);

			// The vertical edge stops RADIUS below the top, so a height of 4 leaves 3.25 above
			// that Y for the edge, then a 0.75 arc rounds the corner.
			P.Add(Depth, M.Transform(new PointF(Depth, 0)).Y + Height - RADIUS);
			
			P.AddArc(Depth - RADIUS, M.Transform(new PointF(Depth, 0)).Y + Height - RADIUS, RADIUS, 0, 90, 15);
			
			// Closes the top edge back to the origin side at full Height.
			P.Add(0, Height);

			return P;
		}

	}
}
