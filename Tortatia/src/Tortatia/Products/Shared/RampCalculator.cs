/*
 * Adds ramp items to a quote when the system's ramp option exists: one RAMP product whose code
 * comes from the choice and the rail length, then anti-slip tape and paint when those flags allow.
 * The choice is rewritten into its QM form before a format string is picked for it.
 */
namespace Tortatia.Products.Shared
{
    using Tortatia.MoMoney;
    using Tortatia.MoSystems.QuadraMobile;

    class RampCalculator
    {
        #region Public Methods

        public static void Calculate(BOM quote, QuadraMobileGenericSystem system)
        {
            var rampOption = system.GeneralOption.RampOption;
            var railLength = Utils.Core.GenericService.Fix(system.GetRailLength());
            // True for any choice that contains this text, such as RAMPADA, RAMPADAI or RAMPADA24.
            // It only affects the tape calculation.
            var ada = rampOption.Choice.Contains("ADA");
            if (!rampOption.Exists)
            {
                return;
            }

            // From here GetRampFormat sees only the QM forms, such as RAMPQMADA. A choice with no
            // matching case gives an empty format.
            var rampCode = GetRampFormat(GetRampCode(system));
            var code = BOM.Format(rampCode, railLength);
            var color = system.GetRampColor();
            quote.AddProduct(1, code, "RAMP", color, Material.MaterialEnum.Normal);

            if (rampOption.AntiSlipTape)
            {
                AntiSlipTapeCalculator.Calculate(quote, railLength, ada);
            }

            // IsPaintable checks the choice before rewriting, while the paint calculator receives
            // the QM code.
            if (rampOption.AntiSlipPaint && RampOption.IsPaintable(rampOption.Choice))
            {
                AntiSlipPaintCalculator.Calculate(quote, GetRampCode(system), railLength);
            }
        }

        /// <summary>
        /// These are .NET composite format strings: {0:#} gives the value rounded to a whole
        /// number, and {0:000} pads it to at least three digits, so 96 becomes 096.
        /// </summary>
        public static string GetRampFormat(string code)
        {
            switch (code)
            {
                case "RAMP":
                    return "RAMP/{0:#}";
                case "RAMPADA":
                    return "RAMPADA/{0:#}";
                case "RAMPADAI":
                    return "RAMPADAI/{0:#}";
                case "RAMPINOX":
                    return "RAMPINOX/{0:#}";
                case "RAMPQM":
                    return "RAMPQM/{0:#}";
                case "RAMPQMADA":
                    return "RAMPQMADA/{0:#}";
                case "RAMPQMADAI":
                    return "RAMPQMADAI/{0:#}";
                case "RAMPQMINOX":
                    return "RAMPQMINOX/{0:#}";
                case "RAMPADA24":
                case "RAMPQMADA24":
                    return "RAMPTARGET.{0:000}";
                default:
                    return "";
            }
        }

        private static string GetRampCode(BaseSystem system)
        {
            // Every occurrence of RAMP becomes RAMPQM, so RAMPADA turns into RAMPQMADA. RAMPADA24
            // becomes RAMPQMADA24, which GetRampFormat maps like RAMPADA24.
            return system.GeneralOption.RampOption.Choice.Replace("RAMP", "RAMPQM");
        }

        #endregion
    }
}
