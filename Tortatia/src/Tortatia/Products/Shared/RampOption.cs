/*
 * Adds anti-slip tape and paint flags to the shared option fields. Its two constructors start with
 * opposite flag defaults, and IsPaintable decides by exact, case-sensitive name which choices
 * allow paint; QM forms return false.
 */
namespace Tortatia.Products.Shared
{
    public class RampOption : SystemOption
    {
        #region Public Members

        public bool AntiSlipPaint;

        public bool AntiSlipTape;

        #endregion

        #region Constructors

        public RampOption()
        {
            this.AntiSlipTape = true;
        }

        public RampOption(bool exists, string choice)
        {
            this.Exists = exists;
            this.Choice = choice;
            this.AntiSlipTape = false;
            this.AntiSlipPaint = true;
        }

        #endregion

        public static bool IsPaintable(string ramp)
        {
            if (ramp == "RAMP" || ramp == "RAMPADA" || ramp == "RAMPADA24")
            {
                return true;
            }

            return false;
        }
    }
}
