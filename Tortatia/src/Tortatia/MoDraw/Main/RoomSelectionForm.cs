using System.Collections.Generic;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Lets the user choose one of the given rooms; after OK, GetSelectedRoom returns it.
    /// </summary>
    public class RoomSelectionForm : Form
    {
        private readonly ListBox roomsListBox;

        public RoomSelectionForm()
        {
            Text = "Move to Room";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(360, 360);

            roomsListBox = new ListBox { Dock = DockStyle.Fill };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(roomsListBox);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void Initialize(IEnumerable<Room> rooms)
        {
            roomsListBox.Items.Clear();
            foreach (Room room in rooms)
            {
                roomsListBox.Items.Add(new ListItem { Room = room });
            }
            // Preselects the first room so OK returns a room without a click; with no rooms
            // nothing is selected.
            if (roomsListBox.Items.Count > 0)
            {
                roomsListBox.SelectedIndex = 0;
            }
        }

        public Room GetSelectedRoom()
        {
            // Null when nothing is selected, e.g. an empty room list.
            return (roomsListBox.SelectedItem as ListItem)?.Room;
        }

        /// <summary>
        /// Wraps a room so the ListBox shows RoomName() through ToString.
        /// </summary>
        private class ListItem
        {
            public Room Room;

            public override string ToString()
            {
                return Room.RoomName();
            }
        }
    }
}
