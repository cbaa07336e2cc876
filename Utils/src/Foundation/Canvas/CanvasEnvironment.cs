/*
 * Holds process-wide canvas state in static fields: the current Canvas2D, grid spacing, snapping,
 * colours and a move predicate. Redraw and SetTool forward to the current canvas and do nothing
 * while none is set. Snap rounds a point by passing X through SnapX and Y through SnapY.
 */
using Utils.Core;
using System.Drawing;
using System;

namespace Foundation.Canvas
{
    public class CanvasEnvironment
    {
        public static Image LockImage = null;
        public static Canvas2D PrivateCanvas = null;
        public static bool SnapActive = false;
        public static bool ShowColors = false;
        /// <summary>
        /// Returns true until another predicate is assigned.
        /// </summary>
        public static Func<bool> CanMoveObject = () => { return true; };
        public static Color BackGroundColor = Color.FromArgb(255, 255, 255, 255);

        public static float GridXSpace = 10;
        public static float GridYSpace = 10;
        public static Color SelectionColor = Color.Red;
        /// <summary>
        /// Assigning releases the previous canvas before storing the new one, and acquires the new
        /// one afterwards. Assigning null only releases. Writing PrivateCanvas directly skips both
        /// calls.
        /// </summary>
        public static Canvas2D Canvas
        {
            get
            {
                return PrivateCanvas;
            }
            set
            {
                if (PrivateCanvas != null)
                {
                    PrivateCanvas.Release();
                }
                PrivateCanvas = value;
                if (PrivateCanvas != null)
                {
                    PrivateCanvas.Acquire();
                }
            }
        }

        public static void Redraw(bool keepCache = false)
        {
            if (Canvas == null)
            {
                return;
            }
            Canvas.Redraw(keepCache);
        }

        public static void SetTool(Tool2D Tool)
        {
            if (Canvas != null)
            {
                Canvas.Viewer.SetTool(Tool);
            }
        }

        public static PointF Snap(PointF Point)
        {
            return new PointF(SnapX(Point.X), SnapY(Point.Y));
        }

        /// <summary>
        /// Rounds to the nearest grid line when snapping is on. With spacing 10, 23 gives Floor(2.3 +
        /// 0.5) = 2, so 20; 27 gives Floor(3.2) = 3, so 30.
        /// </summary>
        public static float SnapX(float Value)
        {
            if (SnapActive)
            {
                return GridXSpace * (float)Math.Floor((Value / GridXSpace) + 0.5f);
            }
            return Value;
        }

        /// <summary>
        /// Uses the same rounding as SnapX on the Y spacing. With spacing 10, -14 gives Floor(-1.4
        /// + 0.5) = Floor(-0.9) = -1, so -10.
        /// </summary>
        public static float SnapY(float Value)
        {
            if (SnapActive)
            {
                return GridYSpace * (float)Math.Floor((Value / GridYSpace) + 0.5f);
            }
            return Value;
        }
    }
}
