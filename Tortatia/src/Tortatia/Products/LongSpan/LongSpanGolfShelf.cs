using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using System.Collections.Generic;

namespace Tortatia.Products.LongSpan
{
    /// <summary>
    /// Logic representation of golf shelf shape.
    /// </summary>
    public class LongSpanGolfShelf : IProduct
    {
        #region Project specific properties

        /// <summary>
        /// Checks if shelf is double sided.
        /// </summary>
        public bool DoubleFace { get; set; }
        /// <summary>
        /// Width of shelf in inches
        /// </summary>
        public float Width { get; set; }
        /// <summary>
        /// Depth of shelf in inches
        /// </summary>
        public float Depth { get; set; }

        #endregion
        #region Implementation of interface IProduct

        /// <summary>
        /// Child product collection of golf shelf.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            get { return new List<IProduct>(); }
        }

        /// <summary>
        /// Draws layout view by using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawLayout(IGraphics2D drawer)
        {
            
        }

        /// <summary>
        /// Draws layout view of front panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawFront(IGraphics2D drawer)
        {

        }

        /// <summary>
        /// Draws layout view of side panel using specified canvas graphics.
        /// </summary>
        /// <param name="drawer">Instance of Graphics2D canvas for drawing product.</param>
        public void DrawSide(IGraphics2D drawer)
        {

        }

        /// <summary>
        /// Draws 3D shape by using specified instance of drawer.
        /// </summary>
        /// <param name="drawer">Your own implementation of drawer interface.</param>
        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // The two translations together move the panel 1.35, 1 and 0.35 from the placeholder
            // origin before it is tilted 4.5 degrees. The panel then spans Width - 2, the same
            // 1-inch inset at each end used by the side members.
            drawer.Translate(0, 1, 0);
            drawer.Translate(1.35, 0, 0.35);
            drawer.Rotate(4.5, 0, -1, 0);
            drawer.DrawCube(0, 0, 0, 13, Width - 2, 0.75);
            drawer.DrawCube(0, 0, 0.75, 0.1, Width - 2, 4);
            drawer.DrawCube(-0.382, 0, 4.65, 0.382, Width - 2, 0.1);
            drawer.Restore();
        }

        /// <summary>
        /// Calculates bill of material.
        /// </summary>
        /// <param name="quote">Instance of quote for adding posible products.</param>
        public void Calculate(BOM quote)
        {
            // Order code uses the cut length Width - 2, not the nominal width, and the depth as
            // given. A double-face shelf is already half the base depth. The suffix .01 or .02
            // tells the faces apart.
            quote.AddProduct(1, DoubleFace ?
                ProductsNET.ProductAPI.Format("4D.GOLFSH.{0:8TH}.{1:8TH}.01", Width - 2, Depth) :
                ProductsNET.ProductAPI.Format("4D.GOLFSH.{0:8TH}.{1:8TH}.02", Width - 2, Depth));
        }

        #endregion
    }
}
