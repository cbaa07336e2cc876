/*
 * Draws a section as a frame, its shelves and its dimensions.
 */
namespace AlsaRo.Galrotor
{
    public class Section : AlsaRo.Section
    {
        public Frame Frame = new Frame();

        protected override void CreateSectionDrawing(DrawingNET.Drawing drawing)
        {
            Frame.SetSize(Size.Width, 0, Size.Height);
            // The frame is placed at y = Depth + 2, two units past the section depth.
            drawing.AddDrawing(Frame.CreateDefaultDrawing(), 0, Size.Depth + 2, 0);
            DrawShelves(drawing);
            DrawDimensions(drawing);
        }

        protected override float GetShelfOffset(ShelfEntry shelfEntry)
        {
            // A 12-deep shelf in a 16-deep section is offset 4, so its far edge meets the section
            // depth.
            return Size.Depth - shelfEntry.Shelf.Depth;
        }
    }
}
