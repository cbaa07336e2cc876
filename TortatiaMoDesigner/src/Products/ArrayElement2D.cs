using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// Draws all child elements ArrayCount times, moving by the offset after each pass; the default
    /// count of 1 draws once.
    /// </summary>
    public class ArrayElement2D : IElement2D, IDrawing2D
    {
        public ArrayElement2D()
        {
            OffsetX = "0";
            OffsetY = "0";
            ArrayCount = "1";

            Elements = new List<IElement2D>();
        }

        public string OffsetX { get; set; }
        public string OffsetY { get; set; }
        public string ArrayCount { get; set; }
        public List<IElement2D> Elements { get; set; }

        public string Name { get; set; }

        public void Draw(IDrawer2D drawer, ProductRef productRef)
        {
            Draw(drawer);
        }

        /// <summary>
        /// A count of zero or less draws nothing; the transform is restored after the loop.
        /// </summary>
        public void Draw(IDrawer2D drawer)
        {
            var offsetX = OffsetX.DoubleValue();
            var offsetY = OffsetY.DoubleValue();

            var arrayCount = ArrayCount.IntegerValue();

            drawer.Save();
            for (var i = 0; i < arrayCount; i++)
            {
                foreach (var element in Elements)
                {
                    element.Draw(drawer);
                }

                drawer.Translate(offsetX, offsetY);
            }

            drawer.Restore();
        }
    }
}
