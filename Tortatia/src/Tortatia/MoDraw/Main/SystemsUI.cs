using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The side panel of the main window: the systems of the project, kept up to date when they
    /// change; a double click opens the properties of a system.
    /// </summary>
    public class SystemsUI : UserControl
    {
        private readonly ListView systemsListView;
        private Project project;

        public SystemsUI()
        {
            systemsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            systemsListView.Columns.Add("System", 160);
            systemsListView.Columns.Add("Room", 100);
            systemsListView.DoubleClick += (sender, args) =>
            {
                if (systemsListView.SelectedItems.Count == 0) return;
                var systemRef = (SystemRef)systemsListView.SelectedItems[0].Tag;
                // Redraws only when the properties dialog closes with OK.
                if (systemRef.ShowProperties() == DialogResult.OK)
                {
                    MoDrawMain.Instance.Redraw();
                }
            };
            Controls.Add(systemsListView);
        }

        public void Initialize(Project project)
        {
            // Detaches from the previous project so its changes no longer rebuild this list.
            if (this.project != null)
            {
                this.project.SystemsChanged -= UpdateSystems;
            }
            this.project = project;
            // A null project throws here.
            project.SystemsChanged += UpdateSystems;
            UpdateSystems();
        }

        private void UpdateSystems()
        {
            // Rebuilt from scratch on each change, so the selection is lost.
            systemsListView.Items.Clear();
            foreach (Room room in project.Rooms)
            {
                // Only the room's main systems are listed.
                foreach (SystemRef systemRef in room.GetMainSystems())
                {
                    systemsListView.Items.Add(new ListViewItem(new[] { systemRef.GetName(), room.Name }) { Tag = systemRef });
                }
            }
        }
    }
}
