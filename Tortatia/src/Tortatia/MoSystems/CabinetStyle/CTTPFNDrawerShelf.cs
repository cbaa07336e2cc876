/*
 * Configures the CTTPFN sliding frame with a drawer front without lock through inherited fields:
 * names, the CT.TPFN pattern with two two-digit placeholders, description, 11.75 thickness plus
 * 0.25 extra zone thickness, and image.
 */
using Foundation.Data;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Utils.Core;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.CabinetStyle;

namespace Tortatia.MoSystems.CabinetStyle
{
	public class CTTPFNDrawerShelf : GenericTPFNDrawerShelf
	{
		public CTTPFNDrawerShelf()
		{
			PrivateName = "CTTPFN SLIDING FRAME WITH DRAWER FRONT WITHOUT LOCK";
			PrivateShortName = "CTTPFN";
			PrivateProductCode = "CT.TPFN/{0:00}.{1:00}";
			PrivateDescription = "SLIDING FRAME WITH DRAWER FRONT WITHOUT LOCK";
			PrivateThickness = 11.75F;
			PrivateExtraZoneThickness = 0.25F;
			ImageLink = "Tortatia/Resources/Shelves/QSTPFN.png";
		}

		/// <summary>
		/// Builds a fresh collection on each call, so callers can change it without affecting
		/// others; its only option is cabinet-style hooked.
		/// </summary>
		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			GenericCollection<ShelfSupportOption> shelfSupportOption = new GenericCollection<ShelfSupportOption>();
			shelfSupportOption.Add(ShelfSupportOption.CabinetStyleHooked());
			return shelfSupportOption;
		}
	}
}
