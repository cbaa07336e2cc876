using System.Windows.Forms;

namespace Utils.UI
{
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    public class InputForm : Form
    {
        private readonly TextBox textBox = new TextBox { Width = 280 };
        private readonly Label label = new Label { AutoSize = true, Anchor = AnchorStyles.Left };

        public InputForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(label, 0, 0);
            layout.Controls.Add(textBox, 1, 0);
            layout.Controls.Add(ok, 0, 1);
            layout.Controls.Add(cancel, 1, 1);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            // Runs after every control is added; a control added after this call is not on the
            // form while it runs.
            Foundation.GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// The text entered, or null when the dialog is cancelled.
        /// </summary>
        public static string Show(string caption, string label, string text = "")
        {
            using (var form = new InputForm())
            {
                form.Text = caption;
                // form.label is the field; the parameter of the same name gives its text.
                form.label.Text = label;
                // The box starts with this text; with the default argument it starts empty.
                form.textBox.Text = text;
                // Only OK returns the text, even when empty; Cancel, Esc or the close box give
                // null.
                return form.ShowDialog() == DialogResult.OK ? form.textBox.Text : null;
            }
        }
    }
}
