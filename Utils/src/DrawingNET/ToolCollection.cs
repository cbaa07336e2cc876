using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;

namespace DrawingNET
{
    /// <summary>
    /// The tools of a Canvas; each mouse event goes to every tool in the order they were added.
    /// </summary>
    public class ToolCollection : List<Tool>
    {
        /// <summary>
        /// Kept so that tools added later get the same canvas; it is null until SetCanvas runs.
        /// </summary>
        private Canvas Canvas;

        public void SetCanvas(Canvas canvas)
        {
            Canvas = canvas;
            foreach (Tool tool in this)
                tool.Canvas = canvas;
        }

        /// <summary>
        /// This hides List.Add. Tools added through a List&lt;Tool&gt; reference, or with Insert or
        /// AddRange, do not get the canvas.
        /// </summary>
        public new void Add(Tool tool)
        {
            tool.Canvas = Canvas;
            base.Add(tool);
        }

        public void MouseDown(Vector3 position, MouseButtons buttons)
        {
            // Every tool gets every event, and none can stop it reaching later tools. Adding or
            // removing a tool inside a handler throws, because the list is being enumerated.
            foreach (Tool tool in this)
                tool.MouseDown(position, buttons);
        }

        public void MouseMove(Vector3 position, MouseButtons buttons)
        {
            foreach (Tool tool in this)
                tool.MouseMove(position, buttons);
        }

        public void MouseUp(Vector3 position, MouseButtons buttons)
        {
            foreach (Tool tool in this)
                tool.MouseUp(position, buttons);
        }

        public void MouseWheel(Vector3 position, int delta, MouseButtons buttons)
        {
            foreach (Tool tool in this)
                tool.MouseWheel(position, delta, buttons);
        }
    }
}
