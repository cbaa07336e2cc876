/*
 * A typed list that is also a product, so a group of products can be nested and handled as one.
 * Every call goes to each element in list order, with no offset of its own. An empty list draws
 * and adds nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw
{
    public class ProductList<T> : List<T>, IProduct where T:IProduct
    {
        /// <summary>
        /// Exposes the elements as IProduct; the cast always holds because T is constrained to
        /// IProduct.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            get { return this.Cast<IProduct>(); }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
            foreach (var product in Children)
            {
                product.DrawLayout(drawer);
            }
        }

        public void DrawFront(IGraphics2D drawer)
        {
            foreach (var product in Children)
            {
                product.DrawFront(drawer);
            }
        }

        public void DrawSide(IGraphics2D drawer)
        {
            foreach (var product in Children)
            {
                product.DrawSide(drawer);
            }
        }

        public void Render(IDrawer3D drawer)
        {
            foreach (var product in Children)
            {
                product.Render(drawer);
            }
        }

        public void Calculate(BOM quote)
        {
            foreach (var product in Children)
            {
                product.Calculate(quote);
            }
        }
    }
}
