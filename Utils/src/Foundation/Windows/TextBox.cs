/*
 * TextBox forwards its text, alignment, colors, padding, font and visibility settings and its
 * TextChanged event to a platform handler from Platform.Instance. MeasureView and NumberView
 * subscribe to TextChanged. They set the write-only BackColor and ForeColor to mark input that
 * fails to parse.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class TextBox : Control, TextBox.ITextBox
    {
        internal ITextBox  Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        /// <summary>
        /// Write-only, like ForeColor, Padding, FontBold and FontSize: the handler interface offers
        /// setters only.
        /// </summary>
        public Color BackColor { set => Handler.BackColor = value; }
        public Color ForeColor { set => Handler.ForeColor = value; }
        public int Padding { set => Handler.Padding = value; }
        public ContentAlignment TextAlign { get => Handler.TextAlign; set => Handler.TextAlign = value; }
        public bool FontBold { set => Handler.FontBold = value; }
        public int FontSize { set => Handler.FontSize = value; }
        public string Text { get => Handler.Text; set => Handler.Text = value; }

        public TextBox()
        {
            Handler = Platform.Instance.CreateHandler<ITextBox>();
        }
        /// <summary>
        /// Sets Text on the handler after the parameterless constructor has created it.
        /// </summary>
        public TextBox(string text)
            : this()
        {
            Handler.Text = text;
        }
        /// <summary>
        /// Add and remove go straight to the handler's event.
        /// </summary>
        public event ChangeHandler TextChanged { add => Handler.TextChanged += value; remove => Handler.TextChanged -= value; }

        internal interface ITextBox : IControl
        {
            Color BackColor { set; }
            Color ForeColor { set; }
            int Padding { set; }
            ContentAlignment TextAlign { get; set; }
            bool FontBold { set; }
            int FontSize { set; }
            string Text { get; set; }
            event ChangeHandler TextChanged;
        }
    }
}
