/*
 * Defines the QSTM12 12-inch multipurpose drawer on the GenericTM12DrawerShelf base. The
 * constructor supplies its name, product code template, thickness, image and the shared QSTM code
 * name. The only override limits mounting to back-to-back hooked.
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
    public class QSTM12DrawerShelf : GenericTM12DrawerShelf
    {
        public const string Id = "QSTM12";

        public QSTM12DrawerShelf()
        {
            PrivateName = "QSTM12 12\" HIGH DRAWER";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TM120.{0:8TH}.{1:8TH}.{1:8TH}";
            PrivateDescription = "MULTIPURPOSE DRAWER";
            // The 11.75 thickness plus the 0.25 extra zone thickness add up to 12, the height in
            // the drawer's name.
            PrivateThickness = 11.75f;
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QS.TM8.png";
            CodeName = "QSTM";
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
