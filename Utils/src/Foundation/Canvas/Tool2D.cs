/*
 * Base for interactive canvas tools. Viewer forwards keyboard and mouse events to the virtual
 * handlers, which do nothing here, and reads the cursor through GetCursor.
 */
using System.Windows.Forms;

namespace Foundation.Canvas
{
    public class Tool2D
    {
        /// <summary>
        /// Static, so one value is shared by every tool.
        /// </summary>
        public static float Precision = 1.0f;
        /// <summary>
        /// Null until SetViewer runs, which Viewer.SetTool does.
        /// </summary>
        protected Viewer Viewer;
        protected Cursor Cursor = Cursors.Arrow;

        public Cursor GetCursor()
        {
            return Cursor;
        }

        public virtual void KeyDown(KeyEventArgs e) { }
        public virtual void MouseDblClick(float X, float Y) { }
        public virtual void MouseDown(float X, float Y, MouseButtons Buttons) { }
        public virtual void MouseMove(float X, float Y, MouseButtons Buttons) { }
        public virtual void MouseUp(float X, float Y, MouseButtons Buttons) { }
        public void OnBegin() { }
        public void OnEnd() { }

        public virtual void SetViewer(Viewer Viewer)
        {
            this.Viewer = Viewer;
        }
    }
}
