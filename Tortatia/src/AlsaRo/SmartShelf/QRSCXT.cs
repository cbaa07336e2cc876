/*
 * Draws only a plain shelf, resized from this product's Size on each drawing call and added with
 * no offset.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class QRSCXT : Product
        {
        // Parts
        private readonly Product Shelf = new PlainShelf();

        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            // Shelf
            Shelf.SetSize(Size.Width, Size.Depth, Size.Height);
            drawing.AddDrawing(Shelf.CreateDefaultDrawing());
            }
        #endregion
        }
    }
