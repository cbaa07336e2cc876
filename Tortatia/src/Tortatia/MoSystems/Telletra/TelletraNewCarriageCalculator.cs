using System.Linq;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Telletra
{
public class TelletraNewCarriageCalculator
{
	private const float BREAK_LENGTH = 12 * 8;

	public static void CalculateBreak(BOM BOM, Carriage carriage)
	{
		var sections = CreateBreakSections(carriage.CarriageLength.Value.Length + 1.25f);

		foreach (var l in sections)
			CalculateBrakeSection(BOM, carriage, l);

		// With three sections this gives 4; a single section gives 0.
		var count = 2 * (sections.Count - 1);
		BOM.AddProduct(count, "23.621.405.01", "", carriage.System.GetCarriageColor());
		BOM.AddProduct(4, "00.320.031.01", "", carriage.System.GetCarriageColor());

		var bolts = 0;
		var n = carriage.CarriageLength.Value.Length;
		// Lengths up to 180 get 1, lengths above 180 and below 396 get 2, and 396 or more gets 3.
		if (n <= 15 * 12) bolts = 1;
		if (n > 15 * 12 && n < 33 * 12) bolts = 2;
		if (n >= 33 * 12) bolts = 3;
		BOM.AddProduct(bolts, "BRK_MECH", "");
	}

	private static void CalculateBrakeSection(BOM BOM, Carriage carriage, float length)
	{
		// The "T2" suffix applies only when the system is a TelletraSystem with TargetSafetyBrake
		// set.
		var targetSuffix = (carriage.System as TelletraSystem)?.TargetSafetyBrake ?? false ? "T2" : "";
		// The section length is formatted in eighths through the "{0:000}{1:0}" pattern into the
		// part number.
		var partNumber = "00.320.434." + Measure.Format8th("{0:000}{1:0}", length) + targetSuffix;
		var color = carriage.System.GetCarriageColor();

		BOM.AddProduct(2, partNumber, "", color);
	}

	public static System.Collections.Generic.List<float> CreateBreakSections(float length)
	{
		return MathService.SplitSections(length, BREAK_LENGTH, 12).ToList();
	}
}
}
