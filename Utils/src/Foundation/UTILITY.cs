/*
 * Rectangle helpers for layout: one shrinks a rectangle by a margin, and the other fits an image
 * size inside a target while keeping its aspect ratio.
 */
using System.Drawing;

namespace Foundation
{
    public class Utility
    {
        public static RectangleF RemoveMargins(RectangleF rectangle, float margins)
        {
            // Each side moves in by margins, so (0, 0, 100, 50) with margins 5 gives (5, 5, 90,
            // 40).
            return new RectangleF(rectangle.X + margins, rectangle.Y + margins, rectangle.Width - margins * 2, rectangle.Height - margins * 2);
        }

        public static RectangleF ZoomAndCenter(SizeF imageSize, RectangleF targetRectangle)
        {
            var heightRatio = targetRectangle.Width / imageSize.Width;
            var heightCentered = new RectangleF(targetRectangle.X, targetRectangle.Y, targetRectangle.Width, imageSize.Height * heightRatio);
            heightCentered.Y += (targetRectangle.Height - heightCentered.Height) / 2;

            var widthRatio = targetRectangle.Height / imageSize.Height;
            var widthCentered = new RectangleF(targetRectangle.X, targetRectangle.Y, imageSize.Width * widthRatio, targetRectangle.Height);
            widthCentered.X += (targetRectangle.Width - widthCentered.Width) / 2;

            // The full-width candidate is used when it fits. A 200×100 image in a 100×100 target
            // gives (0, 25, 100, 50), while a 100×200 image falls back to (25, 0, 50, 100).
            if (heightCentered.Width <= targetRectangle.Width && heightCentered.Height <= targetRectangle.Height)
            {
                return heightCentered;
            }

            return widthCentered;
        }
    }
}
