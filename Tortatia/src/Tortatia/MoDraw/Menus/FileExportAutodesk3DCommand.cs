/*
 * Exports the current room as a 3D DWG. A save dialog opens on the desktop with a name built from
 * the room, and the factory writes the file while the room renders into the drawer it supplies.
 */
using System;
using System.Windows.Forms;
using Foundation.Platform;
using Tortatia.MoDraw.Main;
using Utils.Core;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileExportAutodesk3DCommand : MenuCommand
    {
        public FileExportAutodesk3DCommand()
        {
            SetTitle(Foundation.Globalization.GetText("Export DWG 3D ..."));
        }

        protected override void OnAction()
        {
            Room r = MoDrawMain.Instance.Project.CurrentRoom;
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // For a room named Kitchen the proposal is "Room - Kitchen.dwg", and GetValidFileName
            // is applied to that whole string.
            string filename = FileService.GetValidFileName("Room - " + r.RoomName() + ".dwg");

            SaveFileDialog s = new SaveFileDialog
            {
                FileName = filename,
                Filter = "Autodesk DWG 3D (*.dwg)|*.dwg",
                InitialDirectory = folder,
            };

            if (s.ShowDialog() != DialogResult.OK)
                return;

            Factory.SaveAutodesk(s.FileName, drawer => r.Render(drawer));
        }
    }
}
