/*
 * Adds the distance-sensor option for one mobile carriage to a quote. Inside the OptDistanceSensor
 * option block, marked included, it adds the sensor parts and then the sensor cables sized from
 * the carriage's dimensions. The master carriage gets one extra sensor and one extra cable on top
 * of those every carriage receives.
 */
using System;
using Tortatia.MoDraw;
using MoDraw;
using Tortatia.Products.Shared;
using static Foundation.UnitSystem;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class Sensor : Product {
		public MobileCarriage MobileCarriage { get; set; }


		public static Sensor Create(MobileCarriage carriage){
			return new Sensor{
				MobileCarriage = carriage
			};
		}

		public static Sensor Create60(MobileCarriage carriage) {
			return new Sensor {
				MobileCarriage = carriage
			};
		}

		public override void Calculate(Quote quote)
		{
			quote.BeginOption(SafeRAKOpts.OptDistanceSensor);
			quote.SetIncluded(true);

			quote.Paint("", ()=>{
				quote.Save();
				quote.SetCategory("Electrical");
				if (this.MobileCarriage.Master)
					quote.AddProduct(1, "SR32.POS.SENSOR.BLF.CBL71");

				quote.AddProduct(1, "SR32.POS.SENSOR.BLF.CBL72");

				quote.Restore();
			});
			CalculateSensorWire(quote);
			// EndOption closes the block opened above, so the cables added by CalculateSensorWire
			// fall inside the option.
			quote.EndOption();
		}

		
		public void CalculateSensorWire(Quote quote)
		{
			double dimL = MobileCarriage.GetLeftDistance();
			double dimM = MobileCarriage.GetLeftDistance();
			Property<double> dimN = MobileCarriage.FlueSpacer2;
			double dimO = MobileCarriage.TandemWidth2;
			double carriageLength = MobileCarriage.GetLength();
			int sectionsCount = MobileCarriage.Trolleys.Count;
			// With dimL = dimM = 30, dimP = 48 + 30 + 30 = 108.
			double dimP = (24.0 * 2) + dimL + dimM;
			double dimQ = (30.0 * 2) + dimL + dimM + dimN + 24;

			// Lengths are divided by 12 and rounded up to whole numbers, so 108 gives 9 and 110
			// gives 10.
			double length1 = System.Math.Ceiling(dimP / 12);
			double length2 = System.Math.Ceiling(dimQ / 12);
			
			quote.Save();
			quote.SetCategory("Electrical / Wires");

			if (this.MobileCarriage.Master)
				quote.AddProduct(1, "SR32.EW1.CBL71A.{0:000}", length1);

			quote.AddProduct(1, "SR32.EW1.CBL72A.{0:000}", length2);
			quote.Restore();

		}
	}
}
