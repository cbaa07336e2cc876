using System.Drawing;
using System.Windows.Forms;
using Foundation;

namespace Tortatia.MoMoney
{
    /// <summary>
    /// Asks whether line A of the original BOM is replaced by line B; closes with Yes or No.
    /// </summary>
    public class ConfirmReplaceForm : Form
    {
        private readonly TableLayoutPanel linesTable;

        public ConfirmReplaceForm()
        {
            Text = Globalization.GetText("Replace Line");
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            linesTable = new TableLayoutPanel { ColumnCount = 5, RowCount = 3, AutoSize = true, Dock = DockStyle.Top };
            // Row 0 is the header; its first cell stays empty above the A and B markers.
            AddRow(0, "", Globalization.GetText("System"), Globalization.GetText("Line"), Globalization.GetText("Quantity"), Globalization.GetText("Product"));

            var yesButton = new Button { Text = Globalization.GetText("Yes"), DialogResult = DialogResult.Yes, Width = 80 };
            var noButton = new Button { Text = Globalization.GetText("No"), DialogResult = DialogResult.No, Width = 80 };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(noButton);
            buttons.Controls.Add(yesButton);

            // Docked controls are laid out from the last added, so the label added last sits above
            // the table and the buttons stay at the bottom.
            Controls.Add(buttons);
            Controls.Add(linesTable);
            Controls.Add(new Label { Text = Globalization.GetText("Replace this line?"), AutoSize = true, Dock = DockStyle.Top });
            // Enter answers Yes and Escape answers No.
            AcceptButton = yesButton;
            CancelButton = noButton;
        }

        public void Initialize(ConfirmReplaceViewModel viewModel)
        {
            // Fills rows 1 and 2; call it once, before the form is shown.
            AddRow(1, "A", viewModel.SystemA, viewModel.LineNumA, viewModel.CountA, viewModel.ProductA);
            AddRow(2, "B", viewModel.SystemB, viewModel.LineNumB, viewModel.CountB, viewModel.ProductB);
        }

        private void AddRow(int row, params string[] texts)
        {
            for (var column = 0; column < texts.Length; column++)
            {
                // The header row and the A/B column are bold.
                var bold = row == 0 || column == 0;
                linesTable.Controls.Add(new Label
                {
                    Text = texts[column],
                    AutoSize = true,
                    Font = bold ? new Font(Font, FontStyle.Bold) : Font
                }, column, row);
            }
        }
    }
}
