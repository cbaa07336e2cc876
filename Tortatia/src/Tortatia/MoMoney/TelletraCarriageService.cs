/*
 * Builds one Material line for a storage carriage from the options it is given. The constructor
 * stores the options and parses the Sections text into up to two section groups (count and size).
 * CreateMaterial then assembles the item. The product code is the standard form when the parsed
 * groups match a fixed list, and the custom form otherwise. The description comes from the
 * carriage, shelving, ratchet, length and width. Weight and unit price come from a MoMoneyService
 * lookup code, the install time from MoMoneyDB, and an extra part price is added for mobile,
 * dual-access, non-electrical carriages.
 */
using System;
using System.IO;

namespace Tortatia.MoMoney
{
    public class TelletraCarriageService
    {

        readonly string Carriage;
        readonly int Count;
        readonly string FirstSection;
        readonly bool IsDoubleFace;
        readonly bool IsDualAccess;
        readonly bool IsMetric;
        readonly float Length;
        readonly int MotorsCount;
        readonly string Sections;
        readonly string Shelving;
        readonly float Width;
        readonly bool HasRatchet;
        readonly bool TwoParts;

        /// <summary>
        /// Filled once by CalculateSections in the constructor. They stay 0 when Sections has only
        /// one group.
        /// </summary>
        int nbSec1;
        int nbSec2;
        float Sec1;
        float Sec2;

        /// <summary>
        /// CalculateSections runs here, so a malformed Sections string makes the constructor throw
        /// rather than fail later in CreateMaterial.
        /// </summary>
        public TelletraCarriageService(int count, string carriage, string shelving, float width, float length, string firstSection, string sections, bool isMetric, bool isDoubleFace, bool isDualAccess, int motorsCount, bool hasRatchet, bool twoParts)
        {
            Count = count;
            Carriage = carriage;
            Shelving = shelving;
            Width = width;
            Length = length;
            FirstSection = firstSection;
            Sections = sections;
            IsMetric = isMetric;
            IsDoubleFace = isDoubleFace;
            IsDualAccess = isDualAccess;
            MotorsCount = motorsCount;
            HasRatchet = hasRatchet;
            TwoParts = twoParts;

            CalculateSections();
        }

        /// <summary>
        /// Each call rebuilds the material from scratch and queries the price service and install
        /// database again. Nothing is cached between calls.
        /// </summary>
        public Material CreateMaterial() {
            var m = new Material
            {
                Generic = true, 
                Count = Count,
                Product = GetProduct(),
                ProductLine = "ME"
            };
            m.SetDescription(GetDescription());

            // If the lookup finds no item, Weight and Price are left as the new Material has them,
            // and only the install time is filled in.
            var price = MoMoneyService.CreateItem(0, GetLookupCode(), 0, Length, Width, "", "", Material.MaterialEnum.Normal);
            if (price != null)
            {
                m.Weight = price.UnitWeight();
                m.Price = price.UnitPrice();
            }

            m.Time = GetInstallTime();
            // The extra price is added only on top of a found, non-zero price, so an unpriced
            // carriage does not end up priced at the extra part alone.
            if (m.Price != 0)
            {
                m.Price += GetExtraPrice();
            }

            return m;
        }

        /// <summary>
        /// Sections is read as comma-separated groups of "countxsize", with double quotes stripped.
        /// For example, "2x36\",1x30\"" gives nbSec1 = 2, Sec1 = 36, nbSec2 = 1, Sec2 = 30. Only
        /// the first two groups are read, and any later group is ignored. A group without an 'x'
        /// throws IndexOutOfRangeException, and text that does not parse throws FormatException.
        /// int.Parse and float.Parse follow the current culture.
        /// </summary>
        void CalculateSections() {
            nbSec1 = int.Parse(Sections.Split(',')[0].Split('x')[0].Replace("\"", ""));
            Sec1 = float.Parse(Sections.Split(',')[0].Split('x')[1].Replace("\"", ""));
            // With a single group such as "3x42\"", the second group stays 0 and 0, which is the
            // form IsStandard expects for one-group layouts.
            if (Sections.Split(',').Length > 1)
            {
                nbSec2 = int.Parse(Sections.Split(',')[1].Split('x')[0].Replace("\"", ""));
                Sec2 = float.Parse(Sections.Split(',')[1].Split('x')[1].Replace("\"", ""));
            }
        }

        /// <summary>
        /// An unknown carriage code gives "???" in the description rather than an exception.
        /// </summary>
        static string GetCarriage(string carriage)
        {
            switch (carriage)
            {
                case "ME":
                    return "MECHANICAL";
                case "EL":
                    return "ELECTRICAL";
                case "FX":
                    return "FIXED";
                case "MA":
                    return "MANUAL";
            }
            return "???";
        }

        /// <summary>
        /// There are four install codes, chosen by mobile versus fixed and then by double versus
        /// single face. Fixed means Carriage is "FX".
        /// </summary>
        string GetCarriageInstallCode()
        {
            if (IsMobile())
            {
                if (IsDoubleFace)
                {
                    return "CHDF";
                }
                return "CHSF";
            }
            if (IsDoubleFace)
            {
                return "CFDF";
            }
            return "CFSF";
        }

