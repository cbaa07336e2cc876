using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using System.Collections.Generic;

namespace Tortatia.Products.LongSpan
{
    /// <summary>
    /// Logic representation of shelf side member shape.
    /// </summary>
    public class LongSpanSideMember : IProduct
    {
        #region Project specific properties

        /// <summary>
        /// Width of shelf in inches
        /// </summary>
        public float Width { get; set; }
        #endregion
        #region Implementation of interface IProduct
        /// <summary>
        /// Child product collection of shelf side member.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            get { return new List<IProduct>(); }
        }

        /// <summary>
        /// Draws layout view by using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawLayout(Foundation.Canvas.IGraphics2D drawer)
        {
            
        }

        /// <summary>
        /// Draws 3D shape by using specified instance of drawer.
        /// </summary>
        /// <param name="drawer">Your own implementation of drawer interface.</param>
        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // Starts at Y = 1 with length Width - 2, leaving the 1-inch inset at each end shared
            // with the shelves. It is 1.25 deep and 2 high, matching the end rails drawn in the
            // base shelf's isometric view.
            drawer.DrawCube(0, 1, 0, 1.25, Width - 2, 2);
            drawer.Restore();
        }

        /// <summary>
        /// Calculates bill of material.
        /// </summary>
        /// <param name="quote">Instance of quote for adding posible products.</param>
        public void Calculate(BOM quote)
        {
            // Length is written with the 0000_8TH format, unlike the shelf codes. Changing the
            // format changes the order code.
            quote.AddProduct(1, ProductAPI.Format("4D.SM2000.{0:0000_8TH}.01", Width - 2));
        }

        /// <summary>
        /// Draws layout view of front panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawFront(Foundation.Canvas.IGraphics2D drawer)
        {
            
        }

        /// <summary>
        /// Draws layout view of side panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawSide(Foundation.Canvas.IGraphics2D drawer)
        {
            
        }

        #endregion
    }
}
