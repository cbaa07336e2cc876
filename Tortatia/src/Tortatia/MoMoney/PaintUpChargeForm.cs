using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Tortatia.MoMoney
{
    /// <summary>
    /// Shows how the paint up-charge of a BOM is made up: the log of every part sum, then the
    /// total.
    /// </summary>
    public class PaintUpChargeForm : Form
    {
        private readonly TextBox detailsTextBox;

        public PaintUpChargeForm()
        {
            Text = "Paint Up-Charge";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Size = new Size(480, 520);

            detailsTextBox = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9f)
            };

            var closeButton = new Button
            {
                Text = "Close",
                DialogResult = DialogResult.OK,
                Dock = DockStyle.Bottom
            };

            Controls.Add(detailsTextBox);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// Sum resets the up-charge's log, so the log shown is that of the total below it.
        /// </summary>
        public void Initialize(PaintUpCharge paintUpCharge)
        {
            var total = paintUpCharge.Sum();
            detailsTextBox.Text = (paintUpCharge.DebugString() + "Total\t" + total.ToString("0.00", CultureInfo.CurrentCulture) + " $")
                .Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
