/*
 * Draws a rectangle whose position, rotation and size are script expressions evaluated at draw
 * time. The defaults give a 10 by 10 square at the origin.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    public class RectangleElement2D : IElement2D
    {
        public RectangleElement2D()
        {
            X = "0";
            Y = "0";
            Rotation = "0";
            Width = "10";
            Height = "10";
        }

        public string X { get; set; }

        public string Y { get; set; }

        public string Rotation { get; set; }

        public string Width { get; set; }

        public string Height { get; set; }
        public string Name { get; set; }

        public void Draw(IDrawer2D drawer)
        {
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            var rotation = Rotation.DoubleValue();
            var width = Width.DoubleValue();
            var height = Height.DoubleValue();
            drawer.Save();
            // Translating then rotating turns the rectangle about its corner at (X, Y), since it
            // is drawn from the local origin. Save and Restore keep these transforms from reaching
            // later elements.
            drawer.Translate(x, y);
            drawer.Rotate(rotation);
            drawer.DrawRectangle(0, 0, width, height);
            drawer.Restore();
        }

        public override string ToString()
        {
            return "Rectangle - " + Name;
        }
    }
}
