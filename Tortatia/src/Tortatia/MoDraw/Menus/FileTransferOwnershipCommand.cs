/*
 * Moves the current project to a dealer chosen in DealerListForm. It deletes the project through
 * MoDrawMain, saves it under the chosen dealer, and only when that save succeeds switches to that
 * user and reopens the project by name. If the save fails, Result is false and nothing after the
 * save runs. Cancelling the dialog stops before the delete.
 */
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class FileTransferOwnershipCommand : MenuCommand
    {
        protected Project CurrentProject => MoDrawMain.Instance.Project;

        public FileTransferOwnershipCommand()
        {
            SetTitle(Globalization.GetText("Transfer Ownership ..."));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {
            Save();
        }

        protected void Save()
        {
            DealerListForm form = new DealerListForm();
            Result = false;
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            CurrentProject.IsNew = false;

            MoDrawMain.Instance.DeleteProject();

            bool result = MoDrawMain.Instance.SaveProject(CurrentProject, DealerListForm.Dealer);
            Result = result;
            if (!result)
            {
                return;
            }

            MoDrawMain.Instance.SetOtherUser(DealerListForm.Dealer);
            MoDrawMain.Instance.OpenProject(CurrentProject.Name);

            CurrentProject.InitializeCaption();
        }
    }
}
