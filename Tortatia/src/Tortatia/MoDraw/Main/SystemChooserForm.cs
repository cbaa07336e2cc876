using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lets the user choose which of two systems a dimension change moves; the caller sets the
    /// texts of optChoiceA and optChoiceB and reads which one is checked after OK.
    /// </summary>
    public class SystemChooserForm : Form
    {
        public readonly RadioButton optChoiceA;
        public readonly RadioButton optChoiceB;

        public SystemChooserForm()
        {
            Text = "Move";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            optChoiceA = new RadioButton { AutoSize = true, Checked = true };
            optChoiceB = new RadioButton { AutoSize = true };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(optChoiceA, 0, 0);
            layout.SetColumnSpan(optChoiceA, 2);
            layout.Controls.Add(optChoiceB, 0, 1);
            layout.SetColumnSpan(optChoiceB, 2);
            layout.Controls.Add(ok, 0, 2);
            layout.Controls.Add(cancel, 1, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
