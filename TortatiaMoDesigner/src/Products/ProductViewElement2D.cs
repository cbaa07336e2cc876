/*
 * Draws another product's front or side view as a placed element inside a 2D drawing, shifting the
 * drawer to X and Y for the duration.
 */
using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Products
{
    public class ProductViewElement2D : IElement2D
    {
        private List<PropertyRef> Properties { get; }

        public ProductViewElement2D()
        {
            Name = "";
            X = "0";
            Y = "0";
            ProductName = "";
            View = "";
            Properties = new List<PropertyRef>();
        }

        public string X { get; set; }

        public string Y { get; set; }

        public string Name { get; set; }

        public string View { get; set; }

        public string ProductName { get; set; }

        public void Draw(IDrawer2D drawer)
        {
            // Position expressions are evaluated in the enclosing scope before the property scope
            // opens.
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            drawer.Save();
            drawer.Translate(x, y);
            Properties.Process(() =>
            {
                // The new ProductRef carries no property values of its own. Any View other than
                // "Front" or "Side" draws nothing.
                var productRef = new ProductRef() {ProductName = ProductName};
                switch (View)
                {
                    case "Front":
                        productRef.DrawFront(drawer);
                        break;
                    case "Side":
                        productRef.DrawSide(drawer);
                        break;
                }
            });
            // Restore undoes the translation, so later elements are unaffected.
            drawer.Restore();
        }
    }
}
