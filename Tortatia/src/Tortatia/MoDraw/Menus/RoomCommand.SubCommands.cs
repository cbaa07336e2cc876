/*
 * Menu commands for the room view: build a room from a picture list of templates, open the current
 * room's properties, and set one height on every wall. Each command enables itself only when the
 * document can be edited and its own CheckEnabled finds the main view set to the room view. The
 * template command passes the chosen list index straight to RoomTemplate.CreateRoom. For the
 * custom room it then goes on to start wall drawing.
 */
using Tortatia.MoClient;
using Utils.UI;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus
{
    public class RoomCreateFromTemplateCommand : MenuCommand
    {
        /// <summary>
        /// Shared instance for callers that need no separate copy. The constructor stays public, so
        /// more instances can still be made.
        /// </summary>
        public static readonly RoomCreateFromTemplateCommand Instance = new RoomCreateFromTemplateCommand();

        public RoomCreateFromTemplateCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Room.Build"));
            SetIcon(MoDrawResources.Room);
            SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            ImageChooserForm form = new ImageChooserForm();
            form.SetTitle(Globalization.GetText("Room Builder"));
            // The position of each AddItem call is the index later passed to
            // RoomTemplate.CreateRoom. Inserting or reordering items therefore changes which room
            // each index builds. Index 1 here is the custom room, which is also preselected.
            form.AddItem(MoDrawResources.Room_008, Globalization.GetText("Empty room"));
            form.AddItem(MoDrawResources.Room_001, Globalization.GetText("Custom room"));
            form.AddItem(MoDrawResources.Room_002, Globalization.GetText("Rectangular room"));
            form.AddItem(MoDrawResources.Room_003, Globalization.GetText("L-Shaped room"));
            form.AddItem(MoDrawResources.Room_004, Globalization.GetText("U-Shaped room"));
            form.AddItem(MoDrawResources.Room_005, Globalization.GetText("Top/Right corner"));
            form.AddItem(MoDrawResources.Room_006, Globalization.GetText("Top/Left corner"));
            form.AddItem(MoDrawResources.Room_007, Globalization.GetText("Left/Top/Right alcove"));
            form.AddItem(MoDrawResources.Room_009, Globalization.GetText("Top wall"));
            form.AddItem(MoDrawResources.Room_009, Globalization.GetText("Bottom wall"));
            form.SelectItem(1);
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            RoomTemplate.CreateRoom(form.SelectedItem);
            // Only the custom room (index 1) continues into drawing. A new wall command is
            // started, and if the viewer's tool is then a RoomEditorTool2D, a first wall point is
            // placed at 0,0. With any other tool, no point is added.
            if (form.SelectedItem != 1)
                return;

            ObjectNewWallCommand.Instance.Run();

            (CanvasEnvironment.Canvas.Viewer.Tool as RoomEditorTool2D)?.AddWallPoint(0, 0);
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
        }
    }

    public class RoomPropertiesCommand : MenuCommand
    {
        public RoomPropertiesCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Room.Properties"));
            SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            MoDrawMain.Instance.Project.CurrentRoom.ShowProperties();
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
        }
    }

    public class RoomWallHeightCommand : MenuCommand
    {
        public float WallHeight { get; set; }

        public RoomWallHeightCommand()
        {
            SetTitle(Globalization.GetText("Change All Wall Heights ..."));
            SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            global::MoDraw.UIForm form = new global::MoDraw.UIForm();
            // Seeding the property before the form opens gives the combo box a starting value. The
            // form is handed this object and the property name as a string, so that string must
            // keep matching WallHeight.
            WallHeight = GetDefaultWallHeight();
            var choices = global::MoDraw.Choice.CreateDimensionsFloat(0, 250f, 1);
            form.AddComboBox(this, "WallHeight", "Wall", "Wall Height", choices);

            if (!form.Open())
                return;

            foreach (Wall wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                wall.WallHeight = WallHeight;
            }

            // Besides every existing wall, the room's own WallHeight is set to the chosen value.
            MoDrawMain.Instance.Project.CurrentRoom.WallHeight = WallHeight;
        }

        private static bool CheckEnabled()
        {
            return MoDrawMain.Instance.GetView() == MoDrawViewEnum.Room;
        }

        private static float GetDefaultWallHeight()
        {
            // Returns the first wall's height. With no walls the loop never runs and 96 is
            // returned.
            foreach (Wall wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                return wall.WallHeight;
            }

            return 8 * 12; //8 feet
        }
    }
}
