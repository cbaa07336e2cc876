using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lets the user tick several of the current user's projects; after OK, Projects holds their
    /// names.
    /// </summary>
    public class MultiProjectListForm : Form
    {
        private readonly ListView projectsListView;

        public MultiProjectListForm()
        {
            Text = "Projects";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 480);

            // Projects are chosen by ticking. A highlighted but unticked row is not returned.
            projectsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };
            projectsListView.Columns.Add("Project", 180);
            projectsListView.Columns.Add("Description", 260);
            projectsListView.Columns.Add("Last Modified", 140);
            // Projects are sorted by name. The server is queried when the form is constructed.
            foreach (var description in MoClientProxy.Instance.GetProjects().OrderBy(x => x.Project))
            {
                projectsListView.Items.Add(new ListViewItem(new[] { description.Project, description.Description, description.LastDate.ToString("g") }) { Tag = description.Project });
            }

            // OK closes even with nothing ticked; Projects is then empty.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(projectsListView);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns the names kept in Tag. Each read builds a new list from the current ticks.
        /// </summary>
        public IEnumerable<string> Projects => projectsListView.CheckedItems.Cast<ListViewItem>().Select(x => (string)x.Tag).ToList();
    }
}
