/*
 * Holds one rail's position and bearing width and splits the parent's total load by this rail's
 * share of all bearing widths. Parent must be set first, which InitializeRailLoads does.
 */
namespace Tortatia.LoadComputation
{
    /// <summary>
    /// Rail = Lisse ?
    /// </summary>
    public class RailLoad
    {
        public float BearingWidth;
        public int Index;
        public LoadComputation Parent;
        public float Position;

        public float Percent()
        {
            return BearingWidth / Parent.BearingWidth();
        }

        public float TotalLinearLoad()
        {
            // The load spread over BearingLength in inches, times 12 for a per-foot value: 1200
            // over 240 gives 60.
            return TotalLoad() / Parent.GetBearingLength() * 12;
        }

        public float TotalLoad()
        {
            return Parent.TotalLoad() * Percent();
        }
    }
}
