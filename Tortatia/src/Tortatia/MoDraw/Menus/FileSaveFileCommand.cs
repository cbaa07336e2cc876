/*
 * Exports the current project to a local .modraw file chosen in a save dialog that opens on the
 * user's desktop. The bytes come from SaveContent, without going through MoDrawMain.SaveProject.
 */
using System.Windows.Forms;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class FileSaveFileCommand : MenuCommand
    {
        protected Project CurrentProject => MoDrawMain.Instance.Project;

        public FileSaveFileCommand()
        {
            SetTitle(Globalization.GetText("Save To File ..."));
        }

        protected override void OnAction()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

            var dialog = new SaveFileDialog
            {
                Filter = "MoDraw Document (*.modraw)|*.modraw",
                InitialDirectory = folder
            };

            // Any result other than OK, such as Cancel, writes nothing.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // WriteAllBytes replaces any file already at the chosen path.
            System.IO.File.WriteAllBytes(dialog.FileName, CurrentProject.SaveContent());
        }
    }
}
