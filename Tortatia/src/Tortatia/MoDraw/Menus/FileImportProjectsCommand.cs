/*
 * Merges rooms from another dealer's projects into the open project. The picked dealer is the
 * active user while several projects are opened and rebound. Rooms picked from them are appended
 * to the current project, and a No to the BOM question copies their materials too. The user saved
 * at the start is set again at the end, on every normal return.
 */
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.Core;
using Utils.UI;
using Tortatia.MoMoney;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Menus
{
    public class FileImportProjectsCommand : MenuCommand
    {
        public FileImportProjectsCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Import.Projects"));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            DealerListForm dlf = new DealerListForm();
            RoomListForm importRoom = new RoomListForm();

            GenericCollection<Project> projects = new GenericCollection<Project>();

            string user = MoDrawMain.Instance.GetCurrentUser();

            if (dlf.ShowDialog() == DialogResult.OK)
            {
                // This value is read again just before the switch, so the user restored at the end
                // is the one active right before the dealer was set.
                user = MoDrawMain.Instance.GetCurrentUser();
                MoDrawMain.Instance.SetOtherUser(DealerListForm.Dealer);

                ProjectListForm plf = new ProjectListForm();

                plf.SetMultiSelect();
                
                if (plf.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    foreach (string projectName in plf.SelectedProjects)
                    {
                        Project p = MoDrawMain.Instance.OpenProject(projectName);
                        // Each project is rebound right after it is opened, before its rooms are
                        // offered in the room list.
                        p.RebindProject();
                        projects.Add(p);
                    }

                    importRoom.Initialize(projects, true, true);

                    if (importRoom.ShowDialog() == DialogResult.OK)
                    {
                        foreach (RoomListForm.RoomItem item in importRoom.Rooms)
                        {
                            foreach (SystemRef s in item.Room.Systems)
                            {
                                // Root indexes are shifted by the number of main systems already
                                // in this project. With 3 main systems, an imported index 0
                                // becomes 3.
                                s.RootSystemIndex += MoDrawMain.Instance.Project.GetMainSystems().Count;
                            }

                            MoDrawMain.Instance.Project.Rooms.Add(item.Room);
                        }

                        System.String message = Foundation.Globalization.GetText("Do you want MoDraw to refresh the BOM ?");
                        System.String title = Foundation.Globalization.GetText("MoDraw");
                        // A No keeps the source BOMs. Their materials are added to this BOM, and
                        // the modified flag is set here if any source BOM was modified.
                        if (MessageBox.Show(message, title, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            foreach (Project p in projects)
                            {
                                if (p.BOM.Modified)
                                {
                                    MoDrawMain.Instance.Project.BOM.Modified = true;
                                }

                                foreach (Material m in p.BOM.Materials)
                                {
                                    // If the source project finds a system by the material's name,
                                    // the material takes the name that system reports. Otherwise
                                    // the name stays as it was.
                                    SystemRef s = p.GetSystemFromName(m.SystemName);
                                    if (s != null)
                                    {
                                        m.SystemName = s.GetName();
                                    }

                                    MoDrawMain.Instance.Project.BOM.Add(m);
                                }
                            }
                        }
                    }

                    // The project and the canvas are rebound, fitted and redrawn whenever projects
                    // were picked, even if the room list was cancelled.
                    Cursor.Current = Cursors.Default;
                    MoDrawMain.Instance.Project.Rebind();
                    MoDrawMain.Instance.RebindCanvas();
                    MoDrawMain.Instance.ZoomFitAll();
                    MoDrawMain.Instance.Redraw();
                }
            }

            MoDrawMain.Instance.SetOtherUser(user);
        }
    }
}
