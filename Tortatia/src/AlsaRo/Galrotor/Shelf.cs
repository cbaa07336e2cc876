/*
 * Base for shelf products. It centres a shelf 0.6875 narrower than the product with equal margins,
 * and tilts sub-drawings about an X-parallel axis. For width 36 the shelf is 35.3125 wide, running
 * from 0.34375 to 35.65625.
 */
namespace AlsaRo.Galrotor
{
    public class Shelf : ProductsNET.Product
    {
        protected void AddSloppedDrawing(DrawingNET.Drawing drawing, DrawingNET.Drawing subdrawing, float x, float y, float z, float xx, float yy, float zz, float angle)
        {
            drawing.PushContext();
            drawing.Translate(x, y, z);
            Slopping(drawing, xx, yy, zz, angle);
            drawing.AddDrawing(subdrawing);
            drawing.PopContext();
        }

        protected float GetLeftOffset()
        {
            return (Size.Width - GetShelfWidth()) / 2;
        }

        protected float GetRightOffset()
        {
            return GetLeftOffset() + GetShelfWidth();
        }

        protected float GetShelfWidth()
        {
            return Size.Width - (0.6875f);
        }

        /// <summary>
        /// This changes the current context without saving it, so callers push and pop around it,
        /// as AddSloppedDrawing does.
        /// </summary>
        protected void Slopping(DrawingNET.Drawing drawing, float x, float y, float z, float angle)
        {
            drawing.Translate(x, y, z);
            drawing.Rotate(angle, 1, 0, 0);
            drawing.Translate(-x, -y, -z);
        }
    }
}
