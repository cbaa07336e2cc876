/*
 * A 2D element that is also a drawing. It shifts the drawer by X and Y and then draws its child
 * elements in order, all inside one Save/Restore pair.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class GroupElement2D : IElement2D, IDrawing2D
    {
        public string  X { get; set; }
        public string  Y { get; set; }

        public List<IElement2D> Elements { get; set; }
        public string Name { get; set; }

        public GroupElement2D() 
        {
            X = "0"; Y = "0"; Elements = new List<IElement2D>();
        }

        /// <summary>
        /// Lets a group be used where a drawing is expected. productRef is ignored and the element
        /// Draw does the work.
        /// </summary>
        public void Draw(IDrawer2D drawer, ProductRef productRef)
        {
            Draw(drawer);
        }

        public void Draw(IDrawer2D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            
            drawer.Save();

            drawer.Translate(x, y);

            foreach (var child in Elements)
            {
                child.Draw(drawer);
            }

            drawer.Restore();
        }
    }
}
