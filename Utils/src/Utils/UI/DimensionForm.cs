using System.Windows.Forms;

namespace Utils.UI
{
    /// <summary>
    /// Asks for a new value of a dimension (a measure in the current unit system).
    /// </summary>
    public class DimensionForm : Form
    {
        /// <summary>
        /// Single matches the float that Dimension reads back through GetValue&lt;float&gt;.
        /// </summary>
        private readonly ValueControl valueControl = new ValueControl { Format = ValueControl.FormatEnum.Measure, Type = ValueControl.TypeEnum.Single, Width = 160 };

        public DimensionForm()
        {
            Text = "Dimension";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Dimension :", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(valueControl, 1, 0);
            layout.Controls.Add(ok, 0, 1);
            layout.Controls.Add(cancel, 1, 1);
            Controls.Add(layout);
            // Enter and Esc press these buttons, and their DialogResult closes the dialog with OK
            // or Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            // Runs after every control is added; a control added after this call is not on the
            // form while it runs.
            Foundation.GlobalizationUI.Translate(this);
        }

        public float Dimension
        {
            get { return valueControl.GetValue<float>(); }
            set { valueControl.Value = value; }
        }
    }
}
