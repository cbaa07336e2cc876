/*
 * Plain QS shelf that is 1-1/8 thick. Its name and description include the formatted thickness, it
 * offers back-to-back and cabinet-style hooked supports, and it builds its own product code.
 */
using ProductsNET;
using AlsaRo.SmartShelf;
using Foundation;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QS11 Plain Shelf 1-1/8;
    /// </summary>
    public class QS11SmartShelfShelf : QSSmartShelfShelf
    {
        public const string Id = "QS11";

        public QS11SmartShelfShelf()
        {
            // Thickness is set first because the name and description are built from it; the short
            // name is not set here, so it stays as the QS constructor left it.
            PrivateThickness = 1.125F;
            PrivateName = "QS11 Plain Shelf " + Globalization.FormatMeasure(PrivateThickness);
            PrivateDescription = "PLAIN SHELF " + Globalization.FormatMeasure(PrivateThickness);
            ImageLink = "Tortatia/Resources/Shelves/QS.png";
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> available_shelf_supports = new  GenericCollection<ShelfSupportOption>();
            available_shelf_supports.Add(ShelfSupportOption.BackToBackHooked());
            available_shelf_supports.Add(ShelfSupportOption.CabinetStyleHooked());
            return available_shelf_supports;
        }

        protected override string ProductCode()
        {
            // 2B depends on depth alone. A depth of 24 gives QS2B11., then width, a dot, depth and
            // the suffix; a depth of 18 gives QS11. followed by the same parts.
            var extraBAC = Shelf.Depth >= 20F ? "2B" : "";
            var suffix = SmartShelfShelving.GetSuffix(PrivateShortName, Shelf);
            return BOM.Format("QS{0}11.{1:8TH}.{2:8TH}{3}",
                    extraBAC,
                    Shelf.Width,
                    Shelf.Depth,
                    suffix);
        }
    }
}
