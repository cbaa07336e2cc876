using System.Windows.Forms;

namespace Tortatia.MoNet
{
    /// <summary>
    /// Asks for the activation key that MoNet sent by e-mail; Activate stores it in the current
    /// MoNet account and closes with OK.
    /// </summary>
    public class MoNetActivationForm : Form
    {
        private readonly TextBox keyTextBox;

        public MoNetActivationForm()
        {
            this.Text = "MoDraw Activation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            var label = new Label { Text = "Activation Key:", AutoSize = true, Anchor = AnchorStyles.Left };
            keyTextBox = new TextBox { Width = 320 };
            var activateButton = new Button { Text = "Activate", DialogResult = DialogResult.OK, AutoSize = true };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            // Fill inside a cell spanning both columns lets the buttons line up on the right.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(activateButton);

            layout.Controls.Add(label, 0, 0);
            layout.Controls.Add(keyTextBox, 1, 0);
            layout.Controls.Add(buttons, 0, 1);
            layout.SetColumnSpan(buttons, 2);
            this.Controls.Add(layout);
            this.AcceptButton = activateButton;
            this.CancelButton = cancelButton;

            // Runs before the form closes; Enter reaches it through AcceptButton. Cancel leaves
            // the account unchanged. Surrounding blanks are trimmed.
            activateButton.Click += (sender, args) => MoNetHelper.Instance.Account.ActivationKey = keyTextBox.Text.Trim();
        }
    }
}
