/*
 * Holds a variable-length list of QuadraL section lengths plus a depth, exposing single slots
 * through the named properties Section0 to Section10 and the length through Count. Named accessors
 * let callers bind to one slot by property name, as QuadraLSectionsProperty does; Build replaces
 * the whole list at once.
 */
using System;
using System.Linq;
using Utils.Core;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLSections
    {
        public GenericCollection<float> Sections = new GenericCollection<float>();

        public float Depth;

        public int Count
        {
            get   { return Sections.Count; }
            // Growing pads the list with zeros up to the new count before SetSize is applied, so
            // raising Count from 2 to 4 adds two 0 entries.
            set
            {
                while (Sections.Count < value)
                {
                    Sections.Add(0);
                }

                Sections.SetSize(value);
            }
        }

        public float Section0
        {
            get{ return GetSection(0); }
            set{ SetSection(0, value); }
        }

        public float Section1
        {
            get { return GetSection(1); }
            set { SetSection(1, value); }
        }

        public float Section2
        {
            get { return GetSection(2); }
            set { SetSection(2, value); }
        }

        public float Section3
        {
            get { return GetSection(3); }
            set { SetSection(3, value); }
        }

        public float Section4
        {
            get { return GetSection(4); }
            set { SetSection(4, value); }
        }

        public float Section5
        {
            get { return GetSection(5); }
            set { SetSection(5, value); }
        }

        public float Section6
        {
            get { return GetSection(6); }
            set { SetSection(6, value); }
        }

        public float Section7
        {
            get { return GetSection(7); }
            set { SetSection(7, value); }
        }

        public float Section8
        {
            get { return GetSection(8); }
            set { SetSection(8, value); }
        }

        public float Section9
        {
            get { return GetSection(9); }
            set { SetSection(9, value); }
        }

        public float Section10
        {
            get { return GetSection(10); }
            set { SetSection(10, value); }
        }

        /// <summary>
        /// Replaces the depth and all lengths; the list ends up as long as the given array,
        /// whatever Count was before.
        /// </summary>
        public void Build(
            float    depth, 
            float[]   sections)
        {
            this.Depth = depth;
            this.Sections.Clear();

            foreach (float section in sections)
                this.Sections.Add(section);
        }

        private float GetSection(int index)
        {
            return this.Sections.GetSafe(index);
        }

        private void SetSection(int index, float value)
        {
            // A write to an index that is not present is ignored instead of growing the list, so
            // only Count or Build change its length.
            if (this.Sections.Exists(index))
                this.Sections[index] = value;
        }
    }
}
