using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lists the projects of the user the client currently acts for. After OK, Project is the
    /// chosen project; with SetMultiSelect, SelectedProjects holds every chosen one.
    /// </summary>
    public class ProjectListForm : Form
    {
        private readonly ListView projectsListView;

        public ProjectListForm()
        {
            Text = "Projects";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(720, 520);

            projectsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            projectsListView.Columns.Add("Project", 160);
            projectsListView.Columns.Add("Description", 240);
            projectsListView.Columns.Add("Opportunity", 160);
            projectsListView.Columns.Add("Last Modified", 130);
            // Newest projects come first. The server is queried when the form is constructed.
            foreach (var description in MoClientProxy.Instance.GetProjects().OrderByDescending(x => x.LastDate))
            {
                // The opportunity column shows the description's Lead.
                projectsListView.Items.Add(new ListViewItem(new[] { description.Project, description.Description, description.Lead, description.LastDate.ToString("g") }) { Tag = description.Project });
            }
            projectsListView.DoubleClick += (sender, args) => Accept();

            // OK has no DialogResult, so Accept alone decides whether the dialog closes.
            var ok = new Button { Text = "OK", AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            ok.Click += (sender, args) => Accept();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(projectsListView);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        /// <summary>
        /// The first selected row, or null when nothing is selected.
        /// </summary>
        public string Project => SelectedProjects.FirstOrDefault();

        /// <summary>
        /// Each read builds a new list of the names kept in Tag, in list order.
        /// </summary>
        public IEnumerable<string> SelectedProjects => projectsListView.SelectedItems.Cast<ListViewItem>().Select(x => (string)x.Tag).ToList();

        /// <summary>
        /// Must be called before the user picks; until then only one row can be selected.
        /// </summary>
        public void SetMultiSelect()
        {
            projectsListView.MultiSelect = true;
        }

        private void Accept()
        {
            // With no selection the dialog stays open.
            if (projectsListView.SelectedItems.Count == 0)
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
