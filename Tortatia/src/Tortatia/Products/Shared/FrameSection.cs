using System;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The frames standing side by side across the carriage at one end of a section: one frame, or
    /// one a face for back-to-back sections.
    /// </summary>
    public class FrameSection
    {
        public GenericCollection<Frame> Frames = new GenericCollection<Frame>();

        /// <summary>
        /// Brackets that tie the frames of the section together, one between two neighbours.
        /// </summary>
        public int Bracket => Math.Max(0, Frames.Count - 1);
    }
}
