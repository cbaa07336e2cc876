/*
 * Copies one room from a project of the default user into the current room. The project is opened
 * under the default user, its rooms are listed, and the picked room is copied over the current
 * one.
 */
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Utils.Core;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Menus
{
    public class FileImportRoomCommand : MenuCommand
    {
        public FileImportRoomCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Import.Room"));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            RoomListForm importRoom = new RoomListForm();
            GenericCollection<Project> projects = new GenericCollection<Project>();

            // Switches to the default user so the list shows the user's own projects; the previous
            // user comes back once the chosen project is read or the list is cancelled.
            string user = MoDrawMain.Instance.GetCurrentUser();
            MoDrawMain.Instance.SetDefaultUser();            
            ProjectListForm projectForm = new ProjectListForm();

            if (projectForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                MoDrawMain.Instance.SetOtherUser(user);
                return;
            }

            projects.Add(MoDrawMain.Instance.OpenProject(projectForm.Project));
            MoDrawMain.Instance.SetOtherUser(user);

            // Only the single opened project is offered, with both flags false where the project
            // import passes true.
            importRoom.Initialize(projects, false, false);

            if (importRoom.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            Room r = importRoom.GetSelectedRoom();

            // The room list can be confirmed with no room selected. Nothing is copied in that
            // case.
            if (r == null)
                return;

            MoDrawMain.Instance.Project.CurrentRoom.CopyRoom(r);

            MoDrawMain.Instance.ZoomFitAll();
        }
    }
}
