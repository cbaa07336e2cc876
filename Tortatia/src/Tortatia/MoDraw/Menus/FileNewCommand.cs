/*
 * Starts a new project under the default user, once the save prompt allows it. The canvas is
 * redrawn in either case.
 */
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FileNewCommand : MenuCommand
    {
        public FileNewCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.New"));
            SetIcon(MoDrawResources.Icons_16x16_NewDocumentIcon);
            SetToolTip(Foundation.Globalization.GetText("MoDrawForm.File.New.ToolTip"));
        }

        protected override void OnAction()
        {
            // When AskToSaveCurrentProject(true) returns false, the open project stays as it is.
            if (FileSaveCommand.AskToSaveCurrentProject(true))
            {                
                MoDrawMain.Instance.SetDefaultUser();
                MoClientProxy.Instance.OpenProject("");
                MoDrawMain.Instance.NewProject();
            }

            MoDrawMain.Instance.Redraw();
        }
    }
}
