/*
 * Prints or previews a pricing summary for a project. It recalculates a fresh BOM from the
 * project, takes its global quote, and adds any manual differences to that BOM. The quote then
 * gets its totals, discount and project details before it is printed.
 */
using System.Windows.Forms;

using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Utilities;

namespace Tortatia.MoDraw.Main
{
    public class PreviewPricingSummaryCommand
    {
        private readonly bool Preview;
        private readonly Project Project;
        private readonly bool ShowPrices;

        public PreviewPricingSummaryCommand(Project project, bool showPrices, bool preview)
        {
            Project = project;
            ShowPrices = showPrices;
            Preview = preview;
        }

        public void Execute()
        {
            // The show-prices flag is set first, so the calculation and the printout both use it.
            TortatiaUtility.SetShowPrices(ShowPrices);

            if (Project.BOM.IsModified())
            {
                MessageBox.Show("The BOM has been modified manually.\nPlease validate the prices.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Calculates into a new BOM, leaving Project.BOM unchanged, after the options have
            // been reset to their defaults.
            var bom = new BOM();
            TortatiaUtility.ResetOptions();
            Project.Calculate(bom);
            // The quote is taken before the diff is appended; the diff affects only the totals
            // read from bom afterward.
            var q = bom.GetGlobalQuote();

            if (Project.BOM.IsModified())
            {
                // include the diff only for the summary report
                var diff = Project.GetDiff();
                foreach (var material in diff.Materials)
                {
                    // Each diff material is cloned, so bom does not share objects with the
                    // project's diff.
                    bom.Materials.Add(material.Clone());
                }
            }
            global::MoDraw.MoDrawClient.Instance.Calculate(q);

            // These assignments come after MoDrawClient.Calculate, so they are the values
            // PrintSummary receives. The discount comes from the project's own BOM, while both
            // prices come from the recalculated one.
            q.BuyoutRatio = PriceConverterService.GetRatio();
            q.Discount = Project.BOM.GlobalDiscount();
            q.Project = Project.Name;
            q.Address = Project.GetFullAddress();
            q.Opportunity = Project.AutoID;
            q.ListPrice = bom.Materials.TotalListPrice();
            // Net price is the discounted total plus buyouts and surcharges.
            q.NetPrice = bom.DiscountedPrice() + bom.TotalBuyoutAndSurcharge();

            TortatiaUtility.PrintSummary(q, Preview);
        }
    }
}
