using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    public class ComponentsElement2D : IElement2D
    {
        public ComponentsElement2D()
        {
            X = "0";
            Y = "0";
        }

        public string X { get; set; }
        public string Y { get; set; }

        public string Name { get; set; }

        public string View { get; set; }

        /// <summary>
        /// Draws the components of ProductRef.Current; nothing is drawn when no current product is
        /// set.
        /// </summary>
        public void Draw(IDrawer2D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();

            drawer.Save();
            drawer.Translate(x, y);

            var productRef = ProductRef.Current;
            if (productRef != null)
            {
                foreach (var component in productRef.Definition.Components)
                {
                    DrawComponent(drawer, component);
                }
            }

            drawer.Restore();
        }

        /// <summary>
        /// View must exactly match one of these names; any other value, including null, draws
        /// nothing.
        /// </summary>
        private void DrawComponent(IDrawer2D drawer, IComponent component)
        {
            switch (View)
            {
                case "Side":
                    component.DrawSide(drawer);
                    break;
                case "Front":
                    component.DrawFront(drawer);
                    break;
                case "Top":
                    component.DrawTop(drawer);
                    break;
                case "Isometric":
                    component.DrawIsometric(drawer);
                    break;
            }
        }
    }
}
