/*
 * Models a heavy-duty slotted box shelf on top of the QSC shelf. It turns on eighth-inch
 * formatting and sets thickness and height to 1. It offers back-to-back or cabinet-style hooked
 * support, always reports HOOKED, and takes its prefix from the inherited two-fold rule.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
	public class QRSCSmartShelfShelf : QSCSmartShelfShelf
	{
		public const string Id = "QRSC";

		public QRSCSmartShelfShelf()
		{
			Format8th = true;
			PrivateName = "QRSC Heavy Duty Slotted Box Shelf";
			PrivateShortName = Id;
			PrivateDescription = "HEAVY DUTY SLOTTED BOX SHELF";
			PrivateThickness = 1.0F;
			PrivateHeight = 1.0F;
			PrivatePositionOffset = -0.25F;
			ImageLink = "Tortatia/Resources/Shelves/QSC.png";
		}

		public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
		{
			var options = new GenericCollection<ShelfSupportOption>();
			options.Add(ShelfSupportOption.BackToBackHooked());
			options.Add(ShelfSupportOption.CabinetStyleHooked());
			return options;
		}
		public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType SupportType)
		{ return ShelfSupport.SupportType.HOOKED; }
		
		/// <summary>
		/// Overrides the parent prefix so the product code follows GetPrefixWith2Folds.
		/// </summary>
		protected override string GetPrefix()
		{
			return GetPrefixWith2Folds();
		}
	}
}
