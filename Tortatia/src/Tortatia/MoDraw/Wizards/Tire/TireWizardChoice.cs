/*
 * Holds the values gathered by the tire wizard. TireType is a stored-object name that CreateSystem
 * and TireWizardInfos look up.
 */
namespace Tortatia.MoDraw.Wizards.Tire
{
	public class TireWizardChoice
	{
        public float SpaceWidth { get; set; }
        public float SpaceLength { get; set; }
		public float SpaceHeight { get; set; }
        public int Levels { get; set; }
        public int TireCount { get; set; }
        public string TireType { get; set; }
	}
}
