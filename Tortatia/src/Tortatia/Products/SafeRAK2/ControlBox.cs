/*
 * Adds the electrical items for one mobile carriage's control box to a quote. Part codes come from
 * the carriage's role, its access mode and motor count, and from the SafeRAK's E-stop and height
 * settings. Create links the box to both objects, and Calculate needs both to be set. Calculate
 * saves the quote state and sets its category. It then adds the PLC option's control box variants,
 * the dual-access extras, and the PVC wireway and wire items, and restores the state at the end.
 */
using System;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    /// <summary>
    /// Represents a PT control box.
    /// </summary>
    public class ControlBox : Product
    {
        public static ControlBox Create(SafeRAKGen2 safeRAK, MobileCarriage carriage)
        {
            return new ControlBox
            {
                MobileCarriage = carriage, SafeRAK = safeRAK
            };
        }

        /// <summary>
        /// Gets/sets the SafeRAK.
        /// </summary>
        public SafeRAKGen2 SafeRAK { get; set; }

        /// <summary>
        /// Gets/sets the MobileCarriage.
        /// </summary>
        public MobileCarriage MobileCarriage { get; set; }

        /// <summary>
        /// Calculates this instance.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            int motorCode = MobileCarriage.GetMotorCount();
            // The first digit of the box code is lastCode plus one when illuminated E-stops are
            // used.
            int lastCode = MobileCarriage.DualAccess ? 2 : 0;

            string carriagePosition = null;
            // Master takes priority over Last if both flags are set.
            if (MobileCarriage.Master)
                carriagePosition = "M";
            else if (MobileCarriage.Last)
                carriagePosition = "L";
            else
                carriagePosition = "S";

            quote.Save();
            quote.SetCategory("Electrical");

            quote.BeginOption(SafeRAKOpts.OptIndustricalPLC);
            quote.Paint("", () =>
            {
                quote.SetIncluded(SafeRAK.IlluminatedEStops);
                // For example, a master, dual-access carriage with 3 motors gives
                // "SR32.CBA5.CTRSF.M.33" here and "M.23" on the next product. SetIncluded marks
                // the variant that matches the E-stop setting.
                quote.AddProduct(1, @"SR32.CBA5.CTRSF.{0}.{1:0}{2:0}", carriagePosition, lastCode + 1, motorCode);

                quote.SetIncluded(!SafeRAK.IlluminatedEStops);
                quote.AddProduct(1, @"SR32.CBA5.CTRSF.{0}.{1:0}{2:0}", carriagePosition, lastCode, motorCode);
            });
            quote.EndOption();

            if (MobileCarriage.DualAccess)
            {
                quote.Paint("", () =>
                {
                    // NOTE: This is the same product as other control boxes with 01/02
                    quote.AddProduct(1, @"SR32.CBA5.CTRSF.R{0}.0{1}", MobileCarriage.Master ? "M" : "S", SafeRAK.IlluminatedEStops ? "2" : "1");
                    quote.AddProduct(1, @"SR32.120.003");
                    quote.AddProduct(1, @"SR32.438.004");
                });
            }

            CalculatePVC(quote);
            CalculateWires(quote);

            // This undoes the category set above, so later products keep the caller's category.
            quote.Restore();
        }

        private void CalculatePVC(Quote quote)
        {
            // Wireway TEES
            quote.AddProduct(2, "SR32.PVC.TBNG");
            // The count covers the height beyond the first 120, rounded up. A height of 400 gives
            // ceil(280/120) = 3, so 6 extensions.
            int segments = (int)Math.Ceiling((this.SafeRAK.RackingHeight - 120) / 120d);
            quote.AddProduct(2 * segments, "SR32.PVC.EXT.120");
        }

        private void CalculateWires(Quote quote)
        {
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            // The wire length is the racking height less 24, so 400 gives "B65.303.553/376".
            quote.AddProduct(1, "B65.303.553/{0:#}", this.SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.554/{0:#}", this.SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.651/{0:#}", this.SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.652/{0:#}", this.SafeRAK.RackingHeight - 24);
            quote.Restore();
        }
    }
}