        /// <summary>
        /// For example, Carriage "EL", Shelving "Q", no ratchet and imperial gives "ELECTRICAL
        /// CARRIAGE QUAD/SMART", then the formatted Length, " x ", the formatted Width and the raw
        /// Sections text in parentheses.
        /// </summary>
        string GetDescription()
        {
            return $"{GetCarriage(Carriage)} CARRIAGE {GetShelvingDesc()}{GetRatchetDesc()} {GetLengthDesc()} x {Utils.Core.MeasureService.Format1M(Width)}, ({Sections})";
        }

        string GetDualAccessCode()
        {
            return IsDualAccess ? "B" : "";
        }

        /// <summary>
        /// This follows the same condition as the extra install time in GetInstallTime, so price
        /// and time are both extended for the same carriages. A missing lookup item adds 0.
        /// </summary>
        float GetExtraPrice()
        {
            if (IsMobile() && IsDualAccess && !IsElectrical())
            {
                var i = MoMoneyService.CreateItem(1, "2BOUTS", 0, 0, 0, "", "", Material.MaterialEnum.Normal);
                if (i != null)
                {
                    return i.UnitPrice();
                }
            }
            return 0f;
        }

        float GetInstallTime()
        {
            // The lookup is given Length divided by 12, so a Length of 96 asks for the time at 8.
            var install = MoMoneyDB.Instance.GetInstallTime(GetCarriageInstallCode(), Length/12.0f);
            if (IsMobile() && IsDualAccess && !IsElectrical())
            {
                install = install + MoMoneyDB.Instance.GetInstallTime("DUAL", 0);
            }
            return install;
        }

        /// <summary>
        /// Metric lengths are rebuilt from the parsed sections, count times size for each group
        /// added together after ForceMeterValue, rather than from Length. Imperial lengths format
        /// Length itself.
        /// </summary>
        string GetLengthDesc()
        {
            if (IsMetric)
            {
                return Utils.Core.MeasureService.FormatMeasureMetric(nbSec1 * Utils.Core.MeasureService.ForceMeterValue(Sec1) + nbSec2 * Utils.Core.MeasureService.ForceMeterValue(Sec2));
            }
            return Utils.Core.ImperialMeasureSystem.Create(Utils.Core.ImperialMeasureSystem.MeasureUnitEnum.Inch, 16).Format(Length);
        }

        string GetLookupCode()
        {
            // Custom shelving "X" is looked up under the "Q" price code, so the item's weight and
            // price come from the Q entry. The product code keeps the "X".
            if (Shelving == "X") 
            {
                return $"C{Carriage}Q{GetSmallCode()}";
            }
            // For example, Carriage "ME", Shelving "A", Width 18, single face gives "CMEAS",
            // because GetSmallCode returns "S" for a narrow, non-electrical, single-face carriage.
            return $"C{Carriage}{Shelving}{GetSmallCode()}";
        }

        string GetMetricCode()
        {
            return IsMetric ? "M" : "";
        }

        string GetMotorCode()
        {
            if (MotorsCount > 0) {
                return MotorsCount.ToString();
            }
            return "";
        }

        /// <summary>
        /// The standard or custom choice depends only on the parsed section groups, not on width,
        /// carriage or shelving.
        /// </summary>
        string GetProduct()
        {
            if (IsStandard())
            {
                return GetProductStandard();
            }
            return GetProductCustom();
        }

        /// <summary>
        /// The custom code adds an "X" after the shelving and ends with both section groups written
        /// out plus the width. For example, Carriage "EL", Shelving "Q", Width 24, dual access, 2
        /// motors, Sections "2x40\"" gives "CELQXB2.240.00/24". Float formatting follows the
        /// current culture.
        /// </summary>
        string GetProductCustom()
        {
            return $"C{Carriage}{Shelving}X{GetSmallCode()}{GetMetricCode()}{GetDualAccessCode()}{GetRatchetCode()}{GetMotorCode()}{GetTwoPartsCode()}.{nbSec1}{Sec1}.{nbSec2}{Sec2}/{Width}";
        }

        /// <summary>
        /// Length is floored and padded to three digits, so 96.5 is written as "096", followed by
        /// FirstSection and Width. For example, Carriage "FX", Shelving "A", Width 18, single face,
        /// Length 96.5 gives "CFXAS.096." followed by FirstSection and "/18".
        /// </summary>
        string GetProductStandard()
        {
            return $"C{Carriage}{Shelving}{GetSmallCode()}{GetMetricCode()}{GetDualAccessCode()}{GetRatchetCode()}{GetMotorCode()}{GetTwoPartsCode()}.{Math.Floor(Length):000}.{FirstSection}/{Width}";
        }

        string GetRatchetCode()
        {
            return HasRatchet ? "R" : "";
        }

        string GetRatchetDesc()
        {
            return HasRatchet ? " +R" : "";
        }

