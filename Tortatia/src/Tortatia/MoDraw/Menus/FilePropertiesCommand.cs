/*
 * Opens the project page through ShowMoMoney and then redraws. Both steps run only if
 * FileSaveCommand.SaveBeforeMoMoney returns true.
 */
using Tortatia.MoDraw.Main;
using Tortatia.MoClient;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FilePropertiesCommand: MenuCommand
    {
        public FilePropertiesCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.ProjectProperties"));            
        }

        protected override void OnAction()
        {

            if (!FileSaveCommand.SaveBeforeMoMoney())
                return;

            MoDrawMain.Instance.ShowMoMoney(PageEnum.Project);
            MoDrawMain.Instance.Redraw();
        }
    }
}
