/*
 * Describes a horizontal dimension mark in a 2D drawing. Draw first checks Condition, then
 * converts the position, angle and size strings and passes them, with Name, to the drawer's
 * DrawDimensionHorizontal between Save and Restore.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    public class DimensionHorizontalElement2D : IElement2D
    {
        public string Condition { get; set; }

        public string           X { get; set; }
        public string           Y { get; set; }
        public string       Angle { get; set; }
        public string       Width { get; set; }
        public string      Height { get; set; }
        
        public string        Name { get; set; }

        /// <summary>
        /// Width and Height default to 10 and Condition to "true", so a new element is drawn unless
        /// Condition is changed.
        /// </summary>
        public DimensionHorizontalElement2D()
        {
            X = "0"; Y = "0"; Angle = "0";
            Width = "10"; Height = "10";
            Condition = "true";
        }

        public void Draw(IDrawer2D drawer)
        {
            // When Condition is false the method returns before Save, so nothing is drawn and no
            // Save/Restore pair is issued.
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

            drawer.DrawDimensionHorizontal(Name, x, y, angle, width, height);            
            
            drawer.Restore();
        }

        public override string ToString() => "DimensionH - " + Name;
    }
}
