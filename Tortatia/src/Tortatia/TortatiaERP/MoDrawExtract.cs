/*
 * Exports quotes from three report stages to tab-separated files in a BI\CSV folder on the
 * desktop. For each report item it opens the dealer's project in the shared MoDrawMain instance,
 * recalculates it, builds a quote from its non-zero materials and explodes it through the client
 * proxy. Each exploded line is then matched to its material to get discounted prices. Discount
 * warnings are off for the whole run, and message boxes are off while each project is processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Foundation;
using Foundation.Windows;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.TortatiaERP
{
    public class MoDrawExtract
    {
        public static void Extract()
        {
            // Restored at the end of Extract so the bulk run does not leave discount warnings
            // disabled.
            bool showDiscountWarning = Project.ShowDiscountWarning;
            Project.ShowDiscountWarning = false;
            StringBuilder technicOutput = new StringBuilder();
            StringBuilder reservedOutput = new StringBuilder();
            StringBuilder bestCaseOutput = new StringBuilder();
            ExtractProjects(bestCaseOutput, GetExtractBestCase());
            ExtractProjects(technicOutput, GetExtractPreliminaryBookingTechnic());
            ExtractProjects(reservedOutput, GetExtractPreliminaryBookingReserved());
            // CreateDirectory does nothing if the folder already exists, so repeated runs reuse
            // it.
            var filePathOutput = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "BI", "CSV");
            Directory.CreateDirectory(filePathOutput);
            // WriteAllText overwrites earlier exports; UTF-8 keeps accented headers and statuses
            // such as "Réservée" readable.
            File.WriteAllText(Path.Combine(filePathOutput, "PremilinaryBookingReserved.csv"), reservedOutput.ToString(), Encoding.UTF8);            
            File.WriteAllText(Path.Combine(filePathOutput, "PremilinaryBookingTechnic.csv"), technicOutput.ToString(), Encoding.UTF8);            
            File.WriteAllText(Path.Combine(filePathOutput, "BestCase.csv"), bestCaseOutput.ToString(), Encoding.UTF8);            
            Project.ShowDiscountWarning = showDiscountWarning;
            UIService.ShowInformation("Finished", "Finished");
        }
        /// <summary>
        /// Returns every Preliminary Booking item whatever its status, which is the union of the
        /// two filtered lists below.
        /// </summary>
        public static List<ReportQuoteViewModel.Item> GetExtractPreliminaryBooking()
        {
            var report = new ReportQuoteViewModel();
            return report.GetAllItemsFromStageName("Preliminary Booking").ToList();
        }
        public static List<ReportQuoteViewModel.Item> GetExtractPreliminaryBookingTechnic()
        {
            var report = new ReportQuoteViewModel();
            // Any status other than the exact, case-sensitive "Réservée" lands here, including a
            // null status.
            return report.GetAllItemsFromStageName("Preliminary Booking").Where(x => x.Status != "Réservée").ToList();
        }

        public static List<ReportQuoteViewModel.Item> GetExtractPreliminaryBookingReserved()
        {
            var report = new ReportQuoteViewModel();
            return report.GetAllItemsFromStageName("Preliminary Booking").Where(x => x.Status == "Réservée").ToList();
        }

        public static List<ReportQuoteViewModel.Item> GetExtractBestCase()
        {
            var report = new ReportQuoteViewModel();
            return report.GetAllItemsFromStageName("Overcome Objections / Best Case");
        }

        /// <summary>
        /// The header row is written even when there are no items, so every file has at least one
        /// line.
        /// </summary>
        private static void ExtractProjects(StringBuilder output, List<ReportQuoteViewModel.Item> items)
        {
            var dataLineNames = new string[] { "Opportunity #", "RDD", "Quote #", "Stage", "Status", "Quantité", "Produit", "Description", "Prix de vente unitaire", "Prix de vente total" };
            output.AppendLine(string.Join("\t", dataLineNames));

            foreach (var item in items)
            {
                ExtractProject(output, item);
            }
        }

        /// <summary>
        /// One exploded quote line with its price and the flags and error copied from the proxy's
        /// line.
        /// </summary>
        public class Line
        {
            public int Quantity { get; set; }
            public string Product { get; set; }
            public string Description { get; set; }
            public double UnitPrice { get; set; }
            public bool Com { get; set; }
            public bool Req { get; set; }
            public bool Man { get; set; }
            public bool Liv { get; set; }
            public bool Pnt { get; set; }
            public string Color { get; set; }
            public bool Inc { get; set; }
            public bool Inv { get; set; }
            public bool HasError { get; set; }
            public string Error { get; set; }
        }

        /// <summary>
        /// This is an iterator, so nothing opens until it is enumerated; the finally block runs
        /// when enumeration ends or the enumerator is disposed. Items without a dealer or a project
        /// yield no lines and leave the open project unchanged.
        /// </summary>
        public static IEnumerable<Line> GetExtractProjectLines(ReportQuoteViewModel.Item item)
        {
            if (string.IsNullOrEmpty(item.Dealer))
            {
                yield break;
            }

            if (string.IsNullOrEmpty(item.Project))
            {
                yield break;
            }

            // Suppresses message boxes while projects open in bulk; the previous setting is restored at the end.
            bool noShow = MessageForm.Instance.NoShow;
            MessageForm.Instance.NoShow = true;
            try
            {

            // Replaces the project held by the shared MoDrawMain instance, so each item overwrites
            // the previous one.
            MoDrawMain.Instance.OpenOther(item.Dealer, item.Project, false);
            MoDrawMain.Instance.Redraw();

            var project = MoDrawMain.Instance.Project;

            // Read once and applied to every Normal line of this project.
            float globaldiscount = project.BOM.GlobalDiscount();

            project.ForceCalculate();

            var materials = project.BOM.GetFlatMaterialsNonZero();
                        
            var quote = project.BOM.CreateQuote(materials);

            var mylquote = Tortatia.MoClient.MoClientProxy.Instance.Explode(quote);

            foreach (var quoteLine in mylquote.Lines)
            {
                // LineNum counts from 1, so LineNum 3 maps to materials[2]. An out-of-range number
                // gives null, which leaves both prices at zero and the exploded description
                // untouched.
                Tortatia.MoMoney.Material material = materials.ElementAtOrDefault(quoteLine.LineNum - 1);
                string description = quoteLine.Description;
                float unitPrice = 0;
                float totalPrice = 0;
                if (material != null)
                {
                    unitPrice = material.UnitPrice();
                    totalPrice = material.TotalPrice();

                    // Only manufactured (normal) materials get the global discount; other material
                    // types keep their listed price.
                    if (material.MaterialType == Tortatia.MoMoney.Material.MaterialEnum.Normal)
                    {
                        unitPrice = Tortatia.MoMoney.DiscountService.GetDiscountedPrice(unitPrice, globaldiscount);
                        totalPrice = Tortatia.MoMoney.DiscountService.GetDiscountedPrice(totalPrice, globaldiscount);
                    }
                    // Falls back to the material's description when the exploded line has none.
                    // CR/LF is then removed so the text cannot split a tab-separated row.
                    if (string.IsNullOrEmpty(description))
                    {
                        description = material.Description;
                    }
                    description = description.RemoveCrLf();
                }                
                yield return new Line
                {
                    Quantity = quoteLine.Quantity,
                    Product = quoteLine.Product,
                    Description = description,
                    UnitPrice = unitPrice,
                    Com = quoteLine.Com,
                    Req = quoteLine.Req,
                    Man = quoteLine.Man,
                    Liv = quoteLine.Liv,
                    Pnt = quoteLine.Pnt,
                    Color = quoteLine.Color,
                    Inc = quoteLine.Inc,
                    Inv = quoteLine.Inv,
                    HasError = quoteLine.HasError,
                    Error = quoteLine.Error,
                };
            }
            }
            finally
            {
                // Runs even if opening or exploding throws, so the caller's message-box setting is
                // always put back.
                MessageForm.Instance.NoShow = noShow;
            }
        }

        private static void ExtractProject(StringBuilder output, ReportQuoteViewModel.Item item)
        {
            // ToList drains the iterator first, so every project step and the NoShow restore are
            // done before any row is written.
            foreach (var line in GetExtractProjectLines(item).ToList())
            {
                // The total is Quantity times the discounted unit price, for example 4 × 12.5 =
                // 50. The date and numbers use the current culture's formatting; a null date or
                // null strings become empty fields.
                string[] dataLines = new string[] { item.OpportunityId ?? "", $"{item.RequestedDeliveryDate}", item.QuoteName ?? "", item.Stage ?? "", item.Status ?? ""
                    , $"{line.Quantity}", line.Product ?? "", line.Description ?? "", $"{line.UnitPrice}", $"{line.Quantity * line.UnitPrice}" };
                output.AppendLine(string.Join("\t", dataLines));
            }
        }
    }
}
