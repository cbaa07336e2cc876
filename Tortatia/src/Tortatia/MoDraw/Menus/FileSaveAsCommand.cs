/*
 * Save-as variant of the save command. It inherits the base save flow and fills two hooks: it
 * keeps the opportunity before saving, and NeedNewName returns true in every case.
 */
using System.IO;
using Tortatia.MoClient;
using Utils.UI;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.MoMoney;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Menus
{
    public class FileSaveAsCommand : FileSaveCommand
    {
        public FileSaveAsCommand()
        {
            SetTitle(Foundation.Globalization.GetText("MoDrawForm.File.SaveAs"));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        protected override void BeforeSave()
        {
            CurrentProject.KeepOpportunity();
        }

        protected override bool NeedNewName()
        {
            return true;
        }
    }
}
