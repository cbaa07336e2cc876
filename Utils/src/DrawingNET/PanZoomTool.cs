/*
 * Lets the mouse pan (right drag), rotate (middle drag) and zoom (wheel) by changing
 * Canvas.MainDrawing's context matrix, then asks for a repaint. Start holds the last drag point in
 * drawing units. Each move uses that point, applies the change, and reconverts the cursor under
 * the new matrix so the next move is incremental.
 */
using System.Windows.Forms;
using OpenTK;

namespace DrawingNET
{
    public class PanZoomTool : Tool
    {
        bool Panning;
        bool Rotating;

        Vector3 Start;

        public override void MouseDown(Vector3 position, MouseButtons buttons)
        {
            // The exact comparison means a press that already includes other buttons starts
            // nothing.
            if (buttons == MouseButtons.Right)
            {
                Start = Canvas.ScreenToAbsolute(position);
                Panning = true;
            }

            if (buttons == MouseButtons.Middle)
            {
                Start = Canvas.ScreenToAbsolute(position);
                Rotating = true;
            }
        }

        public override void MouseMove(Vector3 position, MouseButtons buttons)
        {
            if (Panning)
            {
                Move(position);
            }

            if (Rotating)
            {
                Rotate(position);
            }
        }

        public override void MouseUp(Vector3 position, MouseButtons buttons)
        {
            if (Panning)
            {
                Move(position);
                Panning = false;
            }

            if (Rotating)
            {
                Rotate(position);
                Rotating = false;
            }
        }

        public override void MouseWheel(Vector3 position, int delta, MouseButtons buttons)
        {
            var zoomFactor = 1.2f;

            if (delta > 0)
            {
                // The scale goes in front of the view matrix, so it scales about the drawing's
                // origin; each wheel event multiplies by 1.2 or 1/1.2, and a zero delta does
                // nothing.
                Canvas.MainDrawing.Scale(zoomFactor);
                Canvas.Redraw();
            }

            if (delta < 0)
            {
                Canvas.MainDrawing.Scale(1 / zoomFactor);
                Canvas.Redraw();
            }
        }

        void Move(Vector3 position)
        {
            Vector3 end = Canvas.ScreenToAbsolute(position);
            Vector3 start = Start;
            // The delta is in drawing units: at a zoom of 2, a 10-pixel drag translates by 5,
            // which keeps the grabbed point under the cursor.
            Vector3 v = Vector3.Subtract(end, start);
            Canvas.MainDrawing.Translate(v.X, v.Y, v.Z);
            // This is recomputed after the translation so the next move measures only new motion.
            Start = Canvas.ScreenToAbsolute(position);
            Canvas.Redraw();
        }

        void Rotate(Vector3 position)
        {
            Vector3 end = position;
            // Rotation is driven by pixel deltas, so Start is mapped back to the screen through
            // the current matrix.
            Vector3 start = Canvas.AbsoluteToScreen(Start);
            Vector3 v = Vector3.Subtract(end, start);
            if (v.X != 0 || v.Y != 0)
            {
                // The pixel deltas are passed as the three values of Drawing.Rotate(x, y, z); a
                // zero delta is skipped.
                Canvas.MainDrawing.Rotate(-v.Y, -v.X, 0);
            }

            Start = Canvas.ScreenToAbsolute(position);
            Canvas.Redraw();
        }
    }
}
