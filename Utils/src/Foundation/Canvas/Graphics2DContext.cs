/*
 * Holds one snapshot of canvas drawing state as a value type: colours, pen settings, text settings
 * and the world-to-device matrix. GenericGraphics2D keeps its live state in a field of this type
 * and stacks Clone copies for Save and Restore.
 */
using System.Drawing;
using Utils.Core;

namespace Foundation.Canvas
{
    public struct Graphics2DContext
    {
        public Color ForeColor, BackColor;
        public PenStyleEnum PenStyle;
        public float PenWidth, PenDashRatio;
        public bool Hatched;
        public Color TextColor, TextBackColor;
        public bool IsTextRotated;
        public float TextHeight;
        public Matrix3x3 Matrix;
        public const float DefaultTextHeight = 6.5f;

        public enum PenStyleEnum
        {
            Solid,
            Dashed,
            Dot
        }

        public void Initialize()
        {
            // Resets the four colours, IsTextRotated and the matrix; pen width, style, dash ratio,
            // hatch and TextHeight keep their values.
            ForeColor = Color.Black;
            BackColor = Color.Black;
            TextColor = Color.Black;
            TextBackColor = Color.FromArgb(224, 224, 224);
            IsTextRotated = false;
            Matrix = new Matrix3x3();
        }

        public Graphics2DContext Clone()
        {
            // Copies every field and clones the matrix, so the copy and the original do not share
            // it.
            var result = new Graphics2DContext();
            result.Matrix = Matrix.Clone();
            result.ForeColor = ForeColor;
            result.BackColor = BackColor;
            result.PenWidth = PenWidth;
            result.PenStyle = PenStyle;
            result.PenDashRatio = PenDashRatio;
            result.Hatched = Hatched;
            result.TextColor = TextColor;
            result.TextBackColor = TextBackColor;
            result.TextHeight = TextHeight;
            result.IsTextRotated = IsTextRotated;
            return result;
        }
    }
}
