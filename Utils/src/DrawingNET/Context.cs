using System.Drawing;
using OpenTK;

namespace DrawingNET {
    /// <summary>
    /// The current font, colours and matrix of a Drawing; new nodes copy them when added.
    /// </summary>
    public struct Context {
        public string FontName;
        public float FontSize;
        public bool FontBold;
        public bool FontItalic;
        public bool FontUnderline;
        public bool NoBounds;
        public Color ForeColor;
        public Color BackColor;
        public Matrix4 Matrix;
    }
}
