/*
 * Adds one plate part in Color, with the part number chosen by Type.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class MadixPlate : Product
    {
		public enum TypeEnum
        {
			 Left,
			 Right,
			 Double,
			 Center,
		}

		public TypeEnum Type { get; set; }
		public String Color { get; set; }

		public override void Calculate(BOM quote)
		{
			// A Type value outside the four named cases adds nothing.
			switch (Type)
			{
				case TypeEnum.Left:
					quote.AddProduct(1, "SR32.307.025", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
					break;
				case TypeEnum.Right:
					quote.AddProduct(1, "SR32.307.026", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
					break;
				case TypeEnum.Double:
					quote.AddProduct(1, "SR32.307.028", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
					break;
				case TypeEnum.Center:
					quote.AddProduct(1, "SR32.331.002", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
					break;
			}

		}
	}
}
