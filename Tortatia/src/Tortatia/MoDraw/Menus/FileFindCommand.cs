using Tortatia.MoDraw.Main;
using Utils.UI;
using Tortatia.MoClient;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Menus
{
    /// <summary>
    /// Opens a project found by search, which may belong to another dealer.
    /// </summary>
    public class FileFindCommand : MenuCommand
    {
        public FileFindCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.Find"));
            SetIcon(MoDrawResources.document_search_result);
        }

        protected override void OnAction()
        {
            FileSaveCommand.AskToSaveCurrentProject();

            ProjectDescription s = ProjectFinder.Show("Open Project");
            if (s == null)
                return;

            string user = MoDrawMain.Instance.GetCurrentUser();
            // The dealer has to be the active user before Open can find the project.
            MoDrawMain.Instance.SetOtherUser(s.Dealer);
            // If opening fails, the previous user is restored so the session does not stay
            // switched to the other dealer.
            if(!MoDrawMain.Instance.Open(s.Project))
                MoDrawMain.Instance.SetOtherUser(user);
            
            MoDrawMain.Instance.Redraw();
        }
    }
}
