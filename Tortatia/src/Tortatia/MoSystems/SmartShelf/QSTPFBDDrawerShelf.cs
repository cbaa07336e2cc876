/*
 * Defines a keyed-different file drawer product. Calculate adds one bill-of-materials line per
 * shelf, using the product code built from the shelf width, the chosen drawer depth and the shelf
 * depth. Depths are a fixed list, only back-to-back hooked support is offered, the drawer depth is
 * 13 or 16, and Validate warns when the depth is exactly 15.
 */
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using System.Collections.Generic;
using Utils.Core;
using Foundation;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTPFBDDrawerShelf : GenericTPFBDDrawerShelf
    {
        public const string Id = "QSTPFBD";

        public QSTPFBDDrawerShelf()
        {
            PrivateName = "QSTPFBD FILE DRAWER (KEYED DIFFERENT)";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TPFBD/{0}.{1}.{2}";
            PrivateDescription = "FILE DRAWER (KEYED DIFFERENT)";
            // The 9.75 frame thickness plus 2, which gives 11.75.
            PrivateThickness = 9.75f + 2f;
            PrivateExtraZoneThickness = 0.25f;
            ImageLink = "Tortatia/Resources/Shelves/QSTPFBD.png";
        }

        public override void Calculate(BOM BOM, Section Section)
        {
            // Adds a quantity of 1 with the installation code for the given section and the
            // system's shelving colour.
            BOM.AddProduct(1, ProductCode(), GetInstallationCode(Section), System.GetShelvingColor());
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            yield return 13.00f;
            yield return 15.00f;
            // Depths of 13 and 15 can be chosen here, but only 15 produces the Validate warning.
            yield return 16.00f;
            yield return 18.00f;
            yield return 20.00f;
            yield return 24.00f;
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var List = new GenericCollection<ShelfSupportOption>();
            List.Add(ShelfSupportOption.BackToBackHooked());

            return List;
        }

        public override void Validate()
        {
            // Exact comparison against 15. Any other depth returns without a message.
            if (Shelf.Depth != 15)
                return;

            MessageManager.Instance.AddWarning(Globalization.GetText("Minimum of 16\" depth is required for pendaflex legal size folder."));
        }

        protected override string ProductCode()
        {
            // The three values fill the placeholders in the order width, drawer depth, shelf
            // depth, each formatted by Measure.Format8th.
            return string.Format(PrivateProductCode,
                Measure.Format8th(Shelf.Width),
                Measure.Format8th(GetDrawerDepth()),
                Measure.Format8th(Shelf.Depth));
        }

        protected override List<float> GetDrawerDepths()
        {
            // Only 13 and 16 are offered for this drawer, unlike the no-lock file drawer, which
            // adds 18.
            return new List<float> { 13, 16 };
        }
    }
}
