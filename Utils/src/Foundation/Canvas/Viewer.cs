/*
 * Connects a canvas to the active tool: each input method passes its event straight to Tool, and
 * drawing is left to the virtual Draw. The parameterless constructor installs a MultiTool2D before
 * Canvas is set, so Tool is never null. That first cursor is not applied, because UpdateCursor
 * skips a null Canvas.
 */
using System.Windows.Forms;

namespace Foundation.Canvas
{
    public class Viewer
    {
        public Canvas2D Canvas;
        public Tool2D Tool;

        public Viewer()
        {
            SetTool(new MultiTool2D());
        }

        public Viewer(Canvas2D Canvas) : this()
        {
            this.Canvas = Canvas;
        }

        public Object2D MainObject = new Object2D();

        public virtual void Draw(IGraphics2D G)
        {
        }

        public void DrawOffScreen()
        {
            // Runs Draw against a FakeGraphics2D instead of a real surface.
            Draw(new FakeGraphics2D());
        }

        public void KeyDown(KeyEventArgs e)
        {
            Tool.KeyDown(e);
        }

        public void MouseDblClick(float X, float Y)
        {
            Tool.MouseDblClick(X, Y);
        }

        public void MouseDown(float X, float Y, MouseButtons Buttons)
        {
            Tool.MouseDown(X, Y, Buttons);
        }

        public void MouseMove(float X, float Y, MouseButtons Buttons)
        {
            Tool.MouseMove(X, Y, Buttons);
        }

        public void MouseUp(float X, float Y, MouseButtons Buttons)
        {
            Tool.MouseUp(X, Y, Buttons);
        }

        public virtual void SetAddCommentTool()
        {
        }

        public virtual void SetAddHorizontalDimensionTool()
        {
        }

        public virtual void SetAddVerticalDimensionTool()
        {
        }

        public virtual void SetDefaultTool()
        {
        }

        public void SetTool(Tool2D newTool)
        {
            // The old tool gets OnEnd and the new one OnBegin; then its Viewer is set, before the
            // cursor is read from it.
            if (Tool != null) Tool.OnEnd();
            Tool = newTool;
            Tool.OnBegin();
            Tool.SetViewer(this);
            UpdateCursor();
        }

        public virtual void ZoomFit()
        {
        }

        private void UpdateCursor()
        {
            if (Canvas != null) Canvas.Cursor = Tool.GetCursor();
        }

        public void Redraw()
        {
            Canvas?.Redraw();
        }
    }
}
