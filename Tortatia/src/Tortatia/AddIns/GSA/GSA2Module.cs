/*
 * Runs the GSA quote workflow for one project. It recalculates the project and copies distributor,
 * contact and project name from the project's Salesforce opportunity into the GSA data. It then
 * opens an editing view model, shows a dealer or customer report, or exports the report data as
 * XML. Each path prices the BOM with GSA2Calculator and turns the result into a GSAInvoice, which
 * DataHelper flattens into a DataSet. Report previews stop at an error message when the result is
 * invalid.
 */
using System.IO;
using System;
using System.Data;
using System.Collections.Generic;
using Tortatia.MoDraw;
using Tortatia.MoNet;
using Foundation;
using Foundation.Platform;
using Foundation.Windows;
using Utils.Core;

namespace Tortatia.AddIns.GSA
{
    public class GSA2Module
    {
        Tortatia.MoDraw.Main.Project Project { get; }

        public GSA2Module(Tortatia.MoDraw.Main.Project project)
        {
            Project = project;
        }

        /// <summary>
        /// The opportunity values are written into the project's stored GSA data before the dialog
        /// opens, so they replace earlier entries even if the dialog is cancelled. Dialog edits are
        /// copied back only when OpenWindow returns true.
        /// </summary>
        public void Edit()
        {
            Project.ForceCalculate();

            GSA2Data data = Project.GSAData;
            ApplySalesforceInfo(data);

            var vm = new GSA2ViewModel();
            // The callbacks price and print whatever GSA2Data instance the view model passes in,
            // not the stored project data, always against the project's BOM.
            vm.Load(
                  data: data,
                  projectName: EffectiveProjectName(data),
                  quoteNo: EffectiveQuoteNo(data),
                  date: EffectiveDate(data),
                  calculate: snapshot => new GSA2Calculator(Project.BOM, snapshot).Calculate(),
                  printDealer: snapshot => Preview(snapshot, "DEALER COPY"),
                  printCustomer: snapshot => Preview(snapshot, "CUSTOMER COPY"));

            if (!UIService.OpenWindow(vm, true))
            {
                return;
            }

            vm.Save(data);
        }

        /// <summary>
        /// Like the customer variant, this writes the opportunity values into the stored project
        /// data before previewing.
        /// </summary>
        public void PreviewDealerReport()
        {
            ApplySalesforceInfo(Project.GSAData);
            Preview(Project.GSAData, "DEALER COPY");
        }

        public void PreviewCustomerReport()
        {
            ApplySalesforceInfo(Project.GSAData);
            Preview(Project.GSAData, "CUSTOMER COPY");
        }

        /// <summary>
        /// Leaves the data unchanged when the project has no lead or no opportunity is found. A
        /// missing account or owner name becomes an empty string. An empty project name later falls
        /// back to the project's own name in EffectiveProjectName.
        /// </summary>
        void ApplySalesforceInfo(GSA2Data data)
        {
            if (!Project.LeadExists())
            {
                return;
            }

            Opportunity opportunity = MoNetHelper.Instance.GetOpportunity(Project.Lead);
            if (opportunity == null)
            {
                return;
            }

            data.Distributor = opportunity.Account?.Name ?? string.Empty;
            data.Contact = opportunity.Owner?.Name ?? string.Empty;
            data.ProjectName = opportunity.Name ?? string.Empty;
        }

        private void Preview(GSA2Data data, string title)
        {
            // Recalculating first makes the printed totals reflect the current state of the
            // project.
            Project.ForceCalculate();
            GSA2Result result = new GSA2Calculator(Project.BOM, data).Calculate();

            if (!result.IsValid)
            {
                UIService.ShowError(string.Join(Environment.NewLine, result.ValidationErrors), Foundation.Globalization.GetText("GSA.Validation.Caption"));
                return;
            }

            IReport report = CreateReport(title, data, result);
            report.Show(true);
        }

        IReport CreateReport(string title, GSA2Data data, GSA2Result result)
        {
            // The template is loaded from embedded resource bytes inside the using block. Load
            // must therefore finish reading before the stream is disposed on return.
            using (var stream = new MemoryStream(TortatiaResources.Report_GSA2))
            {
                var dataSet = DataHelper.CreateDataSet(CreateInvoice(title, data, result));
                return CreateReport(stream, dataSet);
            }
        }

        IReport CreateReport(Stream stream, DataSet dataSet)
        {
            IReport report = Factory.CreateReport();
            report.Load(stream);
            // Each table is registered under its own name, so the names DataHelper gives the
            // tables are the names the report sees.
            foreach (DataTable table in dataSet.Tables)
            {
                report.RegisterData(table, table.TableName);
            }

            report.SetupGlobalization();
            
            return report;
        }

