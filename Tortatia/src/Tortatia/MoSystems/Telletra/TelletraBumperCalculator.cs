/*
 * Adds bumper parts to a BOM for one carriage. The part number comes from the bumper size and the
 * system's mechanical safety brake setting, and the quantity comes either from the carriage length
 * or from the caller. A near-zero bumper size adds nothing.
 */
using Foundation;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using Tortatia.Products.Shared;
using System;

namespace Tortatia.MoSystems.Telletra
{
public class TelletraBumperCalculator
{
	public static void CalculateBumper(BOM quote, Carriage carriage, float bumperSize)
	{
		if (bumperSize.AlmostZero())		
			return;

		var carriageLength = carriage.CarriageLength.Value.Length;
		var newBumpers = carriage.System.NewCarriage();
		
		var count = GetBumperCount(carriageLength);
		var product = GetBumperProduct(carriage, bumperSize, newBumpers);

		quote.AddProduct(count, product, "");
	}

	public static void CalculateBumper(BOM quote, Carriage carriage, float bumperSize, int count)
	{
		if (bumperSize.AlmostZero())		
			return;
        
        // This overload always builds the MOCBUMPS form, whatever carriage.System.NewCarriage()
        // would return.
        var product = GetBumperProduct(carriage, bumperSize, true);

        quote.AddProduct(count, product, "");
	}

	private static int GetBumperCount(float carriageLength)
	{
		var l = carriageLength;
		// For example, a length of 200 is not above 360 but is above 180, so it gets 3 bumpers;
		// 180 itself gets 2.
		if (l > 30 * 12) return 4;
		if (l > 15 * 12) return 3;
		return 2;
	}

	private static String GetBumperProduct(Carriage carriage, float bumperSize, bool newBumpers)
	{
		var mechanicalSafetyBrake = HasMechanicalSafetyBrake(carriage);
		var bumperSizeCode = GetBumperSize(bumperSize);
		// The ".MS" suffix is only used on the MOCBUMPS part; the BUMPS part leaves out the brake
		// setting.
		var suffix = mechanicalSafetyBrake ? ".MS" : "";
		if (newBumpers)
			return "MOCBUMPS." + bumperSizeCode + suffix;
		return "BUMPS." + bumperSizeCode;
	}

	private static bool HasMechanicalSafetyBrake(Carriage carriage)
	{
		return TelletraSystem.HasMechanicalSafetyBrake(carriage.System);
	}

	private static String GetBumperSize(float bumperSize)
	{
		// A size of about 2 is coded as 1.875 before it is formatted in eighths.
		if (bumperSize.AlmostEqualsTo(2))
			return Measure.Format8th(1.875f);
		return Measure.Format8th(bumperSize);
	}
}
}
