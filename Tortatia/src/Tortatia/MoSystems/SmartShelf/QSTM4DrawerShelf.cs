/*
 * Defines the QSTM4 4-inch multipurpose drawer on the GenericTM4DrawerShelf base. The constructor
 * supplies its name, product code template, thickness, image and the shared QSTM code name. The
 * only override limits mounting to back-to-back hooked.
 */
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTM4DrawerShelf : GenericTM4DrawerShelf
    {
        public const string Id = "QSTM4";

        public QSTM4DrawerShelf()
        {
            PrivateName = "QSTM4 4\" HIGH DRAWER";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TM040.{0:8TH}.{1:8TH}.{1:8TH}";
            PrivateDescription = "MULTIPURPOSE DRAWER";
            // The 3.75 thickness plus the 0.25 extra zone thickness add up to 4, the height in the
            // drawer's name.
            PrivateThickness = 3.75f;
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QS.TM4.png";
            CodeName = "QSTM"; // the legacy format didn't suffix the drawer height
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> optionCollection = new GenericCollection<ShelfSupportOption>();
            // Back-to-back hooked is the only mounting option offered.
            optionCollection.Add(ShelfSupportOption.BackToBackHooked());
            return optionCollection;
        }
    }
}
