using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Asks for an angle in degrees; the caller reads udAngle.DoubleValue after OK.
    /// </summary>
    public class EditAngleForm : Form
    {
        public readonly AngleUpDown udAngle;

        public EditAngleForm()
        {
            Text = "Angle";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            // The range -360..360 with two decimals covers a full turn in either direction.
            udAngle = new AngleUpDown { Minimum = -360, Maximum = 360, DecimalPlaces = 2, Width = 100 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Angle (degrees):", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(udAngle, 1, 0);
            layout.Controls.Add(ok, 0, 1);
            layout.Controls.Add(cancel, 1, 1);
            Controls.Add(layout);
            // Enter confirms the dialog like OK.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// A numeric box that reads and writes its value as a double.
        /// </summary>
        public class AngleUpDown : NumericUpDown
        {
            public double DoubleValue
            {
                get => (double)Value;
                // Clamps instead of wrapping, because Value throws outside its range: 450 becomes
                // 360, not 90. NaN makes the decimal cast throw.
                set => Value = System.Math.Max(Minimum, System.Math.Min(Maximum, (decimal)value));
            }
        }
    }
}
