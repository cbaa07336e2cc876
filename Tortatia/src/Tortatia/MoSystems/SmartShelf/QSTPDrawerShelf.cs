/*
 * Defines a sliding frame product with a fixed depth list, back-to-back hooked support only, and a
 * choice of 13 or 16 for the drawer depth. Validate warns when the shelf depth is exactly 15.
 */
using System.Collections.Generic;
using Utils.Core;
using Foundation;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTPDrawerShelf : GenericTPDrawerShelf
    {
        public const string Id = "QSTP";

        public QSTPDrawerShelf()
        {
            PrivateName = "QSTP SLIDING FRAME FOR PENDAFLEX";
            PrivateShortName = Id;
            PrivateProductCode = "QS.TP/{0:00}.{1:00}";
            PrivateDescription = "SLIDING FRAME FOR PENDAFLEX";
            // Fixed thickness for the sliding frame.
            PrivateThickness = 9.75f;
            ImageLink = "Tortatia/Resources/Shelves/QSTP.png";
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            yield return 13.00f;
            yield return 15.00f;
            // Depth 15 can be chosen here, but Validate flags it with a warning.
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
            // Exact float comparison. Only a depth of precisely 15 triggers the warning; 13 and
            // every other offered depth pass silently.
            if (Shelf.Depth != 15)
                return;

            MessageManager.Instance.AddWarning(Globalization.GetText("Minimum of 16\" depth is required for pendaflex legal size folder."));
        }

        protected override List<float> GetDrawerDepths()
        {
            // The drawer depths offered for this frame; 18 is not included here.
            return new List<float> { 13, 16 };
        }
    }
}
