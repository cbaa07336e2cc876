/*
 * Heavy-duty plain box variant of the QSF shelf that keeps the inherited drawing, quoting and
 * rendering and changes only settings and support. It uses eighth-inch formatting, a thickness and
 * height of 1 and a position offset of -0.25. It offers back-to-back and cabinet-style hooked
 * supports, always reports hooked support, and takes its prefix from the inherited
 * GetPrefixWith2Folds.
 */
using ProductsNET;
using AlsaRo.SmartShelf;
using Tortatia.Products.Shared;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QRSF Heavey Duty Plain Box Shelf
    /// </summary>
    public class QRSFSmartShelfShelf : QSFSmartShelfShelf
    {
        public const string Id = "QRSF";

        public QRSFSmartShelfShelf()
        {
            // These assignments run after the QSF constructor, so they replace the name, code and
            // sizes it set.
            Format8th = true;
            PrivateName = "QRSF Heavy Duty Plain Box Shelf";
            PrivateShortName = Id;
            PrivateDescription = "HEAVY DUTY PLAIN BOX SHELF";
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
