using System.Windows.Forms;

namespace Core.Feedback
{
    /// <summary>
    /// Asks for the subject and the text of a feedback; OK writes them into the feedback.
    /// </summary>
    public class Form : System.Windows.Forms.Form
    {
        private readonly TextBox subjectTextBox = new TextBox { Width = 420 };
        private readonly TextBox bodyTextBox = new TextBox { Width = 420, Height = 200, Multiline = true, ScrollBars = ScrollBars.Vertical };

        /// <summary>
        /// Edits the given feedback in place. Its fields change only when the dialog is confirmed
        /// with Send.
        /// </summary>
        public Form(Feedback feedback)
        {
            Text = "Feedback";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            // The OK result is set on the form before the Click handler runs, so the handler still
            // copies the text before the dialog closes.
            var ok = new Button { Text = "Send", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Subject:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(subjectTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "Message:", AutoSize = true }, 0, 1);
            layout.Controls.Add(bodyTextBox, 1, 1);
            layout.Controls.Add(ok, 0, 2);
            layout.Controls.Add(cancel, 1, 2);
            Controls.Add(layout);
            CancelButton = cancel;

            // The boxes start from the feedback's current values, so reopening the dialog edits
            // the text instead of replacing it.
            subjectTextBox.Text = feedback.Subject;
            bodyTextBox.Text = feedback.Body;
            // Only Send copies the text back. Cancel, Escape or closing the window leave the
            // feedback untouched.
            ok.Click += (sender, args) =>
            {
                feedback.Subject = subjectTextBox.Text;
                feedback.Body = bodyTextBox.Text;
            };
        }
    }
}
