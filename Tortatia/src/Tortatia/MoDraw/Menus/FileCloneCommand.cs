/*
 * Clones a project picked in the finder: it offers to save the open project first, then passes the
 * picked dealer and project to the main instance and redraws.
 */
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Tortatia.MoClient;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Menus
{
    public class FileCloneCommand : Utils.UI.MenuCommand
    {
        public FileCloneCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Clone"));
            SetIcon(MoDrawResources.documents);
        }

        protected override void OnAction()
        {
            FileSaveCommand.AskToSaveCurrentProject();

            ProjectDescription s = ProjectFinder.Show("Clone Project");
            // Null means no project was picked, so nothing is cloned or redrawn.
            if (s == null)
                return;

            Result = MoDrawMain.Instance.CloneProject(s.Dealer, s.Project);
            MoDrawMain.Instance.Redraw();
        }
    }
}
