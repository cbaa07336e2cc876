/*
 * Turns a run length into a count of grout bags and adds it as one line.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class Grout : Product
	{
		public double Length { get; set; } 
		public double LengthPerBag { get; set; } 

		public override void Calculate(BOM quote)
		{
			// Partial bags round up, then two more are added: Length 400 with LengthPerBag 196.8
			// gives Ceiling(2.03) = 3, so 5 bags.
			int bags = (int)Math.Ceiling(Length / LengthPerBag);
			bags += 2;

			quote.AddProduct(bags, "C10.312.002", "", "", Material.MaterialEnum.Normal);
		}
	}
}
