using System.Drawing;
using OpenTK;

namespace DrawingNET {
    /// <summary>
    /// A text at a point with its font; Measure holds the size the last drawer gave it.
    /// </summary>
    public class TextNode : Node {
        public string Text;
        public Vector3 Position;
        public Color Color;
        public string FontName;
        public float FontSize;
        public bool FontBold;
        public bool FontItalic;
        public bool FontUnderline;
        public SizeF Measure;

        public void SetColor(Color color) {
            Color = color;
        }

        /// <summary>
        /// The number of lines of the text, one more than its line breaks.
        /// </summary>
        public int GetNumLines() {
            return string.IsNullOrEmpty(Text) ? 1 : Text.Split('\n').Length;
        }

        public override void Draw(Drawer drawer) {
            drawer.DrawText(this);
        }

        /// <summary>
        /// The anchor point only, or an empty box when NoBounds is set.
        /// </summary>
        public override Bounds3 GetBounds() {
            Bounds3 bounds = new Bounds3();
            bounds.Reset();
            if (!NoBounds)
                bounds.Merge(Position);
            return bounds;
        }
    }
}
