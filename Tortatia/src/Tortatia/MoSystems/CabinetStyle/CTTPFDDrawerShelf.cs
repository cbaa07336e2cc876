/*
 * Configures the CTTPFD sliding frame with a keyed-different drawer front through inherited
 * fields: names, the CT.TPFD pattern with two two-digit placeholders, description, 11.75 thickness
 * plus 0.25 extra zone thickness, and image.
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
	public class CTTPFDDrawerShelf : GenericTPFDDrawerShelf
	{
		public CTTPFDDrawerShelf()
		{
			PrivateName = "CTTPFD SLIDING FRAME WITH DRAWER FRONT (KEYED DIFFERENT)";
			PrivateShortName = "CTTPFD";
			PrivateProductCode = "CT.TPFD/{0:00}.{1:00}";
			PrivateDescription = "SLIDING FRAME WITH DRAWER FRONT (KEYED DIFFERENT)";
			PrivateThickness = 11.75F;
			PrivateExtraZoneThickness = 0.25F;
			ImageLink = "Tortatia/Resources/Shelves/QSTPFD.png";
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
