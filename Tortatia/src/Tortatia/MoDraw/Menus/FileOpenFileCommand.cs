/*
 * Opens a .modraw document from disk. After the save prompt, a file dialog starting on the desktop
 * picks the file, and its bytes are read whole and passed to the main instance's Open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Utils.Core;

namespace Tortatia.MoDraw.Menus
{
    public class FileOpenFileCommand : MenuCommand
    {
        /// <summary>
        /// Read on every access, so it follows whatever project the main instance currently holds.
        /// </summary>
        protected Project CurrentProject
        {
            get { return MoDrawMain.Instance.Project; }
        }

        public FileOpenFileCommand()
        {
            SetTitle("Open From File ...");
            SetIcon(MoDrawResources.Icons_16x16_OpenFileIcon);
        }

        protected override void OnAction()
        {
            FileSaveCommand.AskToSaveCurrentProject();
            
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            OpenFileDialog d = new OpenFileDialog
            {
                Filter = "MoDraw Document (*.modraw)|*.modraw",
                InitialDirectory = folder
            };

            if (d.ShowDialog() != DialogResult.OK)
                return;

            MoDrawMain.Instance.Open(File.ReadAllBytes(d.FileName));

            MoDrawMain.Instance.Redraw();
        }
    }
}
