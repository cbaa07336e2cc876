/*
 * Heavy-duty plain variant of the QS shelf that keeps the inherited behavior and changes only
 * settings, image and support. It uses eighth-inch formatting, a thickness and height of 1 and a
 * position offset of -0.25. It offers back-to-back and cabinet-style hooked supports, always
 * reports hooked support, and takes its prefix from the inherited GetPrefixWith2Folds.
 */
using ProductsNET;
using AlsaRo.SmartShelf;
using Tortatia.MoMoney;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QRS Heavey Duty Plain Shelf
    /// </summary>
    public class QRSSmartShelfShelf : QSSmartShelfShelf
    {
        public const string Id = "QRS";

        public QRSSmartShelfShelf()
        {
            // These assignments run after the QS constructor, so they replace the name, code,
            // sizes and image it set.
            Format8th = true;
            PrivateName = "QRS Heavy Duty Plain Shelf";
            PrivateShortName = Id;
            PrivateDescription = "HEAVY DUTY PLAIN SHELF";
            PrivateThickness = 1F;
            PrivateHeight = 1F;
            PrivatePositionOffset = -0.25F;
            ImageLink = "Tortatia/Resources/Shelves/QRSSH.png";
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
