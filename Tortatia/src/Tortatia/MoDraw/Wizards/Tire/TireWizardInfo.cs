/*
 * One table row, pairing a tire type name and shelving height with the level count it gives.
 */
namespace Tortatia.MoDraw.Wizards.Tire
{
	public class TireWizardInfo
	{
		public string TireType { get; set; }
		public float ShelvingHeight { get; set; }
		public int Levels { get; set; }
	}
}
