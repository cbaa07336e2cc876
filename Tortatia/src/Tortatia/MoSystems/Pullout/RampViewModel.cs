/*
 * Holds the options for one end ramp: on/off, ramp type, anti-slip tape and anti-slip black paint.
 * Type and tape show while Enabled is true. Paint also needs the chosen type to pass
 * RampOption.IsPaintable, so visibility is recomputed when either Enabled or RampType changes. The
 * static GetRamps list also serves PulloutFloor, which matches saved choices against Ramp names.
 */
using System.Collections.Generic;
using Tortatia.MoClient;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Pullout
{
    public class RampViewModel
    {
        public DataViewModel<bool> Enabled { get; }
        public DataViewModel<string> RampType { get; }
        public DataViewModel<bool> AntiSlipTape { get; }
        public DataViewModel<bool> AntiSlipBlackPaint { get; }

        public RampViewModel()
        {
            Enabled = new DataViewModel<bool>();
            RampType = new DataViewModel<string>();
            AntiSlipTape = new DataViewModel<bool>();
            AntiSlipBlackPaint = new DataViewModel<bool>();
            RampType.SetChoices(GetRampChoices());
            UpdateVisibility();
            Enabled.ValueChanged += UpdateVisibility;
            RampType.ValueChanged += UpdateVisibility;
        }

        private void UpdateVisibility()
        {
            RampType.Visible = (Enabled.Value ? true : (bool?) null);
            // && binds before ?:, so paint is visible only when the ramp is enabled and the type
            // is paintable, and null otherwise.
            AntiSlipBlackPaint.Visible = (Enabled.Value && RampOption.IsPaintable(RampType.Value) ? true : (bool?) null);
            AntiSlipTape.Visible = (Enabled.Value ? true : (bool?) null);
        }
        
        private IEnumerable<Choice<string>> GetRampChoices()
        {
            foreach (var ramp in GetRamps())
            {
                yield return new Choice<string>(ramp.Name, ramp.Description);
            }
        }

        /// <summary>
        /// New Ramp objects are built on every enumeration, so a caller changing one, as
        /// DrawRailRamp sets Width, does not affect later lookups. RAMPADA24 exists only while
        /// MoClientAccess.IsTortatia() is true.
        /// </summary>
        public static IEnumerable<Ramp> GetRamps()
        {
            yield return new Ramp ("RAMP"      , "RAMP Steel Ramp 8\""          , 8 , "RAMP 8\"");
            yield return new Ramp ("RAMPINOX"  , "RAMPINOX Stainless Steel Ramp", 8 , "STAINLESS STEEL\r\nRAMP 8\"");
            yield return new Ramp ("RAMPADA"   , "RAMPADA Steel Ramp 19\""      , 19, "Americans with Disabilities Act\r\n(ADA) Compliant\r\nRAMP 19\"");
            yield return new Ramp ("RAMPADAI"  , "RAMPADAI Stainless Steel Ramp", 19, "STAINLESS STEEL\r\nAmericans with Disabilities Act\r\n(ADA) Compliant\r\nRAMP 19\"");
            if (MoClientAccess.IsTortatia())
            {
                yield return new Ramp ("RAMPADA24"  , "RAMPADA24 TARGET ACCESS RAMP FOR WHEELCHAIR 24\""      , 24, "Target Access Ramp for Wheelchair 24\"");
            }
            
        }
    }
}
