/*
 * Adds a single plate line of quantity one in Color under a fixed part number.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class OtherPlate : Product
    {
		public String Color { get; set; }
		public override void Calculate(BOM quote)
		{
			quote.AddProduct(1, "SR32.307.XXX", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}
	}
}
