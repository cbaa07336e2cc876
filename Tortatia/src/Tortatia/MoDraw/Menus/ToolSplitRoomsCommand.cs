/*
 * Menu command that exports rooms of the open project, one at a time, as separate projects. For
 * each room the user confirms, it clones the project. In the copy it drops every room with a
 * different name, along with the bill-of-materials entries tied to those rooms' parent systems,
 * and then saves the trimmed copy under a derived name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class ToolSplitRoomsCommand : MenuCommand
    {

        public ToolSplitRoomsCommand()
        {
            SetTitle("Split Rooms ...");
            // The enabled state is read once, when the command is built.
            SetEnabled(MoClient.MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            Project project = MoDrawMain.Instance.Project;

            foreach (var room in project.Rooms)
            {
                // Each room gets its own Yes/No prompt. Answering No skips that room and moves on
                // to the next.
                if (MessageBox.Show("Do you want to export Room " + room.RoomName(), "Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Works on a clone so the open project is never altered. As for every loaded
                    // project, the copy's BOM is bound to the copy; Rebind re-links the copy's
                    // references to its own objects.
                    var splitProject = MoDrawSerializer.Instance.Clone(project);
                    splitProject.UpdateQuoteBinding();
                    splitProject.Rebind();


                    // Rooms and materials are gathered into lists first and removed only after the
                    // loops, so neither collection changes while it is being enumerated.
                    var roomsToRemove = new List<Room>();
                    // Holds the parent system names of the rooms being removed. Materials whose
                    // SystemName appears here are dropped from the copy's BOM below.
                    var parentSystemsToKeep = new List<string>();

                    foreach (var r in splitProject.Rooms)
                    {
                        // Rooms are matched by name, so every room in the clone that has the
                        // chosen room's name is kept and all others are removed.
                        if (r.RoomName(splitProject) != room.RoomName())
                        {
                            roomsToRemove.Add(r);
                            foreach (var systemRef in r.Systems)
                            {
                                var parentSystemRef = systemRef.GetParentSystemRef(splitProject);
                                var parentSystemRefName = parentSystemRef.GetName(splitProject);
                                if (!parentSystemsToKeep.Contains(parentSystemRefName))
                                {
                                    parentSystemsToKeep.Add(parentSystemRefName);
                                }
                            }

                        }
                    }

                    var materials = new List<Material>();
                    foreach (var material in splitProject.BOM.Materials)
                    {
                        if (parentSystemsToKeep.Contains(material.SystemName))
                        {

                            materials.Add(material);
                        }
                    }

                    foreach (var r in roomsToRemove)
                    {
                        splitProject.Rooms.Remove(r);
                    }

                    foreach (var material in materials)
                    {
                        splitProject.BOM.Materials.Remove(material);
                    }

                    // For example, exporting room B of a project named Plant gives a copy holding
                    // only room B, saved as "Plant - Room B".
                    splitProject.Name = $"{project.Name} - Room {room.RoomName()}";
                    MoDrawMain.Instance.SaveProject(splitProject);
                }
            }
        }
    }
}
