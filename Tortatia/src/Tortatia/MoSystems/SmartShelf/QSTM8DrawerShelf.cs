/*
 * Defines the QSTM8 8-inch multipurpose drawer on the GenericTM8DrawerShelf base. The constructor
 * supplies its name, product code template, thickness, image and the shared QSTM code name. The
 * only override limits mounting to back-to-back hooked.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.SmartShelf;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTM8DrawerShelf : GenericTM8DrawerShelf
    {
        public const string Id = "QSTM8";

        public QSTM8DrawerShelf()
        {
            PrivateName = "QSTM8 8\" HIGH DRAWER";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TM080.{0:8TH}.{1:8TH}.{1:8TH}";
            PrivateDescription = "MULTIPURPOSE DRAWER";
            // The 7.75 thickness plus the 0.25 extra zone thickness add up to 8, the height in the
            // drawer's name.
            PrivateThickness = 7.75f;
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QS.TM8.png";
            CodeName = "QSTM"; // the legacy format didn't suffix the drawer height
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> optionCollection = new GenericCollection<ShelfSupportOption>();            
            // Back-to-back hooked is the only mounting option offered, the same single choice as
            // every other QSTM drawer shown.
            optionCollection.Add(ShelfSupportOption.BackToBackHooked());
            return optionCollection;
        }
    }
}
