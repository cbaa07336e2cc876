using System.Windows.Forms;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The different keys count editor (a label and a count from 1 to 999), shown by
    /// DifferentKeysCountForm.
    /// </summary>
    public class DifferentKeyUI : UserControl
    {
        /// <summary>
        /// The count always stays within 1..999 and starts at 1.
        /// </summary>
        private readonly NumericUpDown countUpDown = new NumericUpDown { Minimum = 1, Maximum = 999, Value = 1 };

        public DifferentKeyUI()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2 };
            layout.Controls.Add(new Label { Text = "Number of different keys:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(countUpDown, 1, 0);
            Controls.Add(layout);
        }

        public int Count
        {
            get { return (int)countUpDown.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside 1..999; it does
            // not clamp.
            set { countUpDown.Value = value; }
        }
    }
}
