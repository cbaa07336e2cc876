using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// One upright frame of a frame section: its depth across the carriage, its height, and what
    /// the bill of materials needs to pick its part (welded or bolted, seismic, closure panels).
    /// A frame taller than MaxHeight is made of a base frame of BaseHeight and an extension on top.
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// Number of closure panels on the frame: one for each section beside it that the closing
        /// partitions close.
        /// </summary>
        public enum ClosurePanelEnum
        {
            None,
            One,
            Two
        }

        public const float BaseHeight = 96f;
        public const float MaxSingleHeight = 117f;
        public const float MaxBackToBackHeight = 119f;

        public ClosurePanelEnum ClosurePanel;
        public float Depth;
        public float Height;
        public float MaxHeight = MaxSingleHeight;
        public bool Seismic;
        public int SeismicZone;
        public bool Welded;

        public bool IsExtended => Height > MaxHeight;

        public Frame GetBaseFrame()
        {
            return IsExtended ? Copy(BaseHeight) : this;
        }

        /// <summary>
        /// The extension above the base frame, or null when the frame is made in one piece.
        /// </summary>
        public Frame GetExtFrame()
        {
            return IsExtended ? Copy(Height - BaseHeight) : null;
        }

        /// <summary>
        /// Heights of the pieces a frame of the given height is made of: itself up to
        /// maxFrameHeight, else a base of 96 and the rest above it (120 with a maximum of 117 gives
        /// 96 and 24).
        /// </summary>
        public static List<float> GetHeights(float height, float maxFrameHeight)
        {
            if (height > maxFrameHeight)
            {
                return new List<float> { BaseHeight, height - BaseHeight };
            }

            return new List<float> { height };
        }

        private Frame Copy(float height)
        {
            return new Frame
            {
                ClosurePanel = ClosurePanel,
                Depth = Depth,
                Height = height,
                MaxHeight = MaxHeight,
                Seismic = Seismic,
                SeismicZone = SeismicZone,
                Welded = Welded
            };
        }
    }
}
