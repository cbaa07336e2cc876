using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Asks which parts of the current room a new room copies: walls, systems and comments.
    /// </summary>
    public class RoomCloneForm : Form
    {
        private readonly CheckBox wallsCheckBox = new CheckBox { Text = "Walls", AutoSize = true };
        private readonly CheckBox systemsCheckBox = new CheckBox { Text = "Systems", AutoSize = true };
        private readonly CheckBox commentsCheckBox = new CheckBox { Text = "Comments", AutoSize = true };

        public RoomCloneForm()
        {
            Text = "New Room";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // With GrowAndShrink the fixed dialog takes the size of its layout.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            // OK closes the form even with no box ticked; callers then read three false values.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Copy from the current room:", AutoSize = true }, 0, 0);
            // Looks up the label just placed at (0, 0) so that it spans both columns above the
            // checkboxes.
            layout.SetColumnSpan(layout.GetControlFromPosition(0, 0), 2);
            layout.Controls.Add(wallsCheckBox, 0, 1);
            layout.Controls.Add(systemsCheckBox, 0, 2);
            layout.Controls.Add(commentsCheckBox, 0, 3);
            layout.Controls.Add(ok, 0, 4);
            layout.Controls.Add(cancel, 1, 4);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// These properties read and write the checkboxes directly, so a caller can preset them
        /// before showing the form.
        /// </summary>
        public bool WithWalls
        {
            get => wallsCheckBox.Checked;
            set => wallsCheckBox.Checked = value;
        }

        public bool WithSystems
        {
            get => systemsCheckBox.Checked;
            set => systemsCheckBox.Checked = value;
        }

        public bool WithComments
        {
            get => commentsCheckBox.Checked;
            set => commentsCheckBox.Checked = value;
        }
    }
}
