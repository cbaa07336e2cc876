/*
 * Static shortcuts that build a throwaway Comment2D or Dimension2D, configure it and draw it right
 * away, plus a dotted grid; nothing is kept after a call returns.
 */
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;

namespace Foundation.Canvas {
    public class DrawingHelper {
        /// <summary>
        /// The leader runs from (x, y) to the offset point, and the circled text sits at that same
        /// point. The text shown is whatever Legend.Instance.AddItem returns for the given text.
        /// </summary>
        public static void DrawCircledComment(IGraphics2D drawer, float x, float y, float offsetX, float offsetY, string text) {
            var comment = new Comment2D { IsCircled = true };
            comment.PtA.Create(x, y);
            comment.PtB.Create(x + offsetX, y + offsetY);
            comment.PtText.Create(x + offsetX, y + offsetY);

            comment.Text = Legend.Instance.AddItem(text, true);
            comment.Draw(drawer);
        }
        public static void DrawGrid(IGraphics2D drawer, RectangleF rect) {
            // The start point is snapped to the grid spacing with MathService.FixValue before the
            // checks below.
            rect.X = MathService.FixValue(rect.X, CanvasEnvironment.GridXSpace);
            rect.Y = MathService.FixValue(rect.Y, CanvasEnvironment.GridYSpace);

            if (!(rect.Width > 0f & rect.Height > 0f)) {
                return;
            }
            // With zero or negative spacing the loops would never advance, so the grid is skipped.
            if (!(CanvasEnvironment.GridXSpace > 0f & CanvasEnvironment.GridYSpace > 0f)) {
                return;
            }
            for (float x = rect.X; x <= rect.Width; x += CanvasEnvironment.GridXSpace) {
                for (float y = rect.Y; y <= rect.Height; y += CanvasEnvironment.GridYSpace) {
                    drawer.DrawPoint(x, y);
                }
            }
        }
        /// <summary>
        /// Text stays null unless extraText is given, in which case Dimension2D formats the value
        /// itself. When extraText is given, the formatted measurement is built here and extraText
        /// is appended to it.
        /// </summary>
        public static void DrawHorzDimension(IGraphics2D drawer, float x, float y, float width, float offsetY, float offsetX = 0f, bool isZoneMoveable = true, TextAlign horzAlign = TextAlign.MiddleCenter, string extraText = null, bool hasBackground = true) {
            var dimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Horizontal };
            dimension.PtA.Create(x, y);
            dimension.PtB.Create(x + width, y);
            dimension.SetDefaultTextPosition();
            dimension.PtText.X += offsetX;
            dimension.PtText.Y += offsetY;
            dimension.HorzAlign = horzAlign;
            dimension.IsZoneMoveable = isZoneMoveable;
            dimension.HasBackground = hasBackground;
            if (extraText != null) {
                dimension.Text = Foundation.UnitSystem.Measure.Format(dimension.GetDimension()) + extraText;
            }
            dimension.Draw(drawer);
        }
        /// <summary>
        /// Vertical counterpart with only an X offset for the text, leaving alignment, text
        /// movement and background at their defaults.
        /// </summary>
        public static void DrawVertDimension(IGraphics2D drawer, float x, float y, float height, float offsetX) {
            var dimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
            dimension.PtA.Create(x, y);
            dimension.PtB.Create(x, y + height);
            dimension.SetDefaultTextPosition();
            dimension.PtText.X += offsetX;
            dimension.Draw(drawer);
        }
    }
}
