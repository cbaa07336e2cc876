using System.Windows.Forms;
using OpenTK;

namespace DrawingNET
{
    /// <summary>
    /// A mouse handler of a Canvas; positions are in screen coordinates, y up. The default
    /// handlers do nothing.
    /// </summary>
    public abstract class Tool
    {
        public Canvas Canvas;

        public virtual void MouseDown(Vector3 position, MouseButtons buttons)
        {
        }

        public virtual void MouseMove(Vector3 position, MouseButtons buttons)
        {
        }

        public virtual void MouseUp(Vector3 position, MouseButtons buttons)
        {
        }

        public virtual void MouseWheel(Vector3 position, int delta, MouseButtons buttons)
        {
        }
    }
}
