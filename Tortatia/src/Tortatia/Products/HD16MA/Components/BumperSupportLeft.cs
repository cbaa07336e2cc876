/*
 * Adds one left bumper support to the quote in Color. MechanicalSafetyBrake picks which of two
 * part numbers is used. The support is never drawn or rendered.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class BumperSupportLeft : Product
	{
		public string Color { get; set; }
		public bool MechanicalSafetyBrake { get; set; }

		public override void Calculate(BOM quote)
		{
			if (MechanicalSafetyBrake)
			{
				quote.AddProduct(1, "SR32.117.002", "", Color, Material.MaterialEnum.Normal);
			}
			else
			{
				quote.AddProduct(1, "SR32.117.001", "", Color, Material.MaterialEnum.Normal);
			}
		}
	}
}
