/*
 * Button forwards every property and the Clicked event to a platform handler created by
 * Platform.Instance.CreateHandler in the constructor, so Platform.Instance must be set before any
 * Button is built.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class Button : Control, Button.IButton
    {
        /// <summary>
        /// Set once in the constructor; every member reads and writes through it.
        /// </summary>
        internal IButton Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        public string Text { get => Handler.Text; set => Handler.Text = value; }
        public ContentAlignment TextAlign { get => Handler.TextAlign; set => Handler.TextAlign = value; }

        public Button()
        {
            Handler = Platform.Instance.CreateHandler<IButton>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the handler exists before Text is set.
        /// </summary>
        public Button(string text)
            : this()
        {
            Handler.Text = text;
        }
        /// <summary>
        /// Subscribers attach to the handler's event directly.
        /// </summary>
        public event ClickHandler Clicked { add => Handler.Clicked += value; remove => Handler.Clicked -= value; }

        internal interface IButton : IControl
        {
            string Text { get; set; }
            ContentAlignment TextAlign { get; set; }
            event ClickHandler Clicked;
        }
    }
}
