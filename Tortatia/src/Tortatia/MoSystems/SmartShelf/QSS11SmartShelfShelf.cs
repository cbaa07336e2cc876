/*
 * Defines the QSS11 slotted shelf, a 1.125-thick variant of QSS. It keeps all of QSS's pricing,
 * product, drawing and render behavior and changes only the name, description, image, mounting
 * options and product code. PrivateShortName is not reassigned, so it keeps QSS from the base
 * constructor, and that value is the key passed for the code suffix.
 */
using Foundation;
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using ProductsNET;
using Utils.Core;
using Tortatia.MoMoney;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSS11SmartShelfShelf : QSSSmartShelfShelf
    {
        public const string Id = "QSS11";

        public QSS11SmartShelfShelf()
        {
            // Thickness must be set first, because the name and description below format it into
            // their text.
            PrivateThickness = 1.125f;
            PrivateName = "QSS11 Slotted Shelf " + Foundation.Globalization.FormatMeasure(PrivateThickness);
            PrivateDescription= "SLOTTED SHELF " + Foundation.Globalization.FormatMeasure(PrivateThickness);
            ImageLink = "Tortatia/Resources/Shelves/QSS.png";
        }

        /// <summary>
        /// Returns the available ShelfSupportOption for this SmartShelfShelf.
        /// </summary>
        /// <returns>ShelfSupportOptions</returns>
        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> optionCollection = new GenericCollection<ShelfSupportOption>();
            // Only hooked mountings are offered, unlike the supported-only options of the heavy
            // duty variants.
            optionCollection.Add(ShelfSupportOption.BackToBackHooked());
            optionCollection.Add(ShelfSupportOption.CabinetStyleHooked());
            return optionCollection;
        }

        /// <summary>
        /// Returns the product code for this shelf.
        /// </summary>
        /// <returns>Product code</returns>
        protected override string ProductCode()
        {
            // Depths of 20 or more insert 2B after QSS: depth 24 gives a code starting QSS2B11.,
            // while depth 18 gives QSS11.
            var depthPrefix = Shelf.Depth >= 20 ? "2B" : "";

            string suffix = SmartShelfShelving.GetSuffix(PrivateShortName, Shelf);
            return BOM.Format("QSS{0}11.{1:8TH}.{2:8TH}{3}", depthPrefix, Shelf.Width, Shelf.Depth, suffix);
        }
    }
}
