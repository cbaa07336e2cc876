using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lists the saved versions of the current project; after OK, GetSelectedProject returns the
    /// chosen version.
    /// </summary>
    public class ProjectVersionsForm : Form
    {
        /// <summary>
        /// Holds one row per saved version; each row's Tag is its ProjectDescription, and
        /// GetSelectedProject casts that Tag back.
        /// </summary>
        private readonly ListView versionsListView;

        public ProjectVersionsForm()
        {
            Text = "Versions";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 420);

            versionsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            versionsListView.Columns.Add("Version", 70);
            versionsListView.Columns.Add("Date", 140);
            versionsListView.Columns.Add("Saved by", 160);
            versionsListView.Columns.Add("Description", 240);
            // A double click goes through Accept, so double-clicking empty space keeps the dialog
            // open.
            versionsListView.DoubleClick += (sender, args) => Accept();

            var ok = new Button { Text = "OK", AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            // The OK button has no DialogResult; it closes the form only through Accept, and only
            // when a row is selected.
            ok.Click += (sender, args) => Accept();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(versionsListView);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        public void Initialize()
        {
            string user = MoDrawMain.Instance.GetCurrentUser();
            string project = MoDrawMain.Instance.Project.Name;
            versionsListView.Items.Clear();
            // Newest version first. The list is cleared and rebuilt, so calling Initialize again
            // does not duplicate rows.
            foreach (ProjectDescription description in MoClientProxy.Instance.GetVersions(user, project).OrderByDescending(x => x.Version))
            {
                // "g" is the general short date and time pattern of the current culture.
                versionsListView.Items.Add(new ListViewItem(new[] { description.Version.ToString(), description.LastDate.ToString("g"), description.UserCommit, description.Description }) { Tag = description });
            }
        }

        public ProjectDescription GetSelectedProject()
        {
            if (versionsListView.SelectedItems.Count == 0)
            {
                // Null when no row is selected, e.g. after Cancel.
                return null;
            }
            return (ProjectDescription)versionsListView.SelectedItems[0].Tag;
        }

        private void Accept()
        {
            if (GetSelectedProject() != null)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
