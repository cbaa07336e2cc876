/*
 * The 3D counterpart of the 2D drawing. Draw hands the drawer to each element in list order and
 * leaves productRef unused.
 */
using Tortatia.MoDesigner.Drawing;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class Drawing3D : IDrawing3D
    {
        public string Name { get; set; }

        public List<IElement3D> Elements { get; set; }

        public Drawing3D() { Elements = new List<IElement3D>(); }

        public virtual void Draw(IDrawer3D drawer, ProductRef productRef)
        {            
            foreach (var child in Elements)
            {
                child.Draw(drawer);
            }            
        }
    }
}