        string GetShelvingDesc()
        {
            if (IsMetric)
            {
                return "METRIC";
            }
            switch (Shelving)
            {
                case "Q":
                    return "QUAD/SMART";
                case "A":
                    return "AETNA";
                case "X":
                    return "CUSTOM/SMART";
            }
            return "";
        }

        /// <summary>
        /// The "S" code applies only below a width of 20 and on single-face carriages. Electrical
        /// carriages get it only with shelving "A", and every other carriage type always gets it.
        /// For example, Width 18 "EL" with "Q" gives "", while Width 18 "ME" with "Q" gives "S".
        /// </summary>
        string GetSmallCode()
        {
            if (Width >= 20 || IsDoubleFace)
            {
                return "";
            }
            if (IsElectrical())
            {
                if (Shelving == "A")
                {
                    return "S";
                }
                return "";
            }
            return "S";
        }

        string GetTwoPartsCode()
        {
            return TwoParts ? "2S" : "";
        }

        bool IsElectrical()
        {
            return Carriage == "EL";
        }

        /// <summary>
        /// Any code other than "FX" counts as mobile, including unknown codes.
        /// </summary>
        bool IsMobile()
        {
            return Carriage != "FX";
        }

        /// <summary>
        /// The parameters shadow the parsed fields, hence the this. prefix. Sizes are compared with
        /// exact float equality, so 36.5 never matches 36.
        /// </summary>
        bool IsStandard(int nbSec1, float Sec1, int nbSec2, float Sec2)
        {
            return this.nbSec1 == nbSec1 && this.Sec1 == Sec1 && this.nbSec2 == nbSec2 && this.Sec2 == Sec2;
        }

        /// <summary>
        /// A layout is standard only when its two parsed groups match one of the listed pairs
        /// exactly and in the same order. For example, "3x42\",1x36\"" matches (3, 42, 1, 36), but
        /// "1x30\",1x36\"" is custom because no pair has 1x30 first. One-group layouts must match
        /// with the second group as 0 and 0. The checks are independent, so their order only
        /// affects how soon a match returns.
        /// </summary>
        bool IsStandard() {
            if (IsStandard(1, 30, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(2, 30, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(1, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(2, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(1, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(1, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(2, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(2, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(1, 48, 1, 42))
            {
                return true;
            }
            if (IsStandard(2, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(2, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(3, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(2, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(2, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(2, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(3, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(2, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(2, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(3, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(2, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(2, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(2, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(3, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(2, 48, 1, 42))
            {
                return true;
            }
            if (IsStandard(4, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(3, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(3, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(3, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(3, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(3, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(4, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(3, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(4, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(4, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(3, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(3, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(5, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(3, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(4, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(3, 48, 1, 42))
            {
                return true;
            }
            if (IsStandard(4, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(4, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(4, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(5, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(4, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(4, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(5, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(5, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(6, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(4, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(5, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(4, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(5, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(4, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(5, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(4, 48, 1, 42))
            {
                return true;
            }
            if (IsStandard(6, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(5, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(5, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(5, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(6, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(7, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(6, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(6, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(5, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(6, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(6, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(5, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(7, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(5, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(7, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(6, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(6, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(8, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(6, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(7, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(7, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(7, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(6, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(7, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(5, 42, 2, 48))
            {
                return true;
            }
            if (IsStandard(5, 48, 2, 36))
            {
                return true;
            }
            if (IsStandard(6, 42, 2, 30))
            {
                return true;
            }
            if (IsStandard(7, 36, 2, 30))
            {
                return true;
            }
            if (IsStandard(8, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(8, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(6, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(6, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(9, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(7, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(7, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(8, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(6, 48, 1, 42))
            {
                return true;
            }
            if (IsStandard(8, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(8, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(7, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(7, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(8, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(6, 48, 2, 30))
            {
                return true;
            }
            if (IsStandard(8, 36, 2, 30))
            {
                return true;
            }
            if (IsStandard(9, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(9, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(10, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(9, 36, 1, 42))
            {
                return true;
            }
            if (IsStandard(8, 42, 1, 30))
            {
                return true;
            }
            if (IsStandard(7, 48, 1, 30))
            {
                return true;
            }
            if (IsStandard(7, 48, 1, 36))
            {
                return true;
            }
            if (IsStandard(8, 42, 1, 36))
            {
                return true;
            }
            if (IsStandard(9, 36, 1, 48))
            {
                return true;
            }
            if (IsStandard(9, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(8, 42, 1, 48))
            {
                return true;
            }
            if (IsStandard(8, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(9, 39, 1, 30))
            {
                return true;
            }
            if (IsStandard(10, 36, 1, 30))
            {
                return true;
            }
            if (IsStandard(10, 39, 0, 0))
            {
                return true;
            }
            if (IsStandard(11, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(10, 42, 0, 0))
            {
                return true;
            }
            if (IsStandard(9, 48, 0, 0))
            {
                return true;
            }
            if (IsStandard(12, 36, 0, 0))
            {
                return true;
            }
            if (IsStandard(11, 42, 0, 0))
            {
                return true;
            }

            // Every layout not in the list falls through to here and gets the custom product code.
            return false;
        }

    }
}
