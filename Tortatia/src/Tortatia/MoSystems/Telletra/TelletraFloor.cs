/*
 * Holds a floor's position and size, with a rounding step for Height and a field-by-field copy.
 */
using Utils.Core;

namespace Tortatia.MoSystems.Telletra
{
public class TelletraFloor
{
	public float Height;
	public float Width;
	public float X;
	public float Y;

	public void Correct()
	{
		// Rounds Height down to an eighth, e.g. 10.3 × 8 = 82.4, floored to 82, then divided by 8
		// gives 10.25.
		Height = MathService.Floor(Height * 8) / 8f;
	}

	public TelletraFloor Clone() 
	{
		return new TelletraFloor
		{
			X = X,
			Y = Y,
			Width = Width,
			Height = Height
		};
	}
}
}
