/*
 * Label forwards text, alignment, colors, border, padding and font settings to a platform handler
 * made in its constructor. CreateNote builds a bordered beige note label. Several styling members
 * are write-only because the handler interface exposes only setters for them.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class Label : Control, Label.ILabel
    {
        /// <summary>
        /// Height of a one-line label (the WinForms default), for fixed layout rows.
        /// </summary>
        public const int DefaultHeight = 23;

        internal ILabel Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public string Text { get => Handler.Text; set => Handler.Text = value; }
        public override Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        /// <summary>
        /// Write-only: the handler interface has no getter, so the current color can't be read
        /// back. The same holds for HasBorder, Padding, FontBold and FontSize.
        /// </summary>
        public Color BackColor { set => Handler.BackColor = value; }
        public bool HasBorder { set => Handler.HasBorder = value; }
        public int Padding { set => Handler.Padding = value; }
        public ContentAlignment TextAlign { get => Handler.TextAlign; set => Handler.TextAlign = value; }
        public bool FontBold { set => Handler.FontBold = value; }
        public int FontSize { set => Handler.FontSize = value; }

        public Label()
        {
            Handler = Platform.Instance.CreateHandler<ILabel>();
        }
        /// <summary>
        /// Text goes to the handler after the parameterless constructor has created it.
        /// </summary>
        public Label(string text)
            : this()
        {
            Handler.Text = text;
        }

        /// <summary>
        /// The initializer runs after the text constructor, so the text is set first, then the note
        /// is styled and shown or hidden as asked.
        /// </summary>
        public static Label CreateNote(string text, bool visible)
        {
            return new Label(text)
            {
                BackColor = Color.Beige,
                HasBorder = true,
                Visible = visible
            };
        }

        internal interface ILabel : IControl
        {
            Color BackColor { set; }
            bool HasBorder { set; }
            int Padding { set; }
            ContentAlignment TextAlign { get; set; }
            bool FontBold { set; }
            int FontSize { set; }
            string Text { get; set; }
        }
    }
}
