/*
 * Saves the current project under a dealer picked in DealerListForm, using the SaveProject
 * overload that takes a dealer. Cancelling the dialog leaves Result false and changes nothing.
 */
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class FileSaveToCommand : MenuCommand
    {
        protected Project CurrentProject => MoDrawMain.Instance.Project;

        public FileSaveToCommand()
        {
            SetTitle(Globalization.GetText("Save Copy To ..."));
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

            // IsNew is cleared and KeepOpportunity is called before the save, so both take effect
            // even if SaveProject then fails.
            CurrentProject.IsNew = false;

            CurrentProject.KeepOpportunity();

            bool result = MoDrawMain.Instance.SaveProject(CurrentProject, DealerListForm.Dealer);
            Result = result;
            CurrentProject.InitializeCaption();
        }
    }
}
