/*
 * Adds one wire cable to the quote for each carriage section flagged HasMotor, numbering the
 * cables 1, 2, and so on in the part code. Each length in feet (distance / 12) grows with the
 * cumulative section length and the number of sections passed.
 */
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class Motor : Product
	{
		public MobileCarriage MobileCarriage { get; set; }

		public override void Calculate(Quote quote)
		{
			double fixeddistance = 36;

			double leftdistance = this.MobileCarriage.GetLeftDistance();
			double currentlength = 0;
			double numberoftrolleys = 0;
			var indexx = 0;

			foreach (var section in this.MobileCarriage.Sections)
			{
				currentlength = currentlength + section.Length;
				numberoftrolleys++;
				if (section.HasMotor)
				{
					// Example: leftdistance 20 and a first section of length 100 give 36 + 20 +
					// 100 + 40 + 18 = 214, and 214 / 12 = 17.8 prints as "018".
					var distance = fixeddistance + leftdistance + currentlength + (2 * leftdistance) + (numberoftrolleys * 18);
					indexx++;
					quote.Save();
					quote.SetCategory("Electrical / Wires");
					quote.AddProduct(1, "SR32.EW.CBL12{0}A.{1:000}", indexx, distance / 12);
					quote.Restore();
				}
			}
		}

		public static Motor Create(MobileCarriage carriage)
		{
			return new Motor
			{
				MobileCarriage = carriage
			};
		}
	}
}
