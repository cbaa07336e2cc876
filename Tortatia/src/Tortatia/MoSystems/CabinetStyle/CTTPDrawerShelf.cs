/*
 * Configures the CTTP sliding frame shelf by filling the inherited name, short name, CS.TP product
 * code pattern, description, 9.75 thickness and image fields; it sets no extra zone thickness.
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
	public class CTTPDrawerShelf : GenericTPDrawerShelf
	{
		public CTTPDrawerShelf()
		{
			PrivateName = "CTTP SLIDING FRAME FOR PENDAFLEX";
			PrivateShortName = "CTTP";
			PrivateProductCode = "CS.TP/{0:00}.{1:00}";
			PrivateDescription = "SLIDING FRAME FOR PENDAFLEX";
			PrivateThickness = 9.75F;
			ImageLink = "Tortatia/Resources/Shelves/QSTP.png";
		}

		/// <summary>
		/// Returns a new single-item collection on each call, offering only the cabinet-style
		/// hooked support.
		/// </summary>
		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			GenericCollection<ShelfSupportOption> shelfSupportOption = new GenericCollection<ShelfSupportOption>();
			shelfSupportOption.Add(ShelfSupportOption.CabinetStyleHooked());
			return shelfSupportOption;
		}
	}
}
