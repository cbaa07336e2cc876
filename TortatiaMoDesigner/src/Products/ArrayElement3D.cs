using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// 3D version of the element array, gated by Condition. The settings are private get-only and
    /// fixed by the constructor, so every instance draws with the defaults.
    /// </summary>
    public class ArrayElement3D : IElement3D, IDrawing3D
    {
        public ArrayElement3D()
        {
            Condition = "true";
            OffsetX = "0";
            OffsetY = "0";
            OffsetZ = "0";
            ArrayCount = "1";
            Elements = new List<IElement3D>();
        }

        public List<IElement3D> Elements { get; set; }

        public string Name { get; set; }

        private string Condition { get; }
        private string OffsetX { get; }
        private string OffsetY { get; }
        private string OffsetZ { get; }

        private string ArrayCount { get; }

        /// <summary>
        /// With the constructor defaults this draws the elements once, with no offset effect
        /// visible, since the translation comes after the last pass.
        /// </summary>
        public void Draw(IDrawer3D drawer)
        {
            if (!Condition.BooleanValue())
            {
                return;
            }

            var offsetX = OffsetX.DoubleValue();
            var offsetY = OffsetY.DoubleValue();
            var offsetZ = OffsetZ.DoubleValue();

            var arrayCount = ArrayCount.IntegerValue();

            drawer.Save();
            for (var i = 0; i < arrayCount; i++)
            {
                foreach (var element in Elements)
                {
                    element.Draw(drawer);
                }

                drawer.Translate(offsetX, offsetY, offsetZ);
            }

            drawer.Restore();
        }

        public void Draw(IDrawer3D drawer, ProductRef productRef)
        {
            Draw(drawer);
        }
    }
}
