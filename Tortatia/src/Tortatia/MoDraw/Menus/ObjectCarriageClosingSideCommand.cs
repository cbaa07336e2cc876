/*
 * Submenu that groups the automatic, left and right closing-side choices for a selected carriage.
 * It is enabled only when MoClientAccess allows editing the document.
 */
using Tortatia.MoClient;
using Utils.UI;
using Foundation;

namespace Tortatia.MoDraw.Menus
{
    public class ObjectCarriageClosingSideCommand : MenuCommand
    {
        public ObjectCarriageClosingSideCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Object.Carriage.ClosingSide"));
            SetEnabled(MoClientAccess.CanEditDocument);

            Append(new ObjectCarriageClosingSideAutoCommand());
            Append(new ObjectCarriageClosingSideLeftCommand());
            Append(new ObjectCarriageClosingSideRightCommand());
        }
    }
}
