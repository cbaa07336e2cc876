/*
 * Wraps one product so it can sit at a set position and orientation inside a product tree. Each
 * call is forwarded to the wrapped product. The front view and the 3D render move the drawer to
 * Location first and restore it afterwards; layout, side view and costing pass straight through.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw 
{
    public class PlaceHolder : IProduct
    {
        public Location Location { get; set; }

        public Axis Orientation { get; set; }

        public IProduct Product { get; set; }

        /// <summary>
        /// Builds a new one-item list on each read, so Product must be set before any draw, render
        /// or calculate call.
        /// </summary>
        public IEnumerable<IProduct> Children
        {
            get
            {
                return new List<IProduct>
                {
                    Product
                };
            }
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
            // Save and Restore bracket the shift so the offset does not carry over to whatever the
            // caller draws next.
            drawer.Save();
            // The front view is flat, so only X and Z are applied here; Y has no effect.
            drawer.Translate(Location.X, Location.Z);
            foreach (var product in Children)
            {
                product.DrawFront(drawer);
            }
            drawer.Restore();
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
            drawer.Save();
            drawer.SetOrigin(Location.X, Location.Y, Location.Z, Orientation.X, Orientation.Y, Orientation.Z);
            foreach (var product in Children)
            {
                product.Render(drawer);
            }
            drawer.Restore();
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
