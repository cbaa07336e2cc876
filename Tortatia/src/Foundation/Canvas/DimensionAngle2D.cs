/*
 * Draws an angle annotation at PtPoint: an arc from StartAngle to EndAngle, a line out to a label
 * 20 units along a rotated direction, and the sweep value as text. The label point is rebuilt on
 * every paint from the angles and PtOffset, and the rectangle of the text becomes Zone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;
using Utils.Serializer;

namespace Foundation.Canvas {
    public class DimensionAngle2D : Item2D {
        [ExcludeField]
        public ChangedEventHandler Changed;
        public float EndAngle;

        public LinkedPoint PtPoint = new LinkedPoint();
        public LinkedPoint PtText = new LinkedPoint();
        public float StartAngle;

        public override void DoubleClick(float X, float Y) {
            if (Changed != null) {
                Changed(this, new EventArgs());
            }
        }
        public override void Paint(IGraphics2D G) {
            if (!IsVisible) {
                return;
            }

            var ptText = new LinkedPoint();
            var matrix = new Matrix3x3();

            // Rotates (20, 0) by StartAngle plus half the absolute difference; e.g. 30 and 90 give
            // a direction of 60.
            matrix.Rotate(StartAngle + Math.Abs(EndAngle - StartAngle) / 2f);
            var pt = matrix.Transform(new PointF(20, 0));
            ptText.Create(PtPoint.X + pt.X + PtOffset.X, PtPoint.Y + pt.Y + PtOffset.Y);

            G.DrawArc(PtPoint.X, PtPoint.Y, 10, 10, StartAngle, EndAngle);
            G.DrawLine(PtPoint.X, PtPoint.Y, ptText.X, ptText.Y);

            float angle;
            // The sweep wraps through 360 when EndAngle is not greater; e.g. 300 to 30 gives 360 +
            // 30 - 300 = 90.
            if (EndAngle > StartAngle) {
                angle = EndAngle - StartAngle;
            }
            else {
                angle = 360 + EndAngle - StartAngle;
            }
            angle = MathService.FixAngle(angle);
            Zone = G.DrawText(ptText.X, ptText.Y, angle.ToString(), true, TextAlign.MiddleCenter, TextAlign.MiddleCenter, IsSelected);
        }

        public delegate void ChangedEventHandler(object sender, EventArgs e);
    }
}
