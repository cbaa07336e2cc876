using System.Windows.Forms;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Shows the lines of a BOM of differences: each line with its count, positive for what was
    /// added and negative for what was removed.
    /// </summary>
    public class DiffForm : Form
    {
        private readonly ListView linesListView;

        public DiffForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(760, 480);
            linesListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            linesListView.Columns.Add("Count", 70);
            linesListView.Columns.Add("Product", 180);
            linesListView.Columns.Add("Description", 360);
            linesListView.Columns.Add("System", 120);
            // Close and Escape both return OK; the dialog has nothing to confirm.
            var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(linesListView);
            Controls.Add(close);
            CancelButton = close;
        }

        /// <summary>
        /// Builds, fills, shows modally and disposes the form; nothing is returned to the caller.
        /// </summary>
        public static void ShowDiff(string title, BOM diff)
        {
            using (var form = new DiffForm { Text = title })
            {
                foreach (Material material in diff.GetFlatMaterials())
                {
                    // The count is shown with its sign, for example "-2" for two removed items.
                    form.linesListView.Items.Add(new ListViewItem(new[] { material.Count.ToString(), material.Product, material.Description, material.SystemName }));
                }
                form.ShowDialog();
            }
        }
    }
}
