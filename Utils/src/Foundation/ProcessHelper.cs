/*
 * Opens files and links through the shell with the program associated with them. OpenStream first
 * writes a stream to a file in the user's Personal folder and then opens that file maximized.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Utils.Core;

namespace Foundation
{
    public static class ProcessHelper
    {
        public static void OpenFile(string filename)
        {
            // UseShellExecute opens a document through its file association rather than running it
            // as an executable; any error reaches the caller.
            Process.Start(new ProcessStartInfo(filename){UseShellExecute = true});
        }

        public static void OpenFileMaximized(string fileName)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Any failure to start is swallowed, so the caller gets no signal that nothing opened.
            try
            {

                startInfo.FileName = fileName;
                startInfo.WindowStyle = ProcessWindowStyle.Maximized;
                startInfo.UseShellExecute = true;
                Process process = Process.Start(startInfo);
            }
            catch (Exception)
            {
            }
        }

        public static void OpenStream(Stream stream, string filename)
        {
            // The file keeps the given name inside the Personal folder.
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), filename);
            FileService.ExtractToFile(stream, file);
            OpenFileMaximized(file);
        }

        public static void OpenUrl(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url){UseShellExecute = true});
            }
            catch (Exception)
            {
                // On failure the user sees an error dialog showing the URL instead of an
                // exception.
                MessageBox.Show("Untable to open the link\n\n\t" + url + "\n\nPlease contact Tortatia.", "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
    }
}
