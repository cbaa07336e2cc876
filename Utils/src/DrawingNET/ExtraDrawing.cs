/*
 * Helpers that build dimension marks from Drawing primitives. Each wraps its work in PushContext
 * and PopContext so its translation, rotation and color do not affect later calls on the same
 * drawing.
 */
using System.Drawing;


namespace DrawingNET
{
    public class ExtraDrawing
    {
        public static void DrawArrow(Drawing drawing, float x, float y, float z, float angle)
        {
            drawing.PushContext();
            drawing.SetBackColor(Color.Black);
            drawing.Translate(x, y, z);
            // The triangle's tip is at the origin and its base lies 1.5 back along −Z, so at angle
            // 0 it points toward +Z and at 180 it points toward −Z.
            drawing.Rotate(angle, 0, 1, 0);
            drawing.DrawTriangle(0, 0, 0, -1, 0, -1.5f, +1, 0, -1.5f);
            drawing.PopContext();
        }

        public static void DrawDimensionZ(Drawing drawing, float x, float y, float z, float xsize, float ysize, float zsize, string text)
        {
            drawing.PushContext();
            drawing.Translate(x, y, z);
            // Two extension lines at z = 0 and z = zsize overshoot xsize by 2; the dimension line
            // runs between them at x = xsize.
            drawing.DrawLine(0, 0, 0, xsize + 2, 0, 0);
            drawing.DrawLine(0, 0, zsize, xsize + 2, 0, zsize);
            drawing.DrawLine(xsize, 0, 0, xsize, 0, zsize);
            drawing.DrawText(xsize + 2, 0, zsize / 2, text);
            // The arrows at each end point outward, toward the extension lines they touch.
            DrawArrow(drawing, xsize, 0, 0, 180);
            DrawArrow(drawing, xsize, 0, zsize, 0);
            drawing.PopContext();
        }
    }
}
