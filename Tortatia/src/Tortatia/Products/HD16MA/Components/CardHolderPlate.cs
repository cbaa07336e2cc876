/*
 * Adds card holder plates to the quote in Color. The part number is built from Height and Width
 * through BOM.Format. DualAccess raises the quantity from one plate to two with the same number.
 */
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.HD16MA.Components
{
	public class CardHolderPlate : Product
	{
		/// <summary>
		/// Inches
		/// </summary>
		public double Height { get; set; }

		/// <summary>
		/// Inches
		/// </summary>
		public double Width { get; set; }

		public string Color { get; set; }

		public bool DualAccess { get; set; }

		// 4D.700.400.12.28

		public override void Calculate(BOM quote)
		{
			if (DualAccess)
			{
				quote.AddProduct(2, BOM.Format("4D.700.400.{0:8TH}.{1:8TH}", Height, Width), "", Color, Material.MaterialEnum.Normal);
			}
			else
			{
				quote.AddProduct(1, BOM.Format("4D.700.400.{0:8TH}.{1:8TH}", Height, Width), "", Color, Material.MaterialEnum.Normal);
			}
		}
	}
}
