using MoDraw;
using Foundation.Drawing;
namespace Tortatia.Products.SafeRAK60Gen2 {
    public class FestoonTrack : Product {
        public override void Calculate(Quote quote) {
            // One unit is quoted per track.
            quote.AddProduct(1.0, "D36.814.001");
        }
        public override void DrawFront(IDrawer drawer) {
            double trackLength = 120.0;
            float trackHeight = 1.2f;
            double halfXOffset = 0.25;
            int widthArray = 480;
            float[] heights = { 0f, 0.24f, 0.48f, 0.72f, 0.96f, 1.2f };
            float[] festoonX = { 1.063f, 1.271f, 1.479f, 1.5f, 1.313f };
            float[] festoonY = { 1.2f, 1.263f, 1.325f, 1.256f, 1.2f };
            float[] festoonX2 = { 118.681f, 118.5f, 118.521f, 118.729f, 118.938f };
            float[] festoonY2 = { 1.2f, 1.253f, 1.325f, 1.263f, 1.2f };
            // Each five-point array gives four connected segments; both humps start and end on the
            // top edge at 1.2 and peak at 1.325.
            for (int i = 0; i + 1 < festoonX.Length; i++) {
                drawer.DrawLine(festoonX[i], festoonY[i], festoonX[i + 1], festoonY[i + 1]);
            }
            for (int i = 0; i + 1 < festoonX2.Length; i++) {
                drawer.DrawLine(festoonX2[i], festoonY2[i], festoonX2[i + 1], festoonY2[i + 1]);
            }
            // 480 steps of 0.25 cover exactly 120: i=0 draws 120 to 119.75 and i=479 draws 0.25 to
            // 0, so the top edge runs right to left.
            for (int i = 0; i < widthArray; i++) {
                double posX = trackLength - i * halfXOffset;
                drawer.DrawLine(posX, trackHeight, posX - halfXOffset, trackHeight);
            }
            // The right edge descends from 1.2 to 0 in five steps of 0.24, and the next loop draws
            // the left edge climbing back up.
            for (int i = heights.Length - 1; i > 0; i--) {
                drawer.DrawLine(trackLength, heights[i], trackLength, heights[i - 1]);
            }
            for (int i = 0; i + 1 < heights.Length; i++) {
                drawer.DrawLine(0.0, heights[i], 0.0, heights[i + 1]);
            }
            // The bottom edge uses the same 0.25 steps as the top but runs left to right.
            for (int i = 0; i < widthArray; i++) {
                double posXOffset = i * halfXOffset;
                drawer.DrawLine(posXOffset, 0.0, posXOffset + halfXOffset, 0.0);
            }
        }
    }
}
