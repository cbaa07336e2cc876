/*
 * Describes a carriage's length in one of two ways. By default it is up to four groups, each a
 * count of identical sections and that section's length. When Custom is set, it is an explicit
 * list of section widths. Length, FixedLength and the text properties are computed from the four
 * groups. Only GetSectionWidths reads the Sections list, and only when Custom is set. Groups are
 * filled directly, by Initialize, from a carriage's sections, or by SetLengths, which merges
 * consecutive equal values. The attached system supplies the width choices used by
 * CarriageLengthProperty.
 */
using static Foundation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;
using Utils.Data;
using Utils.Windows;
using Label = Utils.Windows.Label;
using Math = System.Math;
using Utils.Serializer;
namespace Tortatia.Products.Shared
{
    public class CarriageLength
    {
        public bool Custom;
        public int nbSec1;
        public int nbSec2;
        public int nbSec3;
        public int nbSec4;
        public float Sec1;
        public float Sec2;
        public float Sec3;
        public float Sec4;
        public GenericCollection<float> Sections = new GenericCollection<float>();
        private CoreSystem System;
        
        /// <summary>
        /// Each group's section length goes through FixedSection, which keeps 39.375 exact and
        /// passes other lengths through MathService.Floor. The weighted sum is then passed through
        /// MathService.Floor again.
        /// </summary>
        public float FixedLength
        {
            get
            {
                return
                    MathService.Floor(nbSec1 * FixedSection(Sec1) +
                        nbSec2 * FixedSection(Sec2) +
                        nbSec3 * FixedSection(Sec3) +
                        nbSec4 * FixedSection(Sec4));
            }
        }

        public float FeetLength
        {
            get { return ImperialMeasureSystem.GetFeet(Length); }
        }

        public float Length
        {
            // Raw count-times-length sum over all four groups, ignoring Custom and Sections.
            // Example: 3 × 39.375 + 1 × 30 = 148.125.
            get { return nbSec1 * Sec1 + nbSec2 * Sec2 + nbSec3 * Sec3 + nbSec4 * Sec4; }
        }

