/*
 * Draws a text label whose condition, position and content are script expressions, centered on its
 * point by default.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    public class TextElement2D : IElement2D
    {
        public TextElement2D()
        {
            Condition = "true";
            X = "0";
            Y = "0";
            Text = "";
            HorzAlign = TextAlign.Center;
            VertAlign = TextAlign.Center;
        }

        public string Name { get; set; }

        public string Condition { get; set; }

        public string X { get; set; }

        public string Y { get; set; }

        public TextAlign HorzAlign { get; set; }

        public TextAlign VertAlign { get; set; }

        public string Text { get; set; }

        public void Draw(IDrawer2D drawer)
        {
            // The condition is checked first, so a hidden label evaluates nothing else.
            if (!Condition.BooleanValue()) return;
            var x = X.DoubleValue();
            var y = Y.DoubleValue();
            // Text is evaluated as a string expression, so literal words need script quotes.
            var text = Text.StringValue();
            drawer.Save();
            // Alignment values are passed through without evaluation.
            drawer.DrawText(x, y, text, HorzAlign, VertAlign);
            drawer.Restore();
        }

        public override string ToString()
        {
            return "Text - " + Name;
        }
    }
}
