/*
 * Heavy-duty slotted variant of the QSS shelf that keeps the inherited behavior and changes only
 * settings and support. It uses eighth-inch formatting, a thickness and height of 1 and a position
 * offset of -0.25. It offers back-to-back and cabinet-style hooked supports, always reports hooked
 * support, and takes its prefix from the inherited GetPrefixWith2Folds.
 */
using ProductsNET;
using AlsaRo.SmartShelf;
using Tortatia.Products.Shared;
using Foundation.Canvas;
using Tortatia.MoMoney;
using Foundation.Drawing3D;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QRSS Heavey Duty Slotted Shelf
    /// </summary>
    public class QRSSSmartShelfShelf : QSSSmartShelfShelf
    {
        public const string Id = "QRSS";

        public QRSSSmartShelfShelf()
        {
            // These assignments run after the QSS constructor, so they replace the name, code and
            // sizes it set.
            Format8th = true;
            PrivateName = "QRSS Heavy Duty Slotted Shelf";
            PrivateShortName = Id;
            PrivateDescription = "HEAVY DUTY SLOTTED SHELF";
            PrivateThickness = 1F;
            PrivateHeight = 1F;
            PrivatePositionOffset = -0.25F;
        }

        #region "010. SUPPORT OPTIONS"
        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> available_shelf_supports = new GenericCollection<ShelfSupportOption>();
            available_shelf_supports.Add(ShelfSupportOption.BackToBackHooked());
            available_shelf_supports.Add(ShelfSupportOption.CabinetStyleHooked());
            return available_shelf_supports;
        } // Function
        public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType SupportType)
        {
            // Returns HOOKED for any requested type.
            return ShelfSupport.SupportType.HOOKED;
        }
        #endregion

        protected override string GetPrefix()
        {
            return GetPrefixWith2Folds();
        }
    }
}
