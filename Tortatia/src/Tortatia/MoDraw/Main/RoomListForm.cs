/*
 * Builds a dialog that lists every room of the given projects, one row per room, with the project
 * name and room name in two columns. Each row carries a RoomItem in its Tag, and both read-back
 * members cast the Tag to get that item. Initialize must run before the dialog is shown. After OK,
 * the caller reads Rooms in checkbox mode or GetSelectedRoom in single-choice mode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lists the rooms of the given projects for import. With multiple selection the rooms are
    /// ticked (all of them at first when checkAll is set) and Rooms returns the ticked ones;
    /// otherwise GetSelectedRoom returns the one chosen room.
    /// </summary>
    public class RoomListForm : Form
    {
        /// <summary>
        /// One listed room and the project it comes from.
        /// </summary>
        public class RoomItem
        {
            public Project Project;
            public Room Room;

            public override string ToString()
            {
                // Both fields must be set before this is called. The text matches the two columns
                // of the row.
                return Project.Name + " - " + Room.RoomName(Project);
            }
        }

        private readonly ListView roomsListView;

        public RoomListForm()
        {
            Text = "Rooms";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(480, 420);

            // With MultiSelect off, at most one row is highlighted, so GetSelectedRoom only needs
            // the first selected item. HideSelection off keeps that row visibly highlighted when
            // the list loses focus.
            roomsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            roomsListView.Columns.Add("Project", 180);
            roomsListView.Columns.Add("Room", 240);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(roomsListView);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void Initialize(GenericCollection<Project> projects, bool multiSelect, bool checkAll)
        {
            roomsListView.CheckBoxes = multiSelect;
            // Clearing first means a second call replaces the rows instead of adding to them.
            roomsListView.Items.Clear();
            foreach (Project project in projects)
            {
                foreach (Room room in project.Rooms)
                {
                    var item = new RoomItem { Project = project, Room = room };
                    roomsListView.Items.Add(new ListViewItem(new[] { project.Name, room.RoomName(project) }) { Tag = item, Checked = checkAll });
                }
            }
        }

        /// <summary>
        /// Builds a new list from the rows checked at the moment of the call, so later ticks do not
        /// change a list already returned.
        /// </summary>
        public IEnumerable<RoomItem> Rooms => roomsListView.CheckedItems.Cast<ListViewItem>().Select(x => (RoomItem)x.Tag).ToList();

        public Room GetSelectedRoom()
        {
            // When no row is highlighted, for example when OK is pressed without picking one, the
            // result is null.
            if (roomsListView.SelectedItems.Count == 0)
            {
                return null;
            }
            return ((RoomItem)roomsListView.SelectedItems[0].Tag).Room;
        }
    }
}
