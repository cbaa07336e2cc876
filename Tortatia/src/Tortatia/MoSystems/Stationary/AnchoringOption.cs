/*
 * Holds the anchoring counts and the kit mode that AnchoringKitCalculator reads to choose seismic
 * or non-seismic kits.
 */
namespace Tortatia.MoSystems.Stationary
{
    public class AnchoringOption
    {
        public enum AnchoringTypeEnum
        {
            Default,
            AlwaysSeismic,
            AlwaysNonSeismic
        }

        public int Count;
        public int FloorCount;
        public int WallCount;
        public AnchoringTypeEnum AnchoringType;
    }
}
