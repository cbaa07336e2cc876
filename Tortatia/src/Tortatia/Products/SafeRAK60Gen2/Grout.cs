/*
 * Adds grout bags to a quote, sized from the summed widths of the system's rails. The length one
 * bag covers depends on the rail type, and rail types other than Embedded and Seismic add nothing.
 */
using System;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class Grout : Product
	{
		public SafeRAK60Gen2 SafeRAK { get; set; }

		public static Grout Create(SafeRAK60Gen2 safeRAK)
		{
			return new Grout
			{
				SafeRAK = safeRAK
			};
		}

		public override void Calculate(Quote quote)
		{
			switch (SafeRAK.RailType)
			{
				case Rail.RailTypeEnum.Embedded:
				{
					CalculateBag(quote, 37.2);
					break;
				}
				case Rail.RailTypeEnum.Seismic:
				{
					CalculateBag(quote, 56.400000000000006);
					break;
				}
			}
		}

		private void CalculateBag(Quote quote, double lengthBag)
		{
			if (SafeRAK.NoGrout)
				return;

			var length = 0.0;
			foreach (var rail in SafeRAK.Rails)
			{
				length += rail.Width;
			}
			// Bags are rounded up and then two are added. For example, Embedded rails totalling
			// 100 give 100 / 37.2 = 2.69, which rounds up to 3, plus 2 for 5 bags.
			var totalBags = (int)Math.Ceiling(length / lengthBag);
			totalBags += 2;
			quote.AddProduct(totalBags, "C10.312.002");
		}
	}
}
