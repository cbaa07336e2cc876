/*
 * Collapses an ordered list of section widths into runs of equal width and reports each run's
 * width and count by index. Each query rebuilds the runs from the current Sections list, so
 * nothing is cached between calls.
 */
using Utils.Data;
using System;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class SectionsDisposition
    {
        public GenericCollection<float> Sections = new GenericCollection<float>();
        
        /// <summary>
        /// Returns 0 when GetSafe gives no group for the index.
        /// </summary>
        public int GetGroupQuantity(int groupIndex)
        {
            return GetSectionGroups().GetSafe(groupIndex)?.Quantity ?? 0;
        }            

        public float GetGroupWidth(int groupIndex)
        {
            return GetSectionGroups().GetSafe(groupIndex)?.Width ?? 0;
        }

        /// <summary>
        /// Groups consecutive equal widths only. Example: widths 30, 30, 36, 30 give (30, 2), (36,
        /// 1) and (30, 1). The first group starts with the first width and Quantity 0; the loop's
        /// first pass matches that width, so the first section is counted there like every other
        /// one.
        /// </summary>
        private GenericCollection<SectionGroup> GetSectionGroups()
        {
            GenericCollection<SectionGroup> list = new GenericCollection<SectionGroup>();
            SectionGroup group = new SectionGroup(); 
            float previousSectionWidth = Sections.First;

            //Add the first one anyway
            list.Add(group);
            group.Width = previousSectionWidth;

            foreach (float sectionWidth in Sections)
            {
                //New section width found
                if (!previousSectionWidth.Equals(sectionWidth))
                {
                    group = new SectionGroup();
                    list.Add(group);
                    group.Quantity = 0;
                    group.Width = sectionWidth;
                    previousSectionWidth = sectionWidth;
                }

                //Increment quantity with the same section width
                group.Quantity++;
            }

            return list;
        }

        public class SectionGroup
        {
            public int Quantity;
            public float Width;
        }
    }
}
