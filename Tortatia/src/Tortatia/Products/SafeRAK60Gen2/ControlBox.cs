/*
 * Adds a carriage's control box and its wiring to a quote. The part code depends on the carriage's
 * role (master, last or other), its motor count and whether it has dual access. Calculate scopes
 * its lines under the "Electrical" category with Save/Restore. CalculateWires nests a second
 * Save/Restore for the "Electrical / Wires" subcategory.
 */
using MoDraw;
using System;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class ControlBox : global::MoDraw.Product
    {
        /// <summary>
        /// Both references must be set before Calculate, which dereferences them without checks.
        /// </summary>
        public static ControlBox Create(SafeRAK60Gen2 safeRAK, MobileCarriage carriage)
        {
            return new ControlBox {
                MobileCarriage = carriage,
                SafeRAK = safeRAK
            };
        }

        public SafeRAK60Gen2 SafeRAK { get; set; }
        public MobileCarriage MobileCarriage { get; set; }

        public override void Calculate(Quote quote)
        {
            int motorCode = MobileCarriage.GetMotorCount();
            // The non-illuminated box uses code 0 for single access and 2 for dual access, and the
            // illuminated box adds 1. For example, a master carriage with dual access and 2 motors
            // gives "SR32.CBA5.CTRSF.M.32" for the illuminated box.
            int lastCode = MobileCarriage.DualAccess ? 2 : 0;

            string carriagePosition = null;
            // Master is checked first, so a carriage flagged both Master and Last gets "M".
            if (MobileCarriage.Master)
            {
                carriagePosition = "M";
            }
            else if(MobileCarriage.Last)
            {
                carriagePosition = "L";
            }
            else
            {
                carriagePosition = "S";
            }

            quote.Save();
            quote.SetCategory("Electrical");
            quote.BeginOption(SafeRAKOpts.OptIndustricalPLC);
            quote.Paint("", () =>
            {
                // Both box variants are listed, and the SetIncluded toggles mark exactly one of
                // them as included, according to IlluminatedEStops.
                quote.SetIncluded(SafeRAK.IlluminatedEStops);
                quote.AddProduct(1, "SR32.CBA5.CTRSF.{0}.{1:0}{2:0}", carriagePosition, lastCode + 1, motorCode);
                quote.SetIncluded(!SafeRAK.IlluminatedEStops);
                quote.AddProduct(1, "SR32.CBA5.CTRSF.{0}.{1:0}{2:0}", carriagePosition, lastCode, motorCode);
            });
            quote.EndOption();

            if (MobileCarriage.DualAccess)
            {
                quote.Paint("", () =>
                {
                    quote.AddProduct(1, "SR32.CBA5.CTRSF.R{0}.0{1}", MobileCarriage.Master ? "M" : "S", SafeRAK.IlluminatedEStops ? "2" : "1");
                    quote.AddProduct(1, "SR60.120.003");
                    quote.AddProduct(1, "SR32.438.004");
                });
            }

            CalculatePVC(quote);
            CalculateWires(quote);

            quote.Restore();
        }

        void CalculatePVC(Quote quote)
        {
            quote.AddProduct(2, "SR32.PVC.TBNG");
            // One 120-unit extension is added per started 120 above the first 120. For example, a
            // height of 300 gives ceil(180/120) = 2, so 4 extensions, two per run.
            var nbExt = (int)Math.Ceiling((SafeRAK.RackingHeight - 120) / (double)120);
            quote.AddProduct(2 * nbExt, "SR32.PVC.EXT.120");
        }

        void CalculateWires(Quote quote)
        {
            quote.Save();
            quote.SetCategory("Electrical / Wires");

            // Each wire is cut to the racking height minus 24, so a height of 300 gives ".../276".
            quote.AddProduct(1, "B65.303.553/{0:#}", SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.554/{0:#}", SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.651/{0:#}", SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.652/{0:#}", SafeRAK.RackingHeight - 24);

            quote.Restore();
        }
    }
}
