/*
 * Pans the canvas while the mouse is dragged and raises FinishedEvent when the button is released.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Foundation.Canvas
{
    public class PanSubTool2D : Tool2D
    {
        public delegate void FinishedEventEventHandler();
        protected PointF InitialMovePoint;
        public event FinishedEventEventHandler FinishedEvent;
        public override void MouseDown(float X, float Y, MouseButtons Buttons)
        {
            InitialMovePoint = new PointF(X, Y);
        }
        /// <summary>
        /// The offset is measured from the press point, which stays fixed during the drag, and a
        /// move pans whatever buttons are held.
        /// </summary>
        public override void MouseMove(float X, float Y, MouseButtons Buttons)
        {
            Viewer.Canvas.Pan(InitialMovePoint.X - X, InitialMovePoint.Y - Y);
            Viewer.Canvas.Redraw(true);
        }
        public override void MouseUp(float X, float Y, MouseButtons Buttons)
        {
            FinishedEvent?.Invoke();
        }
    }

}
