using System;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Builds the upright frames of a carriage: a frame section at each end of every section, as
    /// tall as the taller of the sections beside it.
    /// </summary>
    public static class FrameService
    {
        public static FrameCollection Build(Carriage carriage)
        {
            return Build(carriage.Sections);
        }

        public static FrameCollection Build(IEnumerable<Section> sections)
        {
            var collection = new FrameCollection();
            collection.Sections.AddRange(sections);

            int count = collection.Sections.Count;
            if (count == 0)
            {
                return collection;
            }

            for (int index = 0; index <= count; index++)
            {
                Section before = index > 0 ? collection.Sections[index - 1] : null;
                Section after = index < count ? collection.Sections[index] : null;
                collection.Add(Build(before, after, index == 0, index == count));
            }

            float maxHeight = collection.GetMaxFrameHeight();
            foreach (FrameSection frameSection in collection)
            {
                foreach (Frame frame in frameSection.Frames)
                {
                    frame.MaxHeight = maxHeight;
                }
            }

            return collection;
        }

        private static FrameSection Build(Section before, Section after, bool isFirst, bool isLast)
        {
            // The layout across the carriage follows the section that starts at the frame; the
            // closing frame after the last section follows the last section.
            Section section = after ?? before;
            BaseSystem system = section.GetSystem();

            float height = Math.Max(
                before?.ShelvingHeight.Value ?? 0f,
                after?.ShelvingHeight.Value ?? 0f);

            var closurePanel = GetClosurePanel(system, before != null, after != null, isFirst, isLast);

            var frameSection = new FrameSection();
            int frameCount = section.IsBackToBack() ? 2 : 1;
            for (int i = 0; i < frameCount; i++)
            {
                frameSection.Frames.Add(new Frame
                {
                    ClosurePanel = closurePanel,
                    Depth = section.GetShelfDepth(),
                    Height = height,
                    Seismic = system.SeismicZone.Value >= 3,
                    SeismicZone = system.SeismicZone.Value,
                    Welded = system.GeneralOption.WeldedFrames
                });
            }

            return frameSection;
        }

        /// <summary>
        /// All frames are closed when the system asks for closure panels (all partitions, or a
        /// seismic zone of 3 and up); front and rear partitions close the first and last frames,
        /// rear ones the last only. A closed frame takes a panel for each section beside it.
        /// </summary>
        private static Frame.ClosurePanelEnum GetClosurePanel(BaseSystem system, bool hasBefore, bool hasAfter, bool isFirst, bool isLast)
        {
            bool closed = system.HasClosurePanel();

            var partitions = system.GeneralOption.ClosingPartitions;
            if (!closed && partitions != null && partitions.Exists)
            {
                switch (partitions.Kind)
                {
                    case ClosingPartitionOption.ClosingPartitionEnum.BOTH:
                        closed = isFirst || isLast;
                        break;

                    case ClosingPartitionOption.ClosingPartitionEnum.REAR:
                        closed = isLast;
                        break;
                }
            }

            if (!closed)
            {
                return Frame.ClosurePanelEnum.None;
            }

            return hasBefore && hasAfter ? Frame.ClosurePanelEnum.Two : Frame.ClosurePanelEnum.One;
        }
    }
}
