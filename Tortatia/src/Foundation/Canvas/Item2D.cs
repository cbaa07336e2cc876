/*
 * Item2D is a canvas object positioned by an offset point, PtOffset, kept apart from its X and Y.
 * HitTest converts the mouse point through GetPoint and checks it against Zone. Move recomputes
 * the offset from the mouse delta and snaps it.
 */
using Foundation;
using Foundation.Canvas;
using static Foundation.UnitSystem;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Serializer;

namespace Foundation.Canvas
{
	public class Item2D : Object2D
	{
		public static float TextRatio = 1f;
		public PointF PtOffset = new PointF();
		public RectangleF Zone;

		public override PointF GetMovePoint()
		{
			return new PointF(this.PtOffset.X, this.PtOffset.Y);
		}

		public override void SetMovePoint(PointF point)
		{
			this.PtOffset.X = point.X;
			this.PtOffset.Y = point.Y;
		}

		public override bool HitTest(float X, float Y, MouseButtons Buttons)
		{
			return this.Zone.Contains(this.GetPoint(X, Y));
		}

		/// <summary>
		/// The X terms cancel, so the new offset is LastOrigin plus the mouse delta, then snapped.
		/// For example, LastOrigin.X 5, last mouse X 10 and mouse X 13 give PtOffset.X = SnapX(8).
		/// </summary>
		public override void Move(PointF LastOrigin, PointF LastMousePoint, PointF MousePoint)
		{
			LastMousePoint = this.GetPoint(LastMousePoint.X, LastMousePoint.Y);
			MousePoint = this.GetPoint(MousePoint.X, MousePoint.Y);
			this.PtOffset.X = this.SnapX(MousePoint.X - (LastMousePoint.X - this.X) - (this.X - LastOrigin.X));
			this.PtOffset.Y = this.SnapY(MousePoint.Y - (LastMousePoint.Y - this.Y) - (this.Y - LastOrigin.Y));
		}
	}
}
