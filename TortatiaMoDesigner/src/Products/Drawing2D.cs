/*
 * A named collection of 2D elements that are drawn in list order. Draw does not use its productRef
 * argument, and it is virtual so a subclass can draw differently.
 */
using Tortatia.MoDesigner.Drawing;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class Drawing2D : IDrawing2D
    {
        public string Name { get; set; }

        public List<IElement2D> Elements { get; set; }

        public bool IsCustom { get; set; }

        public Drawing2D() 
        { 
            Elements = new List<IElement2D>(); IsCustom = false; 
        }

        public virtual void Draw(IDrawer2D drawer, ProductRef productRef)
        {                                  
            foreach (var child in Elements)
            {
                child.Draw(drawer);
            }
        }
    }
}
