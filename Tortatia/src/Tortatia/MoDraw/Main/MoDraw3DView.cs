/*
 * Hosts a 3D canvas from Factory.CreateControl3D under a tool strip and draws the project's
 * current room into it through the Render callback. EnterGraphics records which room is shown, and
 * RoomChanged uses that record to re-enter graphics only when the view is in 3D mode and the room
 * differs. The tool strip offers photos into the project, a clipboard copy, a PNG save, a
 * walls-layer toggle, canvas settings and, for developers, framing and an export of every room.
 * Canvas3D is null until Initialize3D runs, and the layers toggled by the check box are added on
 * Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;
using Utils;
using Utils.Core;
using Utils.UI;
using Foundation;
using Foundation.Platform;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Main {
    public partial class MoDraw3DView : UserControl {
        private Control control3D;
        private CheckBox showRoomCheckBox;
        /// <summary>
        /// Room shown by the last EnterGraphics; RoomChanged compares it with the project's current
        /// room.
        /// </summary>
        private Room renderedRoom;
        /// <summary>
        /// Set while a deferred refresh is queued, so further RoomChanged calls in between do
        /// nothing.
        /// </summary>
        private bool roomChangePending;

        public ICanvas3D Canvas3D
		{
			get { return control3D as ICanvas3D; }
		}

		public MoDraw3DView() {
			InitializeComponent();
			// Must run before Load, since UpdateShowRoom reads the check box this builds.
			InitializeToolStrip();
			GlobalizationUI.Translate(this);
			UpdateUI();
			Initialize3D();
		}

		public void UpdateUI()
		{
			// Copy Image stays enabled regardless; only the photo and save buttons depend on edit
			// rights.
			photoToolStripButton.Enabled = MoClientAccess.CanEditDocument();
			saveToolStripButton.Enabled = MoClientAccess.CanEditDocument();
		}

        public void EnterGraphics() {
			renderedRoom = MoDrawMain.Instance.Project.CurrentRoom;
			Canvas3D.EnterGraphics();
		}

        /// <summary>
        /// Called when the document's CurrentRoom changed. If the document currently renders the
        /// right room, this is a NOP. Otherwise, a refresh is initiated, but delayed. When the
        /// user adds, or removes, several rooms in rapid succession, many changes to CurrentRoom
        /// happen more or less in immediate succession, since for each room change there's a trip
        /// through adjusting the selection and then signalling the new room. No two consecutive
        /// such changes should cause refreshes.
        /// </summary>
        public void RoomChanged() {
			// BeginInvoke needs a window handle, so calls made before the handle exists are
			// ignored.
			if (roomChangePending || !this.IsHandleCreated)
				return;
			roomChangePending = true;
			this.BeginInvoke(new Action(() => {
				// Cleared first, so a room change that arrives while this callback runs can queue
				// its own refresh.
				roomChangePending = false;
				if (MoDrawMain.Instance.GetView() == MoDrawViewEnum.View3D
						&& renderedRoom != MoDrawMain.Instance.Project.CurrentRoom)
					EnterGraphics();
			}));
		}

		public void Initialize3D() {
		    control3D = Factory.CreateControl3D();
			Canvas3D.Render += Render;
			control3D.Dock = DockStyle.Fill;
			// Clearing drops the designer's tool strip. Re-adding it after the fill control lets
			// the strip keep the top band while the 3D control takes the rest.
			Controls.Clear();
			Controls.Add(control3D);
			Controls.Add(toolStrip);
		}

        public void LeaveGraphics() {
			Canvas3D.LeaveGraphics();
        }
        
        private void CopyToolStripButtonClick( object sender, EventArgs e ) {
			Canvas3D.CopyImage(new Size(4096, 2048));
        }

    	void InitializeToolStrip()
    	{
    		// Index 0 puts the check box ahead of the designer's Photo, Copy and Save buttons.
    		toolStrip.Items.Insert(0, BuildShowRoomCheckBox());

    		toolStrip.Items.Add(new ToolStripSeparator());

    		if (MoClientAccess.IsDeveloper())
    		{
				toolStrip.Items.Add(FrameViewButton());
				toolStrip.Items.Add(ExportRoomsButton());
				toolStrip.Items.Add(new ToolStripSeparator());
			}

			toolStrip.Items.Add(SettingsButton());
		}

		ToolStripButton FrameViewButton()
		{
			var button = new ToolStripButton
			{
				Text = Globalization.GetText("MoDraw3DView.FrameView"),
				ToolTipText = Globalization.GetText("MoDraw3DView.FrameView.ToolTip")
			};
			button.Click += (s, e) => { Canvas3D.FrameView(); };
			return button;
		}

		ToolStripButton ExportRoomsButton()
		{
			var button = new ToolStripButton
			{
				Text = Globalization.GetText("MoDraw3DView.ExportRooms"),
				ToolTipText = Globalization.GetText("MoDraw3DView.ExportRooms.ToolTip")
			};
			button.Click += ExportRoomsClick;
			return button;
		}

		/// <summary>
		/// Saves a picture of every room, rendered in turn, in the chosen folder; the current room
		/// is shown again afterwards.
		/// </summary>
		void ExportRoomsClick(object sender, EventArgs e)
		{
			using (var dialog = new FolderBrowserDialog())
			{
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				var project = MoDrawMain.Instance.Project;
				var current = project.CurrentRoom;
				var usedNames = new HashSet<string>();
				var size = GetExportSize();
				foreach (Room room in project.Rooms)
				{
					// Each room is made current and re-entered because Render always draws the
					// project's current room.
					project.CurrentRoom = room;
					EnterGraphics();
					var image = Canvas3D.GetImage(size);
					image.Save(Path.Combine(dialog.SelectedPath, GetUniqueFileName(usedNames, room.Name ?? "")), System.Drawing.Imaging.ImageFormat.Png);
				}
				project.CurrentRoom = current;
				EnterGraphics();
			}
		}

		Size GetExportSize()
		{
			var size = control3D.ClientSize;
			var largest = Math.Max(1, Math.Max(size.Width, size.Height));
			// Cap the resolution at 4096 so that even very photogenic rooms don't become a 100 MB
			// PNG document. Cap the upscaling, too, to avoid the image becoming a big blur.
			var scale = Math.Min(2.0, 4096.0 / largest);
			// Scale is capped at 2 and at 4096 over the longer side. For example, an 800×600 view
			// gives min(2, 5.12) = 2, so 1600×1200; a 3000×1000 view gives about 1.365, so
			// 4096×1365. A zero-sized view becomes 1×1.
			return new Size(
				Math.Max(1, (int)(size.Width * scale)),
				Math.Max(1, (int)(size.Height * scale)));
		}

		static string GetUniqueFileName(ISet<string> usedNames, string roomName)
		{
			var invalidChars = Path.GetInvalidFileNameChars();
			// Characters not allowed in file names become underscores, and a name that is empty
			// after trimming falls back to Room.
			var baseName = new string(roomName.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray()).Trim();
			if (baseName.Length == 0)
				baseName = "Room";

			var name = baseName;
			var counter = 2;
			// HashSet.Add returns false for a name already taken, so a second Kitchen becomes
			// Kitchen (2) and a third becomes Kitchen (3).
			while (!usedNames.Add(name))
			{
				name = $"{baseName} ({counter})";
				counter++;
			}
			return name + ".png";
		}

		ToolStripControlHost BuildShowRoomCheckBox()
		{
			var image = new Bitmap(MoDrawResources.Room);
			image.MakeTransparent(Color.Silver);
			showRoomCheckBox = new CheckBox {
				Text = "Show Room",
				BackColor = Color.Transparent,
				Image = image,
				ImageAlign = ContentAlignment.MiddleLeft,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				MinimumSize = new Size(0, 28)
			};
			showRoomCheckBox.CheckedChanged += (a, b) => { UpdateShowRoom(); };
			return new ToolStripControlHost(showRoomCheckBox);
		}
		
		ToolStripButton SettingsButton() {
			var settingsButton = new ToolStripButton {
				Text = "Settings",
				Image = MoDrawResources.gear,
				ImageTransparentColor = Color.Transparent
			};
			settingsButton.Click += (s, e) => {
				Canvas3DConfigForm.Show(Canvas3D);
			};
			return settingsButton;
		}
		
		void MoDraw3DView_Load(object sender, EventArgs e) {
			Canvas3D.AddLayer("Floor");
			Canvas3D.AddLayer("Walls");
			Canvas3D.AddLayer("Systems");
			// Applies the check box's initial unchecked state, so walls start hidden.
			UpdateShowRoom();
		}

		void PhotoToolStripButtonClick(object sender, EventArgs e) {
			var image = Canvas3D.GetImage(control3D.ClientSize);
			image = Utils.Core.Utility.AutoCropImage(image);

			// The default name counts from the project's contents: with 3 items it proposes Photo
			// #4. A null answer from the input form cancels without adding anything.
			var title = $"Photo #{MoDrawMain.Instance.Project.Contents.Count + 1}";
			title = InputForm.Show("Photo", "Name", title);
			if (title == null)
				return;

			MoDrawMain.Instance.Project.AddImage(title, image);
		}

		void Render(IDrawer3D G3D) {
			MoDrawMain.Instance.Project.CurrentRoom.Render(G3D);
		}

        void UpdateShowRoom() {
			// Only the Walls layer follows the check box; Floor and Systems keep their visibility.
			Canvas3D.SetLayerVisibility("Walls", showRoomCheckBox.Checked);
        }

		private void SaveToolStripButton_Click(object sender, EventArgs e)
		{
			// Names the file after the project's export name plus -3D.png and captures at the
			// view's current size. Any failure while rendering or saving is shown in an error box.
			var fileName = MoMoneyExport.GetExportFileName(MoDrawMain.Instance.Project) + "-3D.png";

			var saveDialog = new SaveFileDialog
			{
				Filter = "PNG (*.png)|*.png",
				InitialDirectory =Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
				FileName = fileName
			};

			if (saveDialog.ShowDialog() == DialogResult.OK)
				try
				{
					var size = control3D.ClientSize;
					var image = Canvas3D.GetImage(size);
					image.Save(saveDialog.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
		}

    }
}
