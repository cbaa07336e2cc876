/*
 * Defines a tray drawer without a lock. It sets its own naming, product code format, description,
 * image and code name, and offers a single drawer height of 2 with back-to-back hooked support
 * only.
 */
using Utils.Core;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTrayNoLockDrawerShelf : GenericTrayDrawerShelf
    {
        public static readonly string ID = "QS.TRAYNL";

        public QSTrayNoLockDrawerShelf()
        {
            PrivateShortName = ID;
            PrivateName = "QS.TRAYNL WITHOUT LOCK";
            // The three 8TH placeholders take three shelf dimensions as formatted by the
            // bill-of-materials formatter; their order depends on the caller.
            PrivateProductCode = "QS.TRAYNL.{0:8TH}.{1:8TH}.{2:8TH}";
            PrivateDescription = "QS.TRAYNL WITHOUT LOCK";
            ImageLink = "Tortatia/Resources/Shelves/QS.TRAYs.png";
            // The code name is the same string as the short name.
            CodeName = ID;
        }

        public override GenericCollection<float> GetAvailableDrawerHeights()
        {
            var Heights = new GenericCollection<float>();
            // 2 is the only drawer height, so the height is effectively fixed.
            Heights.Add(2.00f);
            return Heights;
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var List = new GenericCollection<ShelfSupportOption>();
            // Back-to-back hooked is the only support option offered.
            List.Add(ShelfSupportOption.BackToBackHooked());
            return List;
        }
    }
}
