/*
 * A status bar control with a room selector, buttons to add, remove and rename rooms, labels for
 * user, project and unit, a drawing-precision selector, and grid and snap toggles. Initialize must
 * run once to place the items on the strip; the precision handler ignores changes until then. The
 * room list and current room come from MoDrawMain.Instance.Project. A shared RoomWorking flag
 * keeps the combo box selection event and the list rebuild from re-entering each other.
 * UpdateStatusStrip refreshes texts and toggle states, and UpdateUI enables the room editing
 * buttons from the client's edit rights.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Menus;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public partial class MoDrawStatus : UserControl
    {
        /// <summary>
        /// Set at the end of Initialize. Until then the precision handler ignores selection
        /// changes, such as those raised while the combo box is filled and preset.
        /// </summary>
        bool Initialized = false;

        /// <summary>
        /// Pairs precision values with display texts for the precision box; the selected value is
        /// read back and cast to float.
        /// </summary>
        readonly ComboBoxCommand cuPrecision = new ComboBoxCommand();
        readonly ComboBoxCommand cuRooms = new ComboBoxCommand();
        readonly ToolStripStatusLabel CurrentUserLabel = new ToolStripStatusLabel();
        readonly ToolStripButton GridButton = new ToolStripButton();
        readonly ToolStripComboBox PrecisionComboBox = new ToolStripComboBox();
        readonly ToolStripStatusLabel PrecisionLabel = new ToolStripStatusLabel();
        readonly ToolStripStatusLabel ProjectLabel = new ToolStripStatusLabel();
        readonly ToolStripButton RoomAddButton = new ToolStripButton();
        readonly ToolStripComboBox RoomComboBox = new ToolStripComboBox();
        readonly ToolStripStatusLabel RoomLabel = new ToolStripStatusLabel();
        readonly ToolStripButton RoomPropertiesButton = new ToolStripButton();
        readonly ToolStripButton RoomRemoveButton = new ToolStripButton();
        readonly ToolStripButton SnapButton = new ToolStripButton();
        readonly ToolStripStatusLabel UnitLabel = new ToolStripStatusLabel();

        public MoDrawStatus()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// InitializeToolStrip runs first, so texts and handlers are in place before the items are
        /// added in display order. A second call would add every item again.
        /// </summary>
        public void Initialize()
        {
            InitializeToolStrip();

            StatusStrip.Items.Add(RoomLabel);
            StatusStrip.Items.Add(RoomComboBox);
            StatusStrip.Items.Add(RoomAddButton);
            StatusStrip.Items.Add(RoomRemoveButton);
            StatusStrip.Items.Add(RoomPropertiesButton);
            StatusStrip.Items.Add(CurrentUserLabel);
            StatusStrip.Items.Add(ProjectLabel);
            StatusStrip.Items.Add(UnitLabel);
            StatusStrip.Items.Add(PrecisionLabel);
            StatusStrip.Items.Add(PrecisionComboBox);
            StatusStrip.Items.Add(GridButton);
            StatusStrip.Items.Add(SnapButton);

            Initialized = true;
        }

        /// <summary>
        /// Re-entry guard shared by InitializeUIRooms and RoomComboBox_SelectedIndexChanged. While
        /// it is set, a selection change does not write CurrentRoom, and a rebuild does not start.
        /// </summary>
        bool RoomWorking = false;
        /// <summary>
        /// Rebuilds the room list with labels numbered from 1. For example, two rooms give "1:
        /// &lt;name&gt; " and "2: &lt;name&gt; ", each with a trailing space.
        /// </summary>
        public void InitializeUIRooms()
        {
            if (RoomWorking) return;
            RoomWorking = true;

            cuRooms.Initialize(RoomComboBox.ComboBox);
            cuRooms.Clear();
            int number = 1;
            foreach (Room room in MoDrawMain.Instance.Project.Rooms)
            {
                cuRooms.Add(room, string.Format("{0}: {1} ", number, room.RoomName()));
                number++;
            }
            cuRooms.Fill();

            RoomWorking = false;

            // The flag is already cleared here. If this changes the selection, the handler runs,
            // assigns CurrentRoom and redraws.
            cuRooms.SetValue(MoDrawMain.Instance.Project.CurrentRoom);
        }

        /// <summary>
        /// Label texts come from translated format strings. The unit label shows the translated
        /// description of the project's measure system.
        /// </summary>
        public void UpdateStatusStrip()
        {
            CurrentUserLabel.Text = string.Format(Globalization.GetText("MoDrawForm.StatusBar.User.Format"), MoDrawMain.Instance.GetCurrentUser());
            ProjectLabel.Text = string.Format(Globalization.GetText("MoDrawForm.StatusBar.Project.Format"), MoDrawMain.Instance.Project.GetDisplayName());
            SnapButton.Checked = CanvasEnvironment.SnapActive;
            GridButton.Checked = MoDrawMain.Instance.Project.ShowGrid;
            UnitLabel.Text = Globalization.GetText(MoDrawMain.Instance.Project.UnitSystem.MeasureSystem.Description());
        }

        /// <summary>
        /// All three room buttons depend on the same CanEditDocument check.
        /// </summary>
        public void UpdateUI()
        {
            RoomAddButton.Enabled = Tortatia.MoClient.MoClientAccess.CanEditDocument();
            RoomRemoveButton.Enabled = Tortatia.MoClient.MoClientAccess.CanEditDocument();
            RoomPropertiesButton.Enabled = Tortatia.MoClient.MoClientAccess.CanEditDocument();
        }

        /// <summary>
        /// The button only runs the grid command; its Checked state is set only by
        /// UpdateStatusStrip.
        /// </summary>
        private void GridButton_Click(object sender, EventArgs e)
        {
            MenuCommand.Create(new ViewGridCommand()).Run();
        }

        private void InitializeToolStrip()
        {
            StatusStrip.ShowItemToolTips = true;

            RoomLabel.Text = Globalization.GetText("MoDrawForm.StatusBar.Room");

            RoomComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            RoomComboBox.SelectedIndexChanged += RoomComboBox_SelectedIndexChanged;
            // The drop-down list is twice as wide as the box.
            RoomComboBox.DropDownWidth = RoomComboBox.Width * 2;

            RoomAddButton.ToolTipText = Globalization.GetText("MoDrawForm.StatusBar.Room.Add.ToolTip");
            RoomAddButton.Image = MoDrawResources.Icons_16x16_NewDocumentIcon;
            RoomAddButton.Click += RoomAddButton_Click;

            RoomRemoveButton.ToolTipText = Globalization.GetText("MoDrawForm.StatusBar.Room.Delete.ToolTip");
            RoomRemoveButton.Image = MoDrawResources.Icons_16x16_DeleteIcon;
            RoomRemoveButton.Click += RoomRemoveButton_Click;

            RoomPropertiesButton.ToolTipText = Globalization.GetText("MoDrawForm.StatusBar.Room.Properties.ToolTip");
            RoomPropertiesButton.Image = MoDrawResources.Icons_16x16_PropertiesIcon;
            RoomPropertiesButton.Click += RoomPropertiesButton_Click;

            CurrentUserLabel.TextAlign = ContentAlignment.MiddleLeft;
            CurrentUserLabel.Spring = true;
            CurrentUserLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
            CurrentUserLabel.BorderStyle = Border3DStyle.Sunken;

            ProjectLabel.TextAlign = ContentAlignment.MiddleLeft;
            ProjectLabel.Spring = true;
            ProjectLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
            ProjectLabel.BorderStyle = Border3DStyle.Sunken;

            UnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            UnitLabel.Spring = true;
            UnitLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
            UnitLabel.BorderStyle = Border3DStyle.Sunken;

            PrecisionLabel.Text = Globalization.GetText("MoDrawForm.StatusBar.Precision");

            PrecisionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // Values are fractions of an inch: 0.125, 0.25, 0.5 and 1. The current
            // Tool2D.Precision is preselected before the change handler is attached, and
            // Initialized is still false, so this preset does not write back to Tool2D.
            cuPrecision.Initialize(PrecisionComboBox.ComboBox);
            cuPrecision.Clear();
            cuPrecision.Add(0.125F, "1/8\"");
            cuPrecision.Add(0.25F, "1/4\"");
            cuPrecision.Add(0.5F, "1/2\"");
            cuPrecision.Add(1F, "1/1\"");
            cuPrecision.Fill();
            cuPrecision.SetValue(Tool2D.Precision);

            PrecisionComboBox.SelectedIndexChanged += PrecisionComboBox_SelectedIndexChanged;

            GridButton.Text = Globalization.GetText("MoDrawForm.StatusBar.Grid");
            GridButton.Click += GridButton_Click;

            SnapButton.Text = Globalization.GetText("MoDrawForm.StatusBar.Snap");
            SnapButton.Click += SnapButton_Click;
        }

        private void PrecisionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Initialized) return;
            Tool2D.Precision = (float)cuPrecision.GetValue();
        }

        /// <summary>
        /// Opens a clone dialog preset to copy walls only. On OK the current room is cloned with
        /// the chosen options and added through an undo action. Any exception is shown in a message
        /// box instead of propagating.
        /// </summary>
        private void RoomAddButton_Click(object sender, EventArgs e)
        {
            try
            {
                Project project = MoDrawMain.Instance.Project;

                RoomCloneForm dialog = new RoomCloneForm
                {
                    WithWalls = true,
                    WithSystems = false,
                    WithComments = false
                };
                dialog.TopMost = true;

                if (dialog.ShowDialog() != DialogResult.OK) return;

                Room currRoom = project.CurrentRoom;
                Room newRoom = currRoom.Clone(dialog.WithWalls, dialog.WithSystems, dialog.WithComments);
                AddRoomUndoAction.Do(project, newRoom);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The flag blocks InitializeUIRooms while CurrentRoom is set and the drawing redrawn. It
        /// also blocks this handler while a rebuild is running.
        /// </summary>
        private void RoomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RoomWorking) return;
            RoomWorking = true;

            MoDrawMain.Instance.Project.CurrentRoom = (Room)cuRooms.GetValue();

            MoDrawMain.Instance.Redraw();
            RoomWorking = false;
        }

        /// <summary>
        /// An empty name cancels the rename. Otherwise the rename runs through an undo action, and
        /// the room list is rebuilt so the box shows the new name.
        /// </summary>
        private void RoomPropertiesButton_Click(object sender, EventArgs e)
        {
            Room room = MoDrawMain.Instance.Project.CurrentRoom;
            string name = InputForm.Show("Room Name", "Room", room.Name);
            if (name == "") return;
            
            EditRoomUndoAction.Do(room, () =>
            {
                room.Name = name;
                return true;
            }
            );
            InitializeUIRooms();
        }

        /// <summary>
        /// Removal needs at least two rooms, so the project keeps at least one.
        /// RemoveRoomUndoAction.Do takes no argument, so the room to remove is not chosen here.
        /// </summary>
        private void RoomRemoveButton_Click(object sender, EventArgs e)
        {
            if (MoDrawMain.Instance.Project.Rooms.Count > 1)
            {
                if (MessageBox.Show(Globalization.GetText("Message.AreYouSure"), Globalization.GetText("Message.Title.Delete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RemoveRoomUndoAction.Do();
                }
            }
            else
            {
                MessageBox.Show(Globalization.GetText("Message.ThereMustBeOneRoom"), Globalization.GetText("Message.Title.Error"));
            }
        }

        /// <summary>
        /// Like the grid button, this only runs the command; Checked follows
        /// CanvasEnvironment.SnapActive on the next UpdateStatusStrip.
        /// </summary>
        private void SnapButton_Click(object sender, EventArgs e)
        {
            MenuCommand.Create(new ViewSnapCommand()).Run();
        }
    }
}
