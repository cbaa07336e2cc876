using System.Collections.Generic;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products.Telletra;
using Tortatia.MoClient;

namespace Tortatia.MoSystems.Telletra
{
    /// <summary>
    /// Represents main panel from a fixed or mobile mechanical carriage
    /// </summary>
    /// <remarks>
    /// These kind of panels can be caculated using the whole Telletra
    /// Panel system or well using this one which is simpler.
    /// </remarks>
    public class TelletraMechanicalPanel
    {
        /// <summary>
        /// (Get/Set) Gets or sets a boolean value that indicates if a panel belongs to a new carriage
        /// </summary>
        public bool NewCarriage { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets the shelving name
        /// </summary>
        public string Shelving { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets a boolean value that indicates if a panel is fixed on the floor
        /// </summary>
        public bool FixedOnFloor { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets a boolean value that indicates if a panel is mobile
        /// </summary>
        public bool Mobile { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets a boolean value that indicates if a double faced is used or not.
        /// </summary>
        public bool DoubleFace { get; set; }

        /// <summary>
        /// Represents the kind of locks used
        /// </summary>
        public LockType Lock { get; set; }

        /// <summary>
        /// Enumerates the locks used
        /// </summary>
        public enum LockType
        {
            /// <summary>
            /// No locks used
            /// </summary>
            None,

            /// <summary>
            /// Left lock used
            /// </summary>
            Left,

            /// <summary>
            /// Right lock used
            /// </summary>
            Right,
        }

        /// <summary>
        /// (Get/Set) Gets or sets a boolean value that indicates if a wood panel is used
        /// </summary>
        public bool HasWood { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets the panel width
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets the panel hieght
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets the panel depth
        /// </summary>
        public double Depth { get; set; }

        /// <summary>
        /// (Get/Set) Gets or sets the panel color
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Lookup table for old-carriage codes, keyed by mobility, double face, lock and depth.
        /// Only the 1.375 and 2.0 depths exist, so any other depth or combination finds no code and
        /// yields an ERROR line.
        /// </summary>
        private static List<(bool Mobile, bool DoubleFace, LockType Lock, float Depth, string Code)> OldCodes { get; } =
            new()
            {
                (true, false, LockType.None, 1.375f,    "240.100"),
                (false, false, LockType.None, 1.375f,   "240.101"),
                (false, true, LockType.None, 1.375f,    "240.102"),
                (true, true, LockType.None, 1.375f,     "240.103"),
                (true, false, LockType.Right, 1.375f,   "240.110"),
                (true, false, LockType.Left, 1.375f,    "240.111"),
                (true, true, LockType.Left, 1.375f,     "240.112"),
                (true, true, LockType.Right, 1.375f,    "240.113"),
                (true, false, LockType.None, 2.0f,      "240.120"),
                (true, true, LockType.None, 2.0f,       "240.121"),
                (false, false, LockType.None, 2.0f,     "240.124"),
                (false, true, LockType.None, 2.0f,      "240.125"),
                (true, true, LockType.Right, 2.0f,      "240.132"),
                (true, true, LockType.Left, 2.0f,       "240.133"),
            };

        /// <summary>
        /// Lock suffix for new-carriage codes: empty for None or an unknown value, otherwise a
        /// single letter.
        /// </summary>
        private string LockCode
        {
            get
            {
                switch (Lock)
                {
                    case LockType.None:   return "";
                    case LockType.Left:   return "L";
                    case LockType.Right:  return "R";
                    default:              return "";
                }
            }
        }

        /// <summary>
        /// Does the calculation
        /// </summary>
        /// <param name="quote">The quote</param>
        public void Calculate(BOM quote)
        {
            // New carriages go straight to their own coding. Only the old coding splits the main
            // panel into sub panels here; new coding splits only its wood facings.
            if (NewCarriage)
            {
                CalculateNewCarriage(quote);
                return;
            }

            foreach (var subPanel in GetSubPanels())
            {
                subPanel.CalculateOldCarriage(quote);
            }
        }

        private void CalculateNewCarriage(BOM quote)
        {
            // The Galrotor code applies only to a panel that is fixed on the floor and not
            // mobile. Every other case, including a mobile Galrotor panel, uses the default MP
            // code.
            if (Shelving == "Galrotor" && !Mobile && FixedOnFloor)
            {
                CalculateNewCarriageGalrotorFixedOnFloor(quote);
                return;
            }

            CalculateNewCarriageDefault(quote);
        }

        private void CalculateNewCarriageGalrotorFixedOnFloor(BOM quote)
        {
            var productCode = DoubleFace ? "240.150" : "240.155";
            var woodCode = HasWood ? "W." : "/";
            // Width goes in eighths and height as four digits in eighths. Wood adds "W." after the
            // product code; otherwise "/" is the separator.
            var code = BOM.Format("{0}{1}{2:8TH}.{3:0000_8TH}", new object[] { productCode, woodCode, Width, Height });
            quote.AddProduct(1, code, "PANN", Color, Material.MaterialEnum.Normal);

            // The main panel is always one full-height item, but its wood facing is split like the
            // sub panels, giving two wood items when the height is over 113.
            if (HasWood)
            {
                foreach (var subPanel in GetSubPanels())
                {
                    subPanel.CalculateNewCarriageGalrotorFixedOnFloorWood(quote);
                }
            }
        }

        private void CalculateNewCarriageDefault(BOM quote)
        {
            var carriageCode = Mobile ? "ME" : "FX";
            var woodCode = HasWood ? "W" : "";
            // A lock suffix is only meaningful on a mobile carriage; fixed panels never carry one,
            // even if Lock is set.
            var lockCode = Mobile ? LockCode : "";

            var code = BOM.Format("MP{0}PL{1:8TH}.{2:0000_8TH}{3}{4}A", new object[] { carriageCode, Width, Height, woodCode, lockCode });
            quote.AddProduct(1, code, "PANN", Color, Material.MaterialEnum.Normal);

            if (HasWood)
            {
                foreach (var subPanel in GetSubPanels())
                {
                    subPanel.CalculateNewCarriageWood(quote);
                }
            }
        }

        private void CalculateNewCarriageWood(BOM quote)
        {
            // Wood facings can be switched off for the whole client, and then they are left out
            // entirely while the main panel still shows its W flag.
            if (MoClientAccess.NoWoodPanels) return;

            var carriageCode = Mobile ? "ME" : "FX";
            var lockCode = Mobile ? LockCode : "";

            var code = BOM.Format("MP{0}WL{1:8TH}.{2:0000_8TH}{3}", new object[] { carriageCode, Width, Height, lockCode });
            quote.AddProduct(1, code, "PANN", Color, Material.MaterialEnum.Normal);
        }

        private void CalculateNewCarriageGalrotorFixedOnFloorWood(BOM quote)
        {
            if (MoClientAccess.NoWoodPanels) return;

            var code = BOM.Format("MPWFXL2.{0:8TH}.{1:0000_8TH}", new object[] { Width, Height });
            quote.AddProduct(1, code, "PANN", Color, Material.MaterialEnum.Normal);
        }

        private void CalculateOldCarriage(BOM quote)
        {
            (bool Success, string ProductCode) = GetOldCode();

            // A missing table entry still adds a line, coded ERROR with no color, so the failure
            // shows in the quote instead of dropping the panel silently.
            if (!Success)
            {
                quote.AddProduct(1, "ERROR", "", null, Material.MaterialEnum.Normal);
                return;
            }

            var woodCode = HasWood ? "W" : "";

            // Old coding writes the height as three plain digits, not in eighths as the new coding
            // does.
            var code = BOM.Format("{0}{1}/{2:8TH}.{3:000}", new object[] { ProductCode, woodCode, Width, Height });
            quote.AddProduct(1, code, "PANN", Color, Material.MaterialEnum.Normal);

            if (HasWood)
            {
                CalculateOldWoodPanel(quote, ProductCode);
            }
        }

        private void CalculateOldWoodPanel(BOM quote, string productCode)
        {
            if (MoClientAccess.NoWoodPanels) return;

            var code = BOM.Format("R{0}WL/{1:8TH}.{2:000}", new object[] { productCode, Width, Height });
            quote.AddProduct(1, code, "PANN", Color, Material.MaterialEnum.Normal);
        }

        private (bool Success, string ProductCode) GetOldCode()
        {
            foreach (var oldCode in OldCodes)
            {
                // Depth is compared with exact floating-point equality, so a depth must equal
                // 1.375 or 2.0 exactly to match.
                if (oldCode.Mobile     == Mobile &&
                    oldCode.DoubleFace == DoubleFace &&
                    oldCode.Lock       == Lock &&
                    oldCode.Depth      == Depth)
                {
                    return (true, oldCode.Code);
                }
            }
            return (false, null);
        }

        private IEnumerable<TelletraMechanicalPanel> GetSubPanels()
        {
            // Panels taller than 113 are split into a 96-high bottom and a top holding the rest.
            // For example, a height of 120 gives 96 plus 24.
            if (Height > 113)
            {
                yield return Clone().Transform(bottomPanel =>
                {
                    bottomPanel.Height = 96;
                });

                yield return Clone().Transform(topPanel =>
                {
                    // The top part is treated as not mobile, so under the old coding it takes a
                    // fixed code and has no lock variant.
                    topPanel.Mobile = false;
                    topPanel.Lock = LockType.None;
                    topPanel.Height = Height - 96;
                });
            }
            else
            {
                yield return Clone();
            }
        }

        /// <summary>
        /// Changes this instance in place and returns it. It is only called on fresh clones, so the
        /// original panel is never changed.
        /// </summary>
        private TelletraMechanicalPanel Transform(System.Action<TelletraMechanicalPanel> action)
        {
            action?.Invoke(this);
            return this;
        }

        private TelletraMechanicalPanel Clone()
        {
            return new TelletraMechanicalPanel
            {
                NewCarriage = NewCarriage,
                Shelving    = Shelving,
                FixedOnFloor = FixedOnFloor,
                Mobile      = Mobile,
                DoubleFace  = DoubleFace,
                Lock        = Lock,
                HasWood     = HasWood,
                Width       = Width,
                Height      = Height,
                Depth       = Depth,
                Color       = Color,
            };
        }
    }
}
