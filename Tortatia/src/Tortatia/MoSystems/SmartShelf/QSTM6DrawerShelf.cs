/*
 * Defines the QSTM6 6-inch multipurpose drawer on the GenericTM6DrawerShelf base. The constructor
 * supplies its name, product code template, thickness, image and the shared QSTM code name. The
 * only override limits mounting to back-to-back hooked.
 */
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTM6DrawerShelf : GenericTM6DrawerShelf
    {
        public const string Id = "QSTM6";

        public QSTM6DrawerShelf()
        {
            PrivateName = "QSTM6 6\" HIGH DRAWER";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TM060.{0:8TH}.{1:8TH}.{1:8TH}";
            PrivateDescription = "MULTIPURPOSE DRAWER";
            // The 5.75 thickness plus the 0.25 extra zone thickness add up to 6, the height in the
            // drawer's name.
            PrivateThickness = 5.75f;
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QS.TM6.png";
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
