/*
 * Quotes the control box for one mobile carriage from the SafeRAK settings. It adds a controller
 * part whose code encodes master or slave, dual access and motor count, then dual-access extras,
 * then PVC tubing and wires sized by the racking height.
 */
using MoDraw;
using System;

namespace Tortatia.SafeRAK
{
    public class ControlBox : Product
    {
        public static ControlBox Create(SafeRAK safeRAK, MobileCarriage carriage)
        {
            return new ControlBox
            {
                MobileCarriage = carriage,
                SafeRAK = safeRAK
            };
        }

        public SafeRAK SafeRAK { get; set; }

        public MobileCarriage MobileCarriage { get; set; }

        public override void Calculate(Quote quote)
        {
            var motorCode = MobileCarriage.GetMotorCount();

            // Both controller codes go into one option, and SetIncluded marks which one counts:
            // IndustrialPLC selects CTRSF, and its negation selects CTRBS. A master dual-access
            // carriage with 3 motors gives SR32.CBA.CTRSF.MDA.03.
            quote.BeginOption(SafeRAKOpts.OptIndustricalPLC);
            quote.Paint("", () =>
            {
                quote.SetIncluded(SafeRAK.IndustrialPLC);
                quote.AddProduct(1, "SR32.CBA.CTRSF.{0}{1}.{2:00}", MobileCarriage.Master ? "M" : "S", MobileCarriage.DualAccess ? "DA" : "", motorCode);

                quote.SetIncluded(!SafeRAK.IndustrialPLC);
                quote.AddProduct(1, "SR32.CBA.CTRBS.{0}{1}.{2:00}", MobileCarriage.Master ? "M" : "S", MobileCarriage.DualAccess ? "DA" : "", motorCode);
            });

            quote.EndOption();

            if (MobileCarriage.DualAccess)
            {
                quote.Paint("", () =>
                {
                    quote.AddProduct(1, "SR32.CBA.CTRSF.R.01");
                    quote.AddProduct(1, "SR32.120.002");
                    quote.AddProduct(1, "SR32.438.002");
                });
            }

            CalculatePVC(quote);
            CalculateWires(quote);
        }

        void CalculatePVC(Quote quote)
        {
            quote.AddProduct(2, "SR32.PVC.TBNG");

            // Counts extensions for the height above 120. A RackingHeight of 300 gives ceil(180 /
            // 120) = 2, so 4 extensions are added; a height of 240 gives 1, and 120 gives 0.
            var countOf120 = (int)Math.Ceiling((SafeRAK.RackingHeight - 120) / 120);
            quote.AddProduct(2 * countOf120, "SR32.PVC.EXT.120");
        }

        void CalculateWires(Quote quote)
        {
            // Each wire length is RackingHeight - 24, formatted with {0:#}, so a height of 300
            // gives B65.303.553/276.
            quote.AddProduct(1, "B65.303.553/{0:#}", SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.554/{0:#}", SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.651/{0:#}", SafeRAK.RackingHeight - 24);
            quote.AddProduct(1, "B65.303.652/{0:#}", SafeRAK.RackingHeight - 24);
        }
    }
}