        public string LengthText
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                // A group 1 of 39.375 sections gets a label made of group 1's count followed by
                // "M". It then appends "75" when group 2 is a single 30 section, otherwise group
                // 2's total length. Example: 3 × 39.375 + 1 × 30 gives "3M75". Groups 3 and 4 are
                // ignored in this branch.
                if (Sec1 == 39.375f)
                {
                    sb.AppendFormat("{0}M", nbSec1);
                    if (nbSec2 == 1 & Sec2 == 30)
                    {
                        sb.Append("75");
                    }
                    else if (nbSec2 > 0)
                    {
                        sb.Append((nbSec2 * Sec2).Format());
                    }
                }
                else
                {
                    sb.Append(ImperialMeasureSystem.Create(ImperialMeasureSystem.MeasureUnitEnum.Decimal, 16).Format(Length));
                }
                return sb.ToString();
            }
        }

        public string SubLengthSimpleText
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                // Lists groups 1 and 2 as count x length with an inch mark. Group 2 is listed only
                // when its count is non-zero; groups 3 and 4 never are.
                sb.AppendFormat("{0}x{1}\"", nbSec1, Sec1.Fix());
                if (nbSec2 != 0)
                {
                    sb.AppendFormat(", {0}x{1}\"", nbSec2, Sec2.Fix());
                }
                return sb.ToString();
            }
        }

        public string SubLengthText
        {
            get { return "(" + SubLengthSimpleText + ")"; }
        }

        public CarriageLength()
        {
        }

        public CarriageLength(int nbSec1, float Sec1, int nbSec2, float Sec2)
        {
            Initialize(nbSec1, Sec1, nbSec2, Sec2);
        }

        /// <summary>
        /// A null carriage leaves every group at zero. Sections go through AddSection in order,
        /// which fills only groups 1 and 2.
        /// </summary>
        public CarriageLength(Carriage carriage)
        {
            if (carriage == null)
                return;
            foreach (Section section in carriage.Sections)
            {
                AddSection(section);
            }
        }

        public CarriageLength(IList<float> lenghts)
        {
            SetLengths(lenghts);
        }

        /// <summary>
        /// Empties only the Custom Sections list; the four groups keep their values.
        /// </summary>
        public void Clear()
        {
            Sections.Clear();
        }

        /// <summary>
        /// Copies the four groups only; Custom, Sections and the system are left as they are.
        /// </summary>
        public void Copy(CarriageLength source)
        {
            nbSec1 = source.nbSec1;
            Sec1 = source.Sec1;
            nbSec2 = source.nbSec2;
            Sec2 = source.Sec2;
            nbSec3 = source.nbSec3;
            Sec3 = source.Sec3;
            nbSec4 = source.nbSec4;
            Sec4 = source.Sec4;
        }

        /// <summary>
        /// Compares only the eight group fields; Custom and Sections play no part.
        /// </summary>
        public override bool Equals(Object Obj)
        {
            if ((Obj is CarriageLength))
            {
                var x = (CarriageLength)Obj;
                if (x.nbSec1 == nbSec1 && x.Sec1 == Sec1 && x.nbSec2 == nbSec2 && x.Sec2 == Sec2 && x.nbSec3 == nbSec3 && x.Sec3 == Sec3 && x.nbSec4 == nbSec4 && x.Sec4 == Sec4)
                    return true;
                else
                    return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        ///   Récupère la liste des largeurs de toutes les sections du véhicule.
        /// </summary>
        public GenericCollection<float> GetSectionWidths()
        {
            var output = new GenericCollection<float>();
            // In Custom mode this returns a copy of Sections. Otherwise it repeats each group's
            // length count times, in group order. Example: 2 × 30 and 1 × 20 give [30, 30, 20].
            if (Custom)
            {
                foreach (float Width in Sections)
                {
                    output.Add(Width);
                }
            }
            else
            {
                for (var i = 1; i <= nbSec1; i++)
                    output.Add(Sec1);
                for (var i = 1; i <= nbSec2; i++)
                    output.Add(Sec2);
                for (var i = 1; i <= nbSec3; i++)
                    output.Add(Sec3);
                for (var i = 1; i <= nbSec4; i++)
                    output.Add(Sec4);
            }
            return output;
        }

        public CoreSystem GetSystem()
        {
            return System;
        }

        public void Initialize(int nbSec1, float Sec1, int nbSec2, float Sec2)
        {
            Initialize(nbSec1, Sec1, nbSec2, Sec2, 0, 0);
        }

        /// <summary>
        /// A group with count 0 gets length 0, so unused groups stay fully zeroed. Group 4 is
        /// always cleared.
        /// </summary>
        public void Initialize(int nbSec1, float Sec1, int nbSec2, float Sec2, int nbSec3, float Sec3)
        {
            this.nbSec1 = nbSec1;
            this.Sec1 = nbSec1 != 0 ? Sec1 : 0;
            this.nbSec2 = nbSec2;
            this.Sec2 = nbSec2 != 0 ? Sec2 : 0;
            this.nbSec3 = nbSec3;
            this.Sec3 = nbSec3 != 0 ? Sec3 : 0;
            this.nbSec4 = 0;
            this.Sec4 = 0;
        }
        /// <summary>
        /// Set section fields with sections passed by parameters
        /// </summary>
        /// <param name="lenghts"></param>
        public void SetLengths(IList<float> lenghts)
        {
            // Every group is reset first, so fewer than four runs leave the remaining groups at
            // zero. Runs beyond the fourth are dropped.
            nbSec1 = 0;
            nbSec2 = 0;
            nbSec3 = 0;
            nbSec4 = 0;

            Sec1 = 0;
            Sec2 = 0;
            Sec3 = 0;
            Sec4 = 0;

            // Only consecutive equal values merge. Example: [30, 30, 20, 30] gives (2, 30), (1,
            // 20), (1, 30), so 30 fills two groups.
            var _sectionGroups = GetSectionGroups(lenghts).ToList();

            if (_sectionGroups.Count > 0)
            {
                nbSec1 = _sectionGroups[0].Item1;
                Sec1 = _sectionGroups[0].Item2;
            }
            if (_sectionGroups.Count > 1)
            {

                nbSec2 = _sectionGroups[1].Item1;
                Sec2 = _sectionGroups[1].Item2;
            }
            if (_sectionGroups.Count > 2)
            {
                nbSec3 = _sectionGroups[2].Item1;
                Sec3 = _sectionGroups[2].Item2;
            }
            if (_sectionGroups.Count > 3)
            {
                nbSec4 = _sectionGroups[3].Item1;
                Sec4 = _sectionGroups[3].Item2;
            }
        }

        /// <summary>
        /// Regroup identical consecutive item
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private static IEnumerable<(int, float)> GetSectionGroups(IEnumerable<float> values)
        {
            // Each pass takes the run of values equal to the first, yields its count and value,
            // and continues on a list of the remaining values.
            while (values.Any())
            {
                float nextValue = values.FirstOrDefault();

                List<float> theSameValues = values.TakeWhile(x => x == nextValue).ToList();

                values = values.Skip(theSameValues.Count).ToList();
                if (theSameValues.Count != 0)
                {
                    yield return (theSameValues.Count, theSameValues.FirstOrDefault());
                }

            }
        }

        public void SetSystem(CoreSystem system)
        {
            this.System = system;
        }

        /// <summary>
        /// Applies the minimum first and the maximum last, so the maximum has the final say on
        /// groups 1 and 2.
        /// </summary>
        public void Truncate(VRange range)
        {
            Truncate(range.Minimum, range.Maximum);
        }

        public void Truncate(float minimum, float maximum)
        {
            TruncateMinimum(minimum);
            TruncateMaximum(maximum);
        }

        public void TruncateMaximum(float maximum)
        {
            // Removes sections from group 2 first, then from group 1; groups 3 and 4 are not
            // reduced. The loop stops once Length reaches 0 or groups 1 and 2 are empty.
            while (Length > maximum & Length != 0)
            {
                // Example: 2 × 39.375 + 1 × 30 = 108.75 with maximum 100. Group 2 drops to 0,
                // Length becomes 78.75, and the loop ends.
                if (nbSec2 > 0)
                {
                    nbSec2 -= 1;
                    continue;
                }
                if (nbSec1 > 0)
                {
                    nbSec1 -= 1;
                    continue;
                }
                break;
            }
        }

        public void TruncateMinimum(float minimum)
        {
            // Grows group 2 when it has sections, otherwise group 1. A Length of 0 skips the loop.
            // Example: 1 × 39.375 with minimum 100 grows group 1 to 3, giving Length 118.125.
            while (Length < minimum & Length != 0)
            {
                if (nbSec2 > 0)
                {
                    nbSec2 += 1;
                    continue;
                }
                if (nbSec1 > 0)
                {
                    nbSec1 += 1;
                }
            }
        }
        /// <summary>
        ///   Ajoute une section à la liste des sections du véhicule.
        /// </summary>
        private void AddSection(Section Section)
        {
            // The first section, and any section matching group 1's height, counts into group 1.
            // Every other height counts into group 2 and overwrites Sec2. Example: heights 30, 30,
            // 20, 25 give 2 × 30 and 2 × 25.
            if (Sec1 == 0 | Sec1 == Section.Height)
            {
                nbSec1 += 1;
                Sec1 = Section.Height;
                return;
            }
            nbSec2 += 1;
            Sec2 = Section.Height;
        }

        private float FixedSection(float length)
        {
            if (length == 39.375f)
                return length;
            return MathService.Floor(length);
        }
    }
}
