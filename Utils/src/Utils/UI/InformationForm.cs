using System.Windows.Forms;

namespace Utils.UI
{
    /// <summary>
    /// Shows a text that can be read and copied.
    /// </summary>
    public class InformationForm : Form
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public InformationForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(600, 400);
            // Also the CancelButton, so Esc closes the form too; its DialogResult ends ShowDialog.
            var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(textBox);
            Controls.Add(close);
            CancelButton = close;
        }

        /// <summary>
        /// Modal: returns once the form is closed, then disposes it.
        /// </summary>
        public static void Show(string caption, string text)
        {
            using (var form = new InformationForm { Text = caption })
            {
                form.textBox.Text = text;
                form.ShowDialog();
            }
        }
    }
}
