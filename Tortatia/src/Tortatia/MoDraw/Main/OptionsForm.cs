using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDraw.Login;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The sign-in options kept in the user's settings: sign in automatically with one of the
    /// stored accounts, and show the splash screen.
    /// </summary>
    public class OptionsForm : Form
    {
        private readonly CheckBox autoLoginCheckBox = new CheckBox { Text = "Sign in automatically with", AutoSize = true };
        private readonly ComboBox autoLoginUserComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly CheckBox splashScreenCheckBox = new CheckBox { Text = "Show the splash screen", AutoSize = true };

        public OptionsForm()
        {
            Text = "Options";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(autoLoginCheckBox, 0, 0);
            layout.Controls.Add(autoLoginUserComboBox, 1, 0);
            layout.Controls.Add(splashScreenCheckBox, 0, 1);
            layout.Controls.Add(ok, 0, 2);
            layout.Controls.Add(cancel, 1, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;

            // Only logins of stored accounts can be chosen for automatic sign-in.
            autoLoginUserComboBox.Items.AddRange(Accounts.GetStoredAccounts().Select(x => (object)x.Login).ToArray());
            // The last argument is the value used when the setting is absent: auto sign-in off,
            // splash screen on.
            autoLoginCheckBox.Checked = RegistryService.GetSetting("MoDraw", "Login", "AutoLogin", false);
            // A stored login that is no longer in the list, or an empty one, leaves no selection.
            autoLoginUserComboBox.SelectedItem = RegistryService.GetSetting("MoDraw", "Login", "AutoLoginUser", "");
            splashScreenCheckBox.Checked = RegistryService.GetSetting("MoDraw", "Login", "SplashScreen", true);

            // Settings are written only on OK; Cancel discards the changes.
            ok.Click += (sender, args) =>
            {
                // Automatic sign-in is saved as on only when a user is chosen. A tick without a
                // user saves off.
                RegistryService.SaveSetting("MoDraw", "Login", "AutoLogin", autoLoginCheckBox.Checked && autoLoginUserComboBox.SelectedItem != null);
                // No selection is stored as an empty string.
                RegistryService.SaveSetting("MoDraw", "Login", "AutoLoginUser", autoLoginUserComboBox.SelectedItem as string ?? "");
                RegistryService.SaveSetting("MoDraw", "Login", "SplashScreen", splashScreenCheckBox.Checked);
            };
        }
    }
}
