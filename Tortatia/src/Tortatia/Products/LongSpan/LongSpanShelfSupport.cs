using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using System.Collections.Generic;

namespace Tortatia.Products.LongSpan
{
    /// <summary>
    /// Logic representation of shelf support shape.
    /// </summary>
    public class LongSpanShelfSupport : IProduct
    {
        #region Project specific properties
        /// <summary>
        /// Width of shelf in inches
        /// </summary>
        public float Width { get; set; }
        #endregion
        #region Implementation of interface IProduct

        /// <summary>
        /// Child product collection of shelf support.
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
            // A thin 0.1 vertical plate, 5 tall, running the full width along the shelf centre
            // line.
            drawer.DrawCube(0, 0, 0, 0.1, Width, 5);
        }

        /// <summary>
        /// Calculates bill of material.
        /// </summary>
        /// <param name="quote">Instance of quote for adding posible products.</param>
        public void Calculate(BOM quote)
        {
            // Ordered by cut length Width - 2, the same 1-inch inset per end as the shelves and
            // side members, even though the plate is drawn at the full width.
            quote.AddProduct(1, ProductAPI.Format("4D.GOLFSH.SUP.{0:8TH}.01A", Width - 2));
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
