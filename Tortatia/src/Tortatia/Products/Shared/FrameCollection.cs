using System.Linq;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The frame sections of a run of sections, in order: one before each section and one after
    /// the last, so there is one more frame section than sections.
    /// </summary>
    public class FrameCollection : GenericCollection<FrameSection>
    {
        public GenericCollection<Section> Sections = new GenericCollection<Section>();

        /// <summary>
        /// The frame section that stands at the start of the section, or null when the section is
        /// not in the run.
        /// </summary>
        public FrameSection GetFromSection(Section section)
        {
            int index = Sections.IndexOf(section);
            return index < 0 ? null : this[index];
        }

        /// <summary>
        /// The tallest frame that is made in one piece: 119 when a frame section holds back-to-back
        /// frames, 117 otherwise.
        /// </summary>
        public float GetMaxFrameHeight()
        {
            return this.Any(x => x.Frames.Count > 1) ? Frame.MaxBackToBackHeight : Frame.MaxSingleHeight;
        }
    }
}
