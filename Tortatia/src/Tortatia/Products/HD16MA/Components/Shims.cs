/*
 * Adds a shim quantity derived from a run length.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class Shims : Product
	{
		public double Length { get; set; }
		public override void Calculate(BOM quote)
		{
			// Allows 0.29 per 12 units of length, rounded up: Length 480 gives 40 * 0.29 = 11.6,
			// so 12.
			int qty = Convert.ToInt32(Math.Ceiling((Length / 12) * .29));
			quote.AddProduct(qty, "D19.360.001", "", "");
		}
	}
}
