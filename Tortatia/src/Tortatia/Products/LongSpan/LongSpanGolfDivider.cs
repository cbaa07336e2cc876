using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using System.Collections.Generic;

namespace Tortatia.Products.LongSpan
{
    /// <summary>
    /// Logical representation of golf divider shape.
    /// </summary>
    public class LongSpanGolfDivider : IProduct
    {
        #region Implementation of interface IProduct

        /// <summary>
        /// Child product collection of golf divider.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            // A divider has no sub-parts, so an empty list is returned and recursion over children
            // stops here.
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
            drawer.BeginGroup();
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.GolfDivider);
            // Cylindar default has base rotated 90 degrees from the start of the world.
            drawer.SetOrigin(0, 0, 0, 0, 90, 0);
            // The rod is 0.625 across and centred on the origin by the -0.3125 offsets, which is
            // half the diameter. It is 12 long.
            drawer.DrawCylinder(-0.3125f, -0.3125f, 0f, 0.625f, 0.625f, 12);

            drawer.Restore();
            drawer.EndGroup();
        }

        /// <summary>
        /// Calculates bill of material.
        /// </summary>
        /// <param name="quote">Instance of quote for adding posible products.</param>
        public void Calculate(BOM quote)
        {
            // Every divider placeholder adds one of these codes, so a double support orders two
            // per divider position.
            quote.AddProduct(1, "SS.GOLFDIV.120.01A");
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
