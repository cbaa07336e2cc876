using System.Windows.Forms;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Asks how many different keys the locks of a system take, when some of its shelves lock with
    /// a different key and the count is not set yet; OK writes it into the system's options.
    /// </summary>
    public class DifferentKeysCountForm : Form
    {
        private readonly DifferentKeyUI keyUI = new DifferentKeyUI();
        private BaseSystem system;

        public DifferentKeysCountForm()
        {
            Text = "Different Keys";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(keyUI, 0, 0);
            layout.SetColumnSpan(keyUI, 2);
            layout.Controls.Add(ok, 0, 1);
            layout.Controls.Add(cancel, 1, 1);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;

            ok.Click += (sender, args) => system.GeneralOption.DifferentKeysCount = keyUI.Count;
        }

        public void Initialize(BaseSystem system)
        {
            this.system = system;
            if (system.GeneralOption.DifferentKeysCount > 0)
            {
                keyUI.Count = system.GeneralOption.DifferentKeysCount;
            }
        }
    }
}
