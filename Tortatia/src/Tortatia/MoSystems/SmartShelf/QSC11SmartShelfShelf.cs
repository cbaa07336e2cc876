/*
 * Slotted box QSC shelf that is 1-1/8 thick. It always has a center back stop, includes the
 * formatted thickness in its name and description, offers back-to-back and cabinet-style hooked
 * supports, and builds its own product code.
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
    /// Smart Class: QSC11 Plain Shelf 1-1/8;
    /// </summary>
    public class QSC11SmartShelfShelf : QSCSmartShelfShelf
    {
        public const string Id = "QSC11";
        protected override bool HasAlwaysCenterBackStop
        {
            get
            {
                return true;
            }
        }

        public QSC11SmartShelfShelf()
        {
            // Thickness is set first because the name and description are built from it; the short
            // name stays as the QSC constructor set it.
            PrivateThickness = 1.125F;
            PrivateName = "QSC11 Slotted Box Shelf " + Globalization.FormatMeasure(PrivateThickness);
            PrivateDescription = "SLOTTED BOX SHELF " + Globalization.FormatMeasure(PrivateThickness);
            ImageLink = "Tortatia/Resources/Shelves/QSC.png";

        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> available_shelf_supports = new GenericCollection<ShelfSupportOption>();
            available_shelf_supports.Add(ShelfSupportOption.BackToBackHooked());
            available_shelf_supports.Add(ShelfSupportOption.CabinetStyleHooked());
            return available_shelf_supports;
        }

        protected override string ProductCode()
        {
            // 2B depends on depth alone. A depth of 20 or more gives QSC2B11., then width, a dot,
            // depth and the suffix from SmartShelfShelving.GetSuffix; shallower shelves give
            // QSC11.
            var extraBAC = Shelf.Depth >= 20F ? "2B" : "";
            var suffix = SmartShelfShelving.GetSuffix(PrivateShortName, Shelf);
            return BOM.Format("QSC{0}11.{1:8TH}.{2:8TH}{3}",
                    extraBAC,
                    Shelf.Width,
                    Shelf.Depth,
                    suffix);
        }
    }
}
