/*
 * RadioButton forwards its text, checked state, visibility, enabled state and minimum size to a
 * platform handler from Platform.Instance. Unlike CheckBox it exposes no change event, so Checked
 * has to be read when needed.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class RadioButton : Control, RadioButton.IRadioButton
    {
        internal IRadioButton Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override System.Drawing.Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }
        public string Text { get => Handler.Text; set => Handler.Text = value; }
        public bool Checked { get => Handler.Checked; set => Handler.Checked = value; }

        public RadioButton()
        {
            Handler = Platform.Instance.CreateHandler<IRadioButton>();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the handler exists before the text is set.
        /// </summary>
        public RadioButton(string text)
            : this()
        {
            Handler.Text = text;
        }

        internal interface IRadioButton : IControl
        {
            string Text { get; set; }
            bool Checked { get; set; }
        }
    }
}
