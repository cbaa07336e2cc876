using Utils.UI;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus
{
    /// <summary>
    /// Opens one of the user's own projects.
    /// </summary>
    public class FileOpenCommand : MenuCommand
    {
        public FileOpenCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Open"));
            SetIcon(MoDrawResources.Icons_16x16_OpenFileIcon);
            SetToolTip(Foundation.Globalization.GetText("MoDrawForm.File.Open.ToolTip"));
        }

        protected override void OnAction()
        {
            FileSaveCommand.AskToSaveCurrentProject();

            // Goes back to the default user so another dealer's project list is not shown; the
            // previous user comes back if the list is cancelled or opening fails.
            string user = MoDrawMain.Instance.GetCurrentUser();
            MoDrawMain.Instance.SetDefaultUser();
            ProjectListForm p = new ProjectListForm();

            if (p.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                MoDrawMain.Instance.SetOtherUser(user);
                return;
            }
            
            if (!MoDrawMain.Instance.Open(p.Project))
                MoDrawMain.Instance.SetOtherUser(user);

            MoDrawMain.Instance.Redraw();
        }
    }
}