        /// <summary>
        /// Unlike the previews, export writes the data whether or not the result passes validation.
        /// data.xml carries an inline schema and data.xsd repeats it as a separate file in the same
        /// directory.
        /// </summary>
        public void ExportData(string directory, string title)
        {
            Project.ForceCalculate();
            GSA2Data data = Project.GSAData;
            GSA2Result result = new GSA2Calculator(Project.BOM, data).Calculate();

            var dataSet = DataHelper.CreateDataSet(CreateInvoice(title, data, result));
            string dataFile = Path.Combine(directory, "data.xml");
            string schemaFile = Path.Combine(directory, "data.xsd");

            dataSet.WriteXml(dataFile, XmlWriteMode.WriteSchema);
            dataSet.WriteXmlSchema(schemaFile);
        }

        /// <summary>
        /// A single on-schedule line stands for all material. Sums lists the seven pre-tax parts of
        /// TotalPurchase in a fixed order, and taxes go to their own list, so GrandTotal equals
        /// Sums plus Taxes.
        /// </summary>
        private GSAInvoice CreateInvoice(string title, GSA2Data data, GSA2Result result)
        {
            var invoice = new GSAInvoice
            {
                Title = title,
                Distributor = data.Distributor,
                Contact = data.Contact,
                Project = EffectiveProjectName(data),
                QuoteName = EffectiveQuoteNo(data),
                CurrentDate = EffectiveDate(data),
                GrandTotal = result.GrandTotal
            };

            invoice.OnSchedule.Add(new InvoiceLine { Description = "Material", ListPrice = result.ListPrice, Discount = result.AdjustedDiscount, Price = result.TortatiaMaterial });

            foreach (var line in result.OffScheduleLines)
            {
                invoice.OffSchedule.Add(new InvoiceLine { Description = line.Description, Price = line.Amount });
            }

            invoice.Sums.Add(Sum("On Schedule", result.TortatiaMaterial));
            invoice.Sums.Add(Sum("Off Schedule", result.OffScheduleTotal));
            invoice.Sums.Add(Sum("Packaging Fee", result.Packaging));
            invoice.Sums.Add(Sum("Freight", result.Freight));
            invoice.Sums.Add(Sum("Installation", result.Installation));
            invoice.Sums.Add(Sum("Installation IFF", result.InstallationIff));
            invoice.Sums.Add(Sum("Storage Fees", result.StorageFees));

            foreach (var line in result.TaxLines)
            {
                invoice.Taxes.Add(new InvoiceLine { Description = line.Description, Price = line.Amount });
            }

            return invoice;
        }

        private static InvoiceLine Sum(string description, double price)
        {
            return new InvoiceLine { Description = description, Price = price };
        }

        /// <summary>
        /// Null or empty stored values fall back to the project's name; the two helpers below do
        /// the same for the quote name and the current time.
        /// </summary>
        private string EffectiveProjectName(GSA2Data data)
        {
            return !string.IsNullOrEmpty(data.ProjectName) ? data.ProjectName : Project.Name;
        }

        private string EffectiveQuoteNo(GSA2Data data)
        {
            return !string.IsNullOrEmpty(data.QuoteNo) ? data.QuoteNo : Project.QuoteName;
        }

        private DateTime EffectiveDate(GSA2Data data)
        {
            return data.Date != DateTime.MinValue ? data.Date : Clock.Now;
        }

        /// <summary>
        /// Flat invoice object given to DataHelper.CreateDataSet for both the report and the XML
        /// export.
        /// </summary>
        public class GSAInvoice
        {
            public string Title { get; set; }
            public string Distributor { get; set; }
            public string Contact { get; set; }
            public string Project { get; set; }
            public string QuoteName { get; set; }
            public DateTime CurrentDate { get; set; }
            public double GrandTotal { get; set; }
            public List<InvoiceLine> OnSchedule { get; set; } = new List<InvoiceLine>();
            public List<InvoiceLine> OffSchedule { get; set; } = new List<InvoiceLine>();
            public List<InvoiceLine> Sums { get; set; } = new List<InvoiceLine>();
            public List<InvoiceLine> Taxes { get; set; } = new List<InvoiceLine>();
        }

        public class InvoiceLine
        {
            public string Description { get; set; }
            public double ListPrice { get; set; }
            public double Discount { get; set; }
            public double Price { get; set; }
        }
    }
}
