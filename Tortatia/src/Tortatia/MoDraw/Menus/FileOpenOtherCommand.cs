/*
 * Opens a project of another dealer. The dealer is the active user while its projects are listed.
 * The original user is set back for the save prompt, and the dealer is set again for Open. A
 * cancelled list or a failed Open leaves the original user active.
 */
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileOpenOtherCommand : MenuCommand
    {
        public FileOpenOtherCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.OpenOther"));
        }

        protected override void OnAction()
        {
            DealerListForm dlf = new DealerListForm();

            if (dlf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string user = MoDrawMain.Instance.GetCurrentUser();
            MoDrawMain.Instance.SetOtherUser(DealerListForm.Dealer);

            ProjectListForm plf = new ProjectListForm();

            if (plf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MoDrawMain.Instance.SetOtherUser(user);
                FileSaveCommand.AskToSaveCurrentProject();

                MoDrawMain.Instance.SetOtherUser(DealerListForm.Dealer);
                if (!MoDrawMain.Instance.Open(plf.Project))
                    MoDrawMain.Instance.SetOtherUser(user);
                    
                MoDrawMain.Instance.Redraw();
            }
            else MoDrawMain.Instance.SetOtherUser(user);
        }
    }
}
