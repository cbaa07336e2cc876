/*
 * The vertical counterpart of the horizontal dimension element. It has the same properties and
 * defaults, but Draw passes the converted values to DrawDimensionVertical.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class DimensionVerticalElement2D : IElement2D
    {
        public string X { get; set; }
        public string Y { get; set; }
        public string Angle { get; set; }
        public string Condition { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }

        public string Name { get; set; }

        public DimensionVerticalElement2D()
        {
            X = "0";
            Y = "0";

            Width = "10";
            Height = "10";

            Angle = "0";
            Condition = "true";
        }

        public void Draw(IDrawer2D drawer)
        {
            // A false Condition skips the element entirely, before any value is converted or Save
            // is called.
            if (!Condition.BooleanValue())
            {
                return;
            }

            var angle = Angle.DoubleValue();

            var x = X.DoubleValue();
            var y = Y.DoubleValue();

            var width = Width.DoubleValue();
            var height = Height.DoubleValue();

            drawer.Save();

            drawer.DrawDimensionVertical(Name, x, y, angle, width, height);

            drawer.Restore();
        }

        /// <summary>
        /// If Name was never set it is null, and the concatenation yields just "DimensionV - ".
        /// </summary>
        public override string ToString() => "DimensionV - " + Name;
    }
}
