using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Asks for the project fields that must be filled before a save: the market. IsValid tells
    /// whether they are already filled; OK writes them into the project.
    /// </summary>
    public class ForcedFieldForm : Form
    {
        private readonly global::Utils.UI.ComboBoxControl marketComboBox;
        private Project project;

        public ForcedFieldForm()
        {
            Text = "Project";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            marketComboBox = new global::Utils.UI.ComboBoxControl { Width = 240 };
            var ok = new Button { Text = "OK", AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Please fill the required fields of the project.", AutoSize = true }, 0, 0);
            // The cell (0, 0) holds the label just added, so the message spans both columns.
            layout.SetColumnSpan(layout.GetControlFromPosition(0, 0), 2);
            layout.Controls.Add(new Label { Text = "Market:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(marketComboBox, 1, 1);
            layout.Controls.Add(ok, 0, 2);
            layout.Controls.Add(cancel, 1, 2);
            Controls.Add(layout);
            CancelButton = cancel;

            // OK has no DialogResult. With no market chosen the dialog stays open and the project
            // is unchanged.
            ok.Click += (sender, args) =>
            {
                string market = marketComboBox.GetValue<string>();
                if (string.IsNullOrEmpty(market))
                {
                    return;
                }
                // The project comes from Initialize, which must run before the dialog is shown.
                project.Market = market;
                DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Must be called before ShowDialog or IsValid, since both use the project.
        /// </summary>
        public void Initialize(Project project)
        {
            this.project = project;
            // The market list is filled first so that SetValue can select the project's current
            // market.
            MoDrawMain.Instance.MarketEnums.Initialize(marketComboBox);
            marketComboBox.SetValue(project.Market);
        }

        /// <summary>
        /// True when the market is already set, letting callers skip the dialog.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(project.Market);
        }
    }
}
