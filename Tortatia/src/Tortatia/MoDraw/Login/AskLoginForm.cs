using System.Windows.Forms;

namespace Tortatia.MoDraw.Login
{
    /// <summary>
    /// Asks for the MoNet login (e-mail) of a user to register; GetLogin returns it after OK, and
    /// null when the dialog was cancelled or closed.
    /// </summary>
    public class AskLoginForm : Form
    {
        private readonly TextBox loginTextBox;

        public AskLoginForm()
        {
            this.Text = "Register MoNet User";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            var label = new Label { Text = "MoNet Login:", AutoSize = true, Anchor = AnchorStyles.Left };
            this.loginTextBox = new TextBox { Width = 280 };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            // Right-to-left flow puts the first added control at the far right: Cancel on the
            // right, OK to its left.
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            layout.Controls.Add(label, 0, 0);
            layout.Controls.Add(this.loginTextBox, 1, 0);
            layout.Controls.Add(buttons, 0, 1);
            layout.SetColumnSpan(buttons, 2);
            this.Controls.Add(layout);
            // Enter in the login box confirms the dialog like OK.
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
        }

        /// <summary>
        /// Returns null only when the dialog was not confirmed. A confirmed blank box gives an
        /// empty string, and surrounding spaces are removed.
        /// </summary>
        public string GetLogin()
        {
            if (this.DialogResult != DialogResult.OK)
            {
                return null;
            }
            return this.loginTextBox.Text.Trim();
        }
    }
}
