/*
 * Describes a run as up to three groups, each a count of sections of one length. The constructor
 * always calls Compact, which packs non-empty groups to the front and merges neighbouring groups
 * of equal length. Description, Equals, Length and Sections therefore all see the normalised form.
 */
using System.Collections.Generic;

namespace Tortatia.MoMoney.Products.Telletra
{
    class SectionsArrangement
    {
        public int nbSec1;
        public int nbSec2;
        public int nbSec3;
        public float Sec1;
        public float Sec2;
        public float Sec3;

        public SectionsArrangement(int nbSec1, float Sec1, int nbSec2, float Sec2, int nbSec3, float Sec3)
        {
            this.nbSec1 = nbSec1;
            this.Sec1 = Sec1;
            this.nbSec2 = nbSec2;
            this.Sec2 = Sec2;
            this.nbSec3 = nbSec3;
            this.Sec3 = Sec3;
            Compact();
        }

        /// <summary>
        /// After Compact with non-negative counts, empty groups always sit at the end, so these
        /// three shapes cover every non-empty arrangement and an all-empty one gives an empty
        /// string; the output looks like "2x36, 1x24".
        /// </summary>
        public string Description()
        {
            if (nbSec1 > 0 & nbSec2 > 0 & nbSec3 > 0)
            {
                return string.Format("{0}x{1}, {2}x{3}, {4}x{5}", nbSec1, Sec1, nbSec2, Sec2, nbSec3, Sec3);
            }
            else if (nbSec1 > 0 & nbSec2 > 0 & nbSec3 == 0)
            {
                return string.Format("{0}x{1}, {2}x{3}", nbSec1, Sec1, nbSec2, Sec2);
            }
            else if (nbSec1 > 0 & nbSec2 == 0 & nbSec3 == 0)
            {
                return string.Format("{0}x{1}", nbSec1, Sec1);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Compares all six normalised fields, so arrangements that differ only in where their
        /// empty groups were given compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.nbSec1 == ((SectionsArrangement)obj).nbSec1 & this.Sec1 == ((SectionsArrangement)obj).Sec1 & this.nbSec2 == ((SectionsArrangement)obj).nbSec2 & this.Sec2 == ((SectionsArrangement)obj).Sec2 & this.nbSec3 == ((SectionsArrangement)obj).nbSec3 & this.Sec3 == ((SectionsArrangement)obj).Sec3;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// For 2x36 and 1x24 this gives 2 * 36 + 1 * 24 = 96.
        /// </summary>
        public float Length()
        {
            return nbSec1 * Sec1 + nbSec2 * Sec2 + nbSec3 * Sec3;
        }

        /// <summary>
        /// Expands the groups in order: 2x36 and 1x24 give [36, 36, 24].
        /// </summary>
        public List<float> Sections()
        {
            var aList = new List<float>();
            for (var i = 1; i <= nbSec1; i++)
                aList.Add(Sec1);
            for (var i = 1; i <= nbSec2; i++)
                aList.Add(Sec2);
            for (var i = 1; i <= nbSec3; i++)
                aList.Add(Sec3);
            return aList;
        }

        public override string ToString()
        {
            return Description();
        }

        /// <summary>
        /// Zeroes the length of empty groups, then shifts groups forward (slot 1 is checked twice,
        /// so a lone third group reaches slot 1) and merges equal neighbours. Example: (0, 0, 2,
        /// 30, 3, 30) packs to 2x30 and 3x30, then merges to 5x30. Only neighbours merge, so equal
        /// lengths in slots 1 and 3 around a different slot 2 stay apart.
        /// </summary>
        private void Compact()
        {
            if (nbSec1 == 0)
                Sec1 = 0;
            if (nbSec2 == 0)
                Sec2 = 0;
            if (nbSec3 == 0)
                Sec3 = 0;

            if (nbSec1 == 0)
            {
                nbSec1 = nbSec2;
                Sec1 = Sec2;
                nbSec2 = 0;
                Sec2 = 0;
            }

            if (nbSec2 == 0)
            {
                nbSec2 = nbSec3;
                Sec2 = Sec3;
                nbSec3 = 0;
                Sec3 = 0;
            }

            if (nbSec1 == 0)
            {
                nbSec1 = nbSec2;
                Sec1 = Sec2;
                nbSec2 = 0;
                Sec2 = 0;
            }

            if (Sec1 == Sec2)
            {
                nbSec1 = nbSec1 + nbSec2;
                nbSec2 = nbSec3;
                Sec2 = Sec3;
                nbSec3 = 0;
                Sec3 = 0;
            }

            if (Sec2 == Sec3)
            {
                nbSec2 = nbSec2 + nbSec3;
                nbSec3 = 0;
                Sec3 = 0;
            }
        }
    }
}
