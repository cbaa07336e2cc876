using System.Collections.Generic;

namespace MoDraw
{
    using Foundation.Drawing;
    using Foundation.Drawing3D;

    /// <summary>
    /// A product that is a container of other products, forwarding pricing, validation and drawing
    /// to each child in insertion order.
    /// </summary>
    public class AssemblyProduct : Product
    {
        /// <summary>
        /// The list of products in assembly.
        /// </summary>
        protected List<Product> Products = new List<Product>();

        /// <summary>
        /// Adds product to the assembly.
        /// </summary>
        public void Add(Product product)
        {
            Products.Add(product);
        }

        /// <summary>
        /// Adds product to the assembly.
        /// </summary>
        public void Add(Product product, double x, double y, double z)
        {
            // The location is set on the child itself, so it is relative to this assembly once the
            // drawing methods translate by the assembly location.
            product.Location.SetLocation(x, y, z);
            Add(product);
        }

        /// <summary>
        /// Calculates all products prices.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            // Only the children are priced; the assembly adds nothing of its own to the quote.
            Products.ForEach(product => product.Calculate(quote));
        }

        /// <summary>
        /// Empties the child list; an empty assembly then prices, validates and draws nothing.
        /// </summary>
        public void Clear()
        {
            Products.Clear();
        }

        /// <summary>
        /// Draws all products in 2D.
        /// </summary>
        public override void Draw(IDrawer drawer)
        {
            // Save before translating and restore after, so the offset applies only to the
            // children and does not leak into whatever is drawn next.
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            Products.ForEach(product => product.Draw(drawer));
            drawer.Restore();
        }

        /// <summary>
        /// Same offset handling as the plan view, so front-view children share the assembly's X and
        /// Y origin.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            Products.ForEach(product => product.DrawFront(drawer));
            drawer.Restore();
        }

        /// <summary>
        /// Draws all products in 3D.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // The 3D view also applies Z, unlike the 2D views, which ignore it.
            drawer.Translate(Location.X, Location.Y, Location.Z);
            Products.ForEach(product => product.Render(drawer));
            drawer.Restore();
        }

        /// <summary>
        /// Validates all products.
        /// </summary>
        public override void Validate(Validation validation)
        {
            Products.ForEach(product => product.Validate(validation));
        }
    }
}
