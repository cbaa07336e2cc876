/*
 * Pans the canvas by dragging, with a hand cursor. IsMoving is set on press and cleared on
 * release, so mouse moves without a press do not pan.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Foundation.Canvas
{
    public class PanTool2D : Tool2D
    {
        private bool IsMoving;
        private PointF PtOffset;

        public PanTool2D()
        {
            Cursor = Cursors.Hand;
        }

        public override void MouseDown(float X, float Y, MouseButtons Buttons)
        {
            PtOffset = new PointF(X, Y);
            IsMoving = true;
        }

        public override void MouseMove(float X, float Y, MouseButtons Buttons)
        {
            if (IsMoving)
            {
                // The offset is taken from the press point, which stays fixed until the next
                // press.
                Viewer.Canvas.Pan(PtOffset.X - X, PtOffset.Y - Y);
                Viewer.Canvas.Redraw(true);
            }
        }

        public override void MouseUp(float X, float Y, MouseButtons Buttons)
        {
            IsMoving = false;
        }
    }
}
