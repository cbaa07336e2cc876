/*
 * Runs an export only when the project validates or the user may export anyway. The export step
 * itself is empty here and is supplied by subclasses such as TextExport. A shared helper derives a
 * file name from the project name.
 */
using System.IO;

using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    public class MoMoneyExport
    {
        public void Export(Project Project)
        {
            // Because of ||, CanExport is asked only when Validate returns false.
            if (Project.Validate() || MoClientAccess.CanExport())
            {
                ExportProject(Project);
            }
        }

        /// <summary>
        /// Replaces each invalid file-name character with '_'; for example "Plan A/B" becomes "Plan
        /// A_B".
        /// </summary>
        public static string GetExportFileName(Project Project)
        {
            string fileName = Project.Name;
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            foreach (char c in invalidFileNameChars)
            {
                fileName = fileName.Replace(c, '_');
            }
            return fileName;
        }

        protected virtual void ExportProject(Project Project)
        {
        }
    }
}
