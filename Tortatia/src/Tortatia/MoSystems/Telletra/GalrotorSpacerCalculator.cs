/*
 * Adds one spacer per gap between adjacent sections, i.e. the section count minus one (e.g. 3 for
 * a 4-section carriage), only for Galrotor shelving on the new carriage type.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public class GalrotorSpacerCalculator
	{
		public static void Calculate(BOM BOM, Carriage carriage)
		{
			// Spacers are added only for Galrotor on the new carriage type.
			if (!(carriage.ShelvingId == "Galrotor") || !carriage.System.NewCarriage())
			{
				return;
			}
			int count = carriage.Sections.Count - 1;
			if (carriage.IsDoubleFace)
			{
				BOM.AddProduct(count, "19.200.417.01", "", "", Material.MaterialEnum.Normal);
				return;
			}
			BOM.AddProduct(count, "19.200.417.01", "", "", Material.MaterialEnum.Normal);
		}
	}
}
