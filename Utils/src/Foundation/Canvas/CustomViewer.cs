/*
 * A Viewer whose content comes from a drawing callback. Draw paints a fixed reference grid and
 * then calls the callback. ZoomFit runs the same callback against a bounds-collecting graphics to
 * size the view.
 */
using Utils.Geometry;
using System;

namespace Foundation.Canvas
{
    public class CustomViewer : Viewer
    {
        protected Action<IGraphics2D> DrawAction;

        public CustomViewer(Action<IGraphics2D> drawAction)
        {
            DrawAction = drawAction;
        }

        /// <summary>
        /// The grid is not measured, so the fit covers only the callback's drawing, widened by 25.
        /// A null callback throws here.
        /// </summary>
        public override void ZoomFit()
        {
            BoundsGraphics2D Bounds = new BoundsGraphics2D(true);
            DrawAction(Bounds);
            var Rect = Bounds.GetBounds();
            Canvas.ViewArea = GeometryService.IncreaseRect(Rect, 25);   
        }

        public override void Draw(IGraphics2D drawer)
        {
            DrawGrid(drawer);
            if (DrawAction != null)
            {
                DrawAction(drawer);
            }
        }

        /// <summary>
        /// Lines run every 12 units from -240 up to 228, then the two axes are drawn darker; Save
        /// and Restore bracket the colour change.
        /// </summary>
        private static void DrawGrid(IGraphics2D drawer)
        {
            const int E = 240;
            const int G = 12;
            drawer.Save();
            drawer.SetForeGround(System.Drawing.Color.FromArgb(192, 192, 192));
            for (int i = -E; i < E; i += G)
            {
                drawer.DrawLine(i, -E, i, E);
            }
            for (int i = -E; i < E; i += G)
            {
                drawer.DrawLine(-E, i, E, i);
            }
            drawer.SetForeGround(System.Drawing.Color.FromArgb(128, 128, 128));
            drawer.DrawLine(0, -E, 0, E);
            drawer.DrawLine(-E, 0, E, 0);
            drawer.Restore();

        }
    }
}
