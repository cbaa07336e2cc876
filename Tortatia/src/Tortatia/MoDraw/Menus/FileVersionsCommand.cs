/*
 * Lets the user pick a stored version in ProjectVersionsForm, opens it by dealer, project name and
 * version, and then redraws. Cancelling the dialog leaves the open project as it is.
 */
using System;
using System.Windows.Forms;
using Tortatia.MoMoney;
using Tortatia.MoDraw.Main;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class FileVersionsCommand : MenuCommand
    {
        public FileVersionsCommand()
        {
            SetTitle(Globalization.GetText("Versions ..."));
        }

        protected override void OnAction()
        {
            ProjectVersionsForm dialog = new ProjectVersionsForm();

            dialog.Initialize();

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ProjectDescription description = dialog.GetSelectedProject();

            MoDrawMain.Instance.OpenProjectVersion(description.Dealer, description.Project, description.Version);
            MoDrawMain.Instance.Redraw();
        }
    }
}
