/*
 * Opens the pictures dialog: a ContentForm is initialized and then shown modally. The entry's
 * enabled state comes from MoClientAccess.CanEditDocument.
 */
using Tortatia.MoDraw.Main;
using Tortatia.MoClient;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
    public class FilePicturesCommand: MenuCommand
    {
        public FilePicturesCommand()
        {
            SetTitle(Foundation.Globalization.GetText("Pictures ..."));            
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void OnAction()
        {

            ContentForm f = new ContentForm();
            f.Initialize();
            f.ShowDialog();
        }
    }
}
