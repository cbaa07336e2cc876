/*
 * Draws a pair of newspaper brackets joined by six dowels that run across the shelf width. The
 * dowels step back toward the rear and up in even increments. Each bracket is shifted along y by
 * Size.Depth minus its own depth.
 */
using DrawingNET;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor
{
    public class LNBxx : Shelf
    {
        private const float DOWEL_RADIUS = 0.25f;

        protected Product LeftBracket = new NewsPaperBracket();
        protected Product RightBracket = new NewsPaperBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            // Shifts the bracket by Size.Depth minus its own depth along y; the left bracket at
            // 708 uses the same shift.
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), Size.Depth - RightBracket.Size.Depth);

            // Each dowel is about 1.844 further back in y and 2.25 higher in z than the one
            // before. With Size.Depth 12, this first dowel centres at y 1.844, z 0.942. If
            // Size.Depth is under 10.156, its y goes negative.
            DrawDowel(drawing, 0f, Size.Depth - 10.156f, 0.942f);
            DrawDowel(drawing, 0f, Size.Depth - 8.313f, 3.192f);
            DrawDowel(drawing, 0f, Size.Depth - 6.469f, 5.442f);
            DrawDowel(drawing, 0f, Size.Depth - 4.625f, 7.692f);
            DrawDowel(drawing, 0f, Size.Depth - 2.781f, 9.942f);
            DrawDowel(drawing, 0f, Size.Depth - 0.938f, 12.192f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width, Size.Depth - LeftBracket.Size.Depth);
        }

        private void DrawDowel(Drawing drawing, float x, float y, float z)
        {
            drawing.PushContext();
            drawing.SetBackColor(Color.DarkGray);
            // Draws a 0.5 by 0.5 box (twice DOWEL_RADIUS) centred on (y, z), starting at the left
            // offset plus x and running GetShelfWidth() long. Push and Pop keep the dark gray
            // color local to the dowel.
            drawing.DrawBox(GetLeftOffset() + x, y - DOWEL_RADIUS, z - DOWEL_RADIUS, GetShelfWidth(), 0.5f, 0.5f);
            drawing.PopContext();
        }
    }
}
