/*
 * Maps a carriage width to the widest aisle allowed for it. It uses a fixed table of three width
 * ranges, built once in the private constructor and shared through the static Instance.
 */
using Utils.Core;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalAisle
    {
        public static readonly ElectricalAisle Instance = new ElectricalAisle();

        private class AisleDescription
        {
            public readonly VRange CarriageWidth;
            public readonly float MaxAisleWidth;

            public AisleDescription(VRange carriageWidth, float maxAisleWidth)
            {
                CarriageWidth = carriageWidth;
                MaxAisleWidth = maxAisleWidth;
            }
        }

        /// <summary>
        /// Entries are checked in insertion order, so the first range that contains the width wins.
        /// </summary>
        private readonly GenericCollection<AisleDescription> AisleDescriptions;

        private ElectricalAisle()
        {
            GenericCollection<AisleDescription> descriptions = new GenericCollection<AisleDescription>();
            descriptions.Add(new AisleDescription(new VRange(0, 24), 40));
            descriptions.Add(new AisleDescription(new VRange(25, 36), 55));
            descriptions.Add(new AisleDescription(new VRange(37, 48), 64));
            AisleDescriptions = descriptions;
        }

        /// <summary>
        /// Example: a width of 30 lies in 25–36 and returns 55. A width in no range, such as 60,
        /// falls through the loop and returns 0.
        /// </summary>
        public float GetMaxAisleWidth(float carriageWidth)
        {
            foreach(AisleDescription node in AisleDescriptions)
            {
                if (node.CarriageWidth.IsBetween(carriageWidth))
                {
                    return node.MaxAisleWidth;
                }
            }
            return 0;
        }
    }
}
