/*
 * Plain box QSF shelf that is 1-1/8 thick and always has a center back stop. Its name and
 * description include the formatted thickness, it offers back-to-back and cabinet-style hooked
 * supports, and it builds its own product code from depth, width and a suffix.
 */
using AlsaRo.SmartShelf;
using ProductsNET;
using Foundation;
using Tortatia.MoMoney;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QSF11 Plain Box Shelf 1-1/8;
    /// </summary>
    public class QSF11SmartShelfShelf : QSFSmartShelfShelf
    {
        public const string Id = "QSF11";
        protected override bool HasAlwaysCenterBackStop
        {
            get
            {
                return true;
            }
        }

        public QSF11SmartShelfShelf()
        {
            // Thickness is set first because the name and description are built from it; the short
            // name stays as the QSF constructor set it.
            PrivateThickness = 1.125F;
            PrivateName = "QSF11 Plain Box Shelf " + Globalization.FormatMeasure(PrivateThickness);
            PrivateDescription = "PLAIN BOX SHELF " + Globalization.FormatMeasure(PrivateThickness);
            ImageLink = "Tortatia/Resources/Shelves/QSF.png";
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> available_shelf_supports = new GenericCollection<ShelfSupportOption>();
            available_shelf_supports.Add(ShelfSupportOption.BackToBackHooked());
            available_shelf_supports.Add(ShelfSupportOption.CabinetStyleHooked());
            return available_shelf_supports;
        }

        protected override  string ProductCode()
        {
            // 2B depends on depth alone. A depth of 24 gives QSF2B11., then width, a dot, depth
            // and the suffix from SmartShelfShelving.GetSuffix; a depth of 18 gives QSF11.
            var extraBAC = Shelf.Depth >= 20F ? "2B" : "";
            var suffix = SmartShelfShelving.GetSuffix(PrivateShortName, Shelf);
            return BOM.Format("QSF{0}11.{1:8TH}.{2:8TH}{3}",
                    extraBAC,
                    Shelf.Width,
                    Shelf.Depth,
                    suffix);
        }
    }
}
