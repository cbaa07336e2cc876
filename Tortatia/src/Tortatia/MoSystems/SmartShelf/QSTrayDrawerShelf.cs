/*
 * Defines a tray drawer with a lock. It lists six drawer heights from 3 to 8 and offers only
 * back-to-back hooked support.
 */
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTrayDrawerShelf : GenericTrayDrawerShelf
    {
        /// <summary>
        /// Used both as the short name and as a public identifier.
        /// </summary>
        public static readonly string ID = "QS.TRAY";

        public QSTrayDrawerShelf()
        {
            PrivateShortName = ID;
            // Only the short name and display name are set here.
            PrivateName = "QS.TRAY WITH LOCK";
        }

        public override GenericCollection<float> GetAvailableDrawerHeights()
        {
            var Heights = new GenericCollection<float>();
            // Drawer heights from 3 to 8 in steps of 1.
            Heights.Add(3.00f);
            Heights.Add(4.00f);
            Heights.Add(5.00f);
            Heights.Add(6.00f);
            Heights.Add(7.00f);
            Heights.Add(8.00f);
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
