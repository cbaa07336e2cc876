/*
 * Turns a Telletra carriage request (shelving code, carriage type, options, width and a list of
 * section lengths) into built carriage sections, rail positions and one material code per section.
 * Build picks one of two paths. 4D and GreenRak shelving lay out sections and rails locally. Every
 * other shelving hands the section split and rail positions to the shared Calculator.Instance
 * singleton and then pads the section ends. Both paths end in BuildMaterials, which walks the
 * sections in order and fills each one's prefix, suffix, rails and traverses relative to its
 * running start before formatting its code.
 */
using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortatia.MoMoney.Products.Telletra
{
    /// <summary>
    /// Set the input fields, call Build, then read CarriageSections, Rails and Materials; every
    /// Build clears and refills all three, so a second call replaces earlier output.
    /// </summary>
    public class NewCarriage
    {
        /// <summary>
        /// Shelving codes go into the material prefix and pick the build rules: SmartShelf and
        /// Lozier get padded section ends, 4D and GreenRak take the wide-span path, and Galrotor
        /// gets raised maximum spans and a first-rail extra.
        /// </summary>
        public const string ShelvingSmartShelf = "S";
        public const string ShelvingGalrotor = "A";
        public const string Shelving4D = "4D";
        public const string ShelvingLozier = "L";
        public const string ShelvingGreenRak = "GR";
        public const string ShelvingOther = "C";
        /// <summary>
        /// FX is the only carriage code treated as not mobile, which drops all rails and the
        /// dual-access section codes.
        /// </summary>
        public const string CarriageElectric = "E";
        public const string CarriageFixed = "FX";
        public const string CarriageManual = "MA";
        public const string CarriageMechanical = "ME";
        /// <summary>
        /// Section codes follow the carriage code in the prefix; EC and 2U are returned only with
        /// DualAccess on a mobile carriage.
        /// </summary>
        public const string SectionStarter = "S";
        public const string SectionAdder = "A";
        public const string SectionEnder = "E";
        public const string SectionEnderDual = "EC";
        public const string SectionUnique = "U";
        public const string SectionUniqueDual = "2U";
        /// <summary>
        /// Option codes make up the suffix, with the ratchet code always ahead of the power track
        /// code.
        /// </summary>
        public const string OptionRatchet = "R";
        public const string OptionPowerTrack = "PT";

        //Input
        public bool Break;
        public string Carriage;
        public bool DualAccess;
        public bool DualLock;
        public bool Max72;
        public bool Max96;
        public bool PowerTrack;
        public bool Ratchet;
        public string Shelving;
        /// <summary>
        /// Section lengths in order along the run; their sum is Length, and their running sums mark
        /// the joints used for traverses.
        /// </summary>
        public List<float> Sections = new List<float>();
        public float Width;

        //Output
        public List<float> Rails = new List<float>();

        /// <summary>
        /// One entry per built section in run order; BuildMaterials relies on this order to work
        /// out each section's start position.
        /// </summary>
        public List<NewCarriageSection> CarriageSections = new List<NewCarriageSection>();
        /// <summary>
        /// One code per entry of CarriageSections, in the same order.
        /// </summary>
        public List<string> Materials = new List<string>();

        /// <summary>
        /// Carriage E gives "ELECTRICAL TELLETRA CARRIAGE (...)"; an unknown carriage code leaves
        /// the text starting with a space.
        /// </summary>
        public string Description => CarriageDescription() + " TELLETRA CARRIAGE (" + SizeDescription() + ")";

        /// <summary>
        /// Sum of the requested section lengths, without the start and end padding that GetLength
        /// includes.
        /// </summary>
        private float Length => Sections.Sum();

        /// <summary>
        /// Any shelving other than 4D or GreenRak, null included, takes the calculator path.
        /// </summary>
        public void Build()
        {
            switch (Shelving)
            {
                case string _ when Shelving == Shelving4D || Shelving == ShelvingGreenRak:
                    Build4DWideSpan();
                    break;

                default:
                    BuildDefault();
                    break;
            }
        }

        /// <summary>
        /// Total built length including each section's start and end padding, so it can exceed
        /// Length.
        /// </summary>
        public float GetLength()
        {
            return CarriageSections.Sum(carriageSection => carriageSection.GetLength());
        }

        /// <summary>
        /// In both build paths only STARTER and UNIQUE sections receive a StartLength, so this is
        /// the padding ahead of the first section.
        /// </summary>
        public float GetStartLength()
        {
            return CarriageSections.Sum(carriageSection => carriageSection.StartLength);
        }

        /// <summary>
        /// Counts rail positions across sections, so a rail lying exactly on a joint is counted
        /// once for each section that holds it.
        /// </summary>
        public int GetWheelsCount()
        {
            return CarriageSections.Sum(carriageSection => carriageSection.Rails.Count);
        }

        /// <summary>
        /// Order matters: the rail step reads GetLength(), which needs the sections built first,
        /// and materials need both.
        /// </summary>
        private void Build4DWideSpan()
        {
            Build4DWideSpanCarriageSections();
            Build4DWideSpanRails();
            BuildMaterials();
        }

        /// <summary>
        /// The first section becomes STARTER (length + 9, start padding 1), middle ones ADDER
        /// (length unchanged), the last ENDER (length - 9, end padding 1). With a single section
        /// the ENDER branch runs first and the UNIQUE branch then overwrites it with padding 1 on
        /// both ends and the length unchanged. Example: [36, 36, 36] gives built lengths 46, 36 and
        /// 28, totalling 110.
        /// </summary>
        private void Build4DWideSpanCarriageSections()
        {
            var i = 0;
            CarriageSections.Clear();

            foreach (var section in Sections)
            {
                var carriageSection = new NewCarriageSection();
                if (i == 0 && Sections.Count > 1)
                {
                    carriageSection.Carriage = NewCarriageSection.CarriageEnum.STARTER;
                    carriageSection.StartLength = 1.0F;
                    carriageSection.Length = section + 9.0F;
                }
                if (i >= 1 && i < Sections.Count - 1)
                {
                    carriageSection.Carriage = NewCarriageSection.CarriageEnum.ADDER;
                    carriageSection.Length = section;
                }
                if (i == Sections.Count - 1)
                {
                    carriageSection.Carriage = NewCarriageSection.CarriageEnum.ENDER;
                    carriageSection.EndLength = 1.0F;
                    carriageSection.Length = section - 9.0F;
                }
                if (Sections.Count == 1)
                {
                    carriageSection.Carriage = NewCarriageSection.CarriageEnum.UNIQUE;
                    carriageSection.StartLength = 1.0F;
                    carriageSection.EndLength = 1.0F;
                    carriageSection.Length = section;
                }
                CarriageSections.Add(carriageSection);
                i++;
            }
        }

        /// <summary>
        /// Puts a rail at 1 plus each section's start offset and one at the total requested length,
        /// then replaces the first with 8.625 and the last with the built length minus 8.625.
        /// Example: [36, 36, 36] yields [1, 37, 73, 108] before the overrides and [8.625, 37, 73,
        /// 101.375] after. With no sections only one rail exists, and the last assignment sets it
        /// to -8.625.
        /// </summary>
        private void Build4DWideSpanRails()
        {
            var size = 0.0F;
            Rails.Clear();

            foreach (var section in Sections)
            {
                Rails.Add(1.0F + size);
                size = size + section;
            }
            Rails.Add(size);
            Rails[0] = 8.625F;
            Rails[Rails.Count - 1] = GetLength() - 8.625F;
        }

        /// <summary>
        /// Drives the shared Calculator.Instance in a fixed order: Clear, add each section, set the
        /// maximum and the first-rail extra, Build, then copy its sections. BuildRails later reads
        /// the same singleton's CurrentDescription, so nothing may use the calculator between the
        /// two calls.
        /// </summary>
        private void BuildCarriageSections()
        {
            Calculator.Instance.Clear();
            foreach (var section in Sections)
                Calculator.Instance.AddSection(section);

            // Max72 is checked first and wins when both flags are set; Galrotor adds 0.25 to
            // either maximum, and 0 is passed when neither flag is set.
            if (Max72)
                Calculator.Instance.SetMax(Shelving == ShelvingGalrotor ? 72.25F : 72.00F);
            else if (Max96)
                Calculator.Instance.SetMax(Shelving == ShelvingGalrotor ? 96.25F : 96.00F);
            else
                Calculator.Instance.SetMax(0.00F);

            // Galrotor gets an extra 0.625 on the first rail, matching the extra 0.25 on its
            // maximum spans above.
            Calculator.Instance.SetFirstRailExtra(Shelving == ShelvingGalrotor ? 0.625F : 0.00F);
            Calculator.Instance.Build();
            CarriageSections.Clear();

            // A calculator value outside the four cases leaves Carriage at its default, STARTER.
            foreach (var carriageSection in Calculator.Instance.CurrentDescription.Carriage.CarriageSections)
            {
                var newCarriageSection = new NewCarriageSection();
                switch (carriageSection.Carriage)
                {
                    case CarriageSection.CarriageEnum.STARTER:
                        newCarriageSection.Carriage = NewCarriageSection.CarriageEnum.STARTER;
                        break;

                    case CarriageSection.CarriageEnum.ADDER:
                        newCarriageSection.Carriage = NewCarriageSection.CarriageEnum.ADDER;
                        break;

                    case CarriageSection.CarriageEnum.ENDER:
                        newCarriageSection.Carriage = NewCarriageSection.CarriageEnum.ENDER;
                        break;

                    case CarriageSection.CarriageEnum.UNIQUE:
                        newCarriageSection.Carriage = NewCarriageSection.CarriageEnum.UNIQUE;
                        break;
                }
                newCarriageSection.Length = carriageSection.Length;
                // These copied traverses are cleared and recomputed by CalculateTraversesPositions
                // during BuildMaterials.
                newCarriageSection.Traverses.AddRange(carriageSection.Traverses);
                // Padding is applied after the calculator split, so the calculator's lengths never
                // include it.
                ConfigureLength(newCarriageSection);
                CarriageSections.Add(newCarriageSection);
            }
        }

        private void BuildDefault()
        {
            BuildCarriageSections();
            BuildRails();
            BuildMaterials();
        }

        /// <summary>
        /// position holds the built length of all earlier sections, so the rails and traverses of
        /// each section come out relative to that section's own start.
        /// </summary>
        private void BuildMaterials()
        {
            var position = 0.00F;
            Materials.Clear();
            foreach (var carriageSection in CarriageSections)
            {
                CalculatePrefix(carriageSection);
                CalculateSuffix(carriageSection);
                // Rails must be placed before traverses, because traverse placement skips any
                // position a rail already holds.
                CalculateRailsPositions(position, carriageSection);
                CalculateTraversesPositions(position, carriageSection);
                var buffer = new StringBuilder();
                buffer.Append(carriageSection.Prefix);
                var length = carriageSection.GetLength();
                // The length becomes three integer digits and two digits of hundredths: 36.125
                // gives "036", and floor(12.5 + 0.5) = 13 gives "13", so "03613".
                buffer.AppendFormat("{0:000}", Math.Floor(length));
                buffer.AppendFormat("{0:00}", Math.Floor((length - Math.Floor(length)) * 100 + 0.5)); //0.5 to fix rounding issues
                buffer.Append(".");
                buffer.Append(Measure.Format8th(Width));
                buffer.Append(carriageSection.Suffix);
                buffer.Append(".");
                // The extension encodes the built length, the rail positions and the traverse
                // positions.
                buffer.Append(carriageSection.GetExtension());
                Materials.Add(buffer.ToString());
                position = position + carriageSection.GetLength();
            }
        }

        /// <summary>
        /// Shifts each calculator rail by the total start padding; with SmartShelf, a calculator
        /// rail at 24 becomes 24.625.
        /// </summary>
        private void BuildRails()
        {
            Rails.Clear();
            foreach (var rail in Calculator.Instance.CurrentDescription.Rails)
                Rails.Add(GetStartLength() + rail);
        }

        /// <summary>
        /// Example: Shelving S, Carriage E, a STARTER section and Break set give "MCSESB".
        /// </summary>
        private void CalculatePrefix(NewCarriageSection carriageSection)
        {
            var buffer = new StringBuilder();
            buffer.Append("MC");
            buffer.Append(Shelving);
            buffer.Append(Carriage);
            buffer.Append(SectionType(carriageSection));
            buffer.Append(Break ? "B" : "");
            carriageSection.Prefix = buffer.ToString();
        }

        /// <summary>
        /// Bounds are inclusive, so a rail exactly on a joint is copied into both neighbouring
        /// sections; fixed carriages get no rails.
        /// </summary>
        private void CalculateRailsPositions(float position, NewCarriageSection carriageSection)
        {
            carriageSection.Rails.Clear();
            if (IsMobile())
                foreach (var rail in Rails)
                    if (rail >= position && rail <= position + carriageSection.GetLength())
                        carriageSection.Rails.Add(rail - position);
        }

        private void CalculateSuffix(NewCarriageSection carriageSection)
        {
            carriageSection.Suffix = SectionOptions(carriageSection);
        }

        /// <summary>
        /// Walks the running sums of the requested lengths, skipping 0 and Length because they are
        /// the run's two ends. A joint inside this section's span is stored shifted by
        /// GetStartLength() and made relative to position. Contains compares floats exactly, so a
        /// rail blocks a traverse only at the identical value.
        /// </summary>
        private void CalculateTraversesPositions(float position, NewCarriageSection carriageSection)
        {
            var length = 0.00F;
            carriageSection.Traverses.Clear();
            foreach (var section in Sections)
            {
                // The rail check compares against positions already made relative to the section,
                // so the joint is made relative to the section in the same way.
                if (length != 0 && length != Length && length >= position && length <= position + carriageSection.GetLength()
                    && carriageSection.Rails.Contains(GetStartLength() + length - position) == false)
                    carriageSection.Traverses.Add(GetStartLength() + length - position);
                length = length + section;
            }
        }

        /// <summary>
        /// Unknown or null carriage codes map to an empty word.
        /// </summary>
        private string CarriageDescription()
        {
            string description;
            switch (Carriage)
            {
                case CarriageElectric:
                    description = "ELECTRICAL";
                    break;

                case CarriageFixed:
                    description = "FIXED";
                    break;

                case CarriageManual:
                    description = "MANUAL";
                    break;

                case CarriageMechanical:
                    description = "MECHANICAL";
                    break;

                default:
                    description = "";
                    break;
            }
            return description;
        }

        /// <summary>
        /// Only SmartShelf and Lozier get 0.625 padding: on the start of a STARTER, the end of an
        /// ENDER, or both ends of a UNIQUE. ADDER sections and all other shelving keep zero
        /// padding.
        /// </summary>
        private void ConfigureLength(NewCarriageSection carriageSection)
        {
            switch (Shelving)
            {
                case string _ when Shelving == ShelvingSmartShelf || Shelving == ShelvingLozier:
                    switch (carriageSection.Carriage)
                    {
                        case NewCarriageSection.CarriageEnum.UNIQUE:
                            carriageSection.StartLength = 0.625F;
                            carriageSection.EndLength = 0.625F;
                            break;

                        case NewCarriageSection.CarriageEnum.STARTER:
                            carriageSection.StartLength = 0.625F;
                            break;

                        case NewCarriageSection.CarriageEnum.ENDER:
                            carriageSection.EndLength = 0.625F;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Every code other than FX counts as mobile, including null and unknown codes.
        /// </summary>
        private bool IsMobile()
        {
            return Carriage != CarriageFixed;
        }

        /// <summary>
        /// STARTER gets only R, ENDER and UNIQUE get R then PT ("RPT" with both set), and ADDER
        /// never gets a suffix.
        /// </summary>
        private string SectionOptions(NewCarriageSection carriageSection)
        {
            var buffer = new StringBuilder();
            switch (carriageSection.Carriage)
            {
                case NewCarriageSection.CarriageEnum.STARTER:
                    if (Ratchet)
                        buffer.Append(OptionRatchet);
                    break;

                case NewCarriageSection.CarriageEnum.ENDER:
                    if (Ratchet)
                        buffer.Append(OptionRatchet);
                    if (PowerTrack)
                        buffer.Append(OptionPowerTrack);
                    break;

                case NewCarriageSection.CarriageEnum.UNIQUE:
                    if (Ratchet)
                        buffer.Append(OptionRatchet);
                    if (PowerTrack)
                        buffer.Append(OptionPowerTrack);
                    break;
            }
            return buffer.ToString();
        }

        /// <summary>
        /// ENDER becomes EC and UNIQUE becomes 2U only with DualAccess on a mobile carriage;
        /// otherwise they give E or U.
        /// </summary>
        private string SectionType(NewCarriageSection carriageSection)
        {
            switch (carriageSection.Carriage)
            {
                case NewCarriageSection.CarriageEnum.ADDER:
                    return SectionAdder;

                case NewCarriageSection.CarriageEnum.STARTER:
                    return SectionStarter;

                case NewCarriageSection.CarriageEnum.ENDER:
                    if (DualAccess && IsMobile())
                        return SectionEnderDual;
                    return SectionEnder;

                case NewCarriageSection.CarriageEnum.UNIQUE:
                    if (Carriage != CarriageFixed)
                    {
                        if (DualAccess)
                            return SectionUniqueDual;
                        return SectionUnique;
                    }
                    return SectionUnique;
            }
            return "";
        }

        /// <summary>
        /// Formats the requested length, not the padded built length, together with the width in
        /// the current unit system.
        /// </summary>
        private string SizeDescription()
        {
            return UnitSystem.Current.MeasureSystem.Format(Length) + " X " + UnitSystem.Current.MeasureSystem.Format(Width);
        }
    }

    /// <summary>
    /// One built section: its padded length, its rail and traverse positions relative to its own
    /// start, its material prefix and suffix, and the generic used for index lookups.
    /// </summary>
    public class NewCarriageSection
    {
        public enum CarriageEnum
        {
            STARTER = 0, ADDER, ENDER, UNIQUE = 3
        };

        //Input
        public CarriageEnum Carriage;

        /// <summary>
        /// Padding after Length; GetLength returns StartLength + Length + EndLength.
        /// </summary>
        public float EndLength;

        //Private
        private string GenericCode;

        public float Length;
        public string Prefix;
        public List<float> Rails = new List<float>();
        public float StartLength;
        public string Suffix;
        public List<float> Traverses = new List<float>();

        /// <summary>
        /// Does nothing when no generic matches the section's code; otherwise removes the entry
        /// keyed by the current extension.
        /// </summary>
        public void DeleteIndex()
        {
            var generic = GetBaseGeneric();
            if (generic == null)
                return;
            generic.DeleteIndex(GetExtension());
        }

        /// <summary>
        /// Freezes the lookup code at its current value, so later changes to Prefix or Suffix no
        /// longer change GetGenericCode; later calls keep the first value.
        /// </summary>
        public void FixGenericCode()
        {
            if (GenericCode == null)
                GenericCode = GetCode();
        }

        public string GetCode()
        {
            return Prefix + Suffix;
        }

        public string GetExtension()
        {
            return GetExtension(Traverses);
        }

        /// <summary>
        /// Built length, then a rails block of up to 3 positions, then a traverses block of up to
        /// 6; the list parameter lets GetIndex try other traverse lists.
        /// </summary>
        public string GetExtension(List<float> traverses)
        {
            return Factory.FormatNewTelletraNumber(GetLength()) + GetExtension(Rails, 3) + GetExtension(traverses, 6);
        }

        public string GetGenericCode()
        {
            if (GenericCode != null)
                return GenericCode;
            return GetCode();
        }

        /// <summary>
        /// Returns "??" when no generic matches. Otherwise it tries two traverse lists: one with
        /// the first value equal to GetLength() - 9 removed, and one with that value moved or added
        /// to the end. The first key other than "XX" wins, so "XX" means neither list matched.
        /// Example: length 46 with traverses [20, 37] tries [20], then [20, 37].
        /// </summary>
        public string GetIndex()
        {
            var generic = GetBaseGeneric();
            if (generic == null)
                return "??";
            var count = GetLength() - 9;
            var single = Traverses.ToList();
            single.Remove(count);
            var first = Traverses.ToList();
            first.Remove(count);
            first.Add(count);
            var single_item = generic.GetIndexKey(GetExtension(single));
            var first_item = generic.GetIndexKey(GetExtension(first));
            if (single_item != "XX")
                return single_item;
            if (first_item != "XX")
                return first_item;
            return "XX";
        }

        public float GetLength()
        {
            return StartLength + Length + EndLength;
        }

        public string GetRailsPositions()
        {
            return GetPositions(Rails);
        }

        public string GetTraversesPositions()
        {
            return GetPositions(Traverses);
        }

        /// <summary>
        /// True only when GetIndex found a key, meaning neither "XX" nor "??".
        /// </summary>
        public bool HasIndex()
        {
            var index = GetIndex();
            return index != "XX" && index != "??";
        }

        /// <summary>
        /// Does nothing without a matching generic; otherwise stores index under the current
        /// extension.
        /// </summary>
        public void SetIndex(string index)
        {
            var generic = GetBaseGeneric();
            if (generic == null)
                return;
            generic.AddIndex(index, GetExtension());
        }

        /// <summary>
        /// Looks up by GetGenericCode, so a frozen code keeps pointing at the same generic.
        /// </summary>
        private Generic GetBaseGeneric()
        {
            return MoProduct.FindGenericFromCode(GetGenericCode());
        }

        /// <summary>
        /// Writes a two-digit count of all values, then exactly count numbers. Missing slots are
        /// filled with a formatted 0, and extra values are dropped but still counted. Example:
        /// rails [8.625, 37] with count 3 give "02" and three numbers, the last being 0.
        /// </summary>
        private string GetExtension(List<float> values, int count)
        {
            var buffer = new StringBuilder();
            buffer.AppendFormat("{0:00}", values.Count);
            for (var i = 0; i < count; i++)
                buffer.Append(i < values.Count ? Factory.FormatNewTelletraNumber(values[i]) : Factory.FormatNewTelletraNumber(0));
            return buffer.ToString();
        }

        /// <summary>
        /// Joins values formatted in the current culture with "-", so [8.625, 37] gives "8.625-37"
        /// under en-US; an empty list gives an empty string.
        /// </summary>
        private string GetPositions(List<float> values)
        {
            var buffer = new List<string>();
            foreach (var value in values)
                buffer.Add(string.Format("{0}", value));
            return string.Join("-", buffer.ToArray());
        }
    }
}
