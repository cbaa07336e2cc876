/*
 * Builds a three-table DataSet for the report from the current project. The constructor first
 * creates the tables and their columns, and then fills them. Fill gets a computed invoice from
 * GSACommand and writes one info row, one schedule row per product line, and a fixed set of
 * off-schedule rows. The row order follows the call order in Fill, which is the order the rows are
 * registered with the report.
 */
using System.Data;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;

namespace Tortatia.AddIns.GSA
{
    public class GSAData
    {
        private const string TABLE_INFO = "info";
        private const string TABLE_SCHEDULES = "schedules";
        private const string TABLE_OFFSCHEDULE = "offschedule";

        /// <summary>
        /// The public fields are read by GSAReport after construction; the table names are the
        /// names under which the report sees the data.
        /// </summary>
        public DataSet DataSet;
        public Project Project;
        public bool Customer;

        public GSAData(Project project, bool customer)
        {
            Project = project;
            Customer = customer;
            DataSet = new DataSet();
            // Initialize must come before Fill because the fill methods look up tables by name and
            // would get null if the tables did not exist yet.
            Initialize();
            Fill();
        }

        private void Fill()
        {
            // The invoice is computed once and then shared by every row below.
            var invoice = GSACommand.Create("", Project.Options, Project.BOM);
            FillInfo(invoice);
            FillOnSchedule(invoice, "MB SIN 711-7", "MB", invoice.OnScheduleSumMB);
            FillOnSchedule(invoice, "QM SIN 711-7", "QM", invoice.OnScheduleSumQM);
            FillOnSchedule(invoice, "QL SIN 711-7", "QL", invoice.OnScheduleSumQL);
            FillOnSchedule(invoice, "SS SIN 711-3", "SS", invoice.OnScheduleSumSS);
            FillOnSchedule(invoice, "4D SIN 711-3", "4D", invoice.OnScheduleSum4D);
            FillOnSchedule(invoice, "CS SIN 711-3", "CS", invoice.OnScheduleSumCS);
            FillOnSchedule(invoice, "AE SIN 711-3", "AE", invoice.OnScheduleSumAE);
            FillOnSchedule(invoice, "MA SIN 711-7", "MA", invoice.OnScheduleSumMA);
            FillOnSchedule(invoice, "AR SIN 711-7", "AR", invoice.OnScheduleSumAR);
            FillOnSchedule(invoice, "EL SIN 711-7", "EL", invoice.OnScheduleSumEL);
            FillOnSchedule(invoice, "SP SIN 711-7", "SP", invoice.OnScheduleSumSP);
            FillOnSchedule(invoice, "SR SIN 711-7", "SR", invoice.OnScheduleSumSR);
            FillOnSchedule(invoice, "RR SIN 711-7", "RR", invoice.OnScheduleSumRR);
            // This first row always has an empty subtitle and a zero price.
            FillOffSchedule("OFF SCHEDULE / TORTATIA STEEL PRODUCTS", "", 0);
            FillOffSchedule("OFF SCHEDULE / TORTATIA PRODUCTS", "ENGINEERING", invoice.OffScheduleEngineeringSum);
            FillOffSchedule("OFF SCHEDULE / TORTATIA PRODUCTS", "MISC., TORTATIA", invoice.OffScheduleMiscTortatiaSum);
            FillOffSchedule("OPEN MARKET / OTHERS PRODUCTS", invoice.OpenMarketADescription, invoice.OpenMarketA);
            FillOffSchedule("OPEN MARKET / OTHERS PRODUCTS", invoice.OpenMarketBDescription, invoice.OpenMarketB);
            FillOffSchedule("OPEN MARKET / OTHERS PRODUCTS", invoice.OpenMarketCDescription, invoice.OpenMarketC);
        }

        private void FillInfo(GSAInvoice invoice)
        {
            var table = DataSet.Tables[TABLE_INFO];
            var row = table.NewRow();
            row["is_customer"] = Customer;
            row["distributor"] = invoice.Distributor;
            row["contact"] = invoice.Contact;
            row["project"] = invoice.Project;
            row["quote"] = invoice.Quote;
            // The date is the current clock time, not a value read from the invoice.
            row["date"] = Utils.Core.Clock.Now;
            row["netmaterial"] = GSACommand.GetNetMaterial(invoice);
            row["freight"] = Project.BOM.TotalTransport;
            row["installation"] = Project.BOM.TotalInstallCost();
            // The install cost is computed twice here, once for the installation column and once
            // as the input to the IFF amount.
            row["iff_installation"] = GSACommand.GetIFFInstallation(Project.BOM.TotalInstallCost());
            row["total"] = GSACommand.GetTotal(invoice);
            row["commission_pourcent"] = GSACommand.COMMISSION;
            row["commission_price"] = GSACommand.GetCommissionTotal(invoice);
            // The same data builds both copies; only this title and is_customer differ.
            row["title_copy"] = Customer ? "CUSTOMER COPY" : "DISTRIBUTOR COPY";
            table.Rows.Add(row);
        }

        private void FillOffSchedule(string title, string subtitle, float price)
        {
            var table = DataSet.Tables[TABLE_OFFSCHEDULE];
            var row = table.NewRow();
            row["title"] = title;
            row["subtitle"] = subtitle;
            // Float values go into decimal columns, and DataRow converts them when they are
            // assigned.
            row["price"] = price;
            table.Rows.Add(row);
        }

        private void FillOnSchedule(GSAInvoice invoice, string product, string line, float listprice)
        {
            // The discount is looked up by the short line code. The net price is the list price
            // reduced by that discount through DiscountService.
            var discount = GSACommand.GetGSADiscount(line, invoice);

            var table = DataSet.Tables[TABLE_SCHEDULES];
            var row = table.NewRow();
            row["product"] = product;
            row["listprice"] = listprice;
            row["discount"] = discount;
            row["netprice"] = DiscountService.GetDiscountedPrice(listprice, discount);
            table.Rows.Add(row);
        }

        private void Initialize()
        {
            var infoTable = DataSet.Tables.Add(TABLE_INFO);
            // Columns added without a type default to string.
            infoTable.Columns.Add("title_copy");
            infoTable.Columns.Add("is_customer", typeof(bool));
            infoTable.Columns.Add("distributor");
            infoTable.Columns.Add("contact");
            infoTable.Columns.Add("project");
            infoTable.Columns.Add("quote");
            infoTable.Columns.Add("date", typeof(System.DateTime));
            infoTable.Columns.Add("netmaterial", typeof(decimal));
            infoTable.Columns.Add("commission_pourcent", typeof(decimal));
            infoTable.Columns.Add("commission_price", typeof(decimal));
            infoTable.Columns.Add("freight", typeof(decimal));
            infoTable.Columns.Add("installation", typeof(decimal));
            infoTable.Columns.Add("iff_installation", typeof(decimal));
            infoTable.Columns.Add("total", typeof(decimal));

            var schedulesTable = DataSet.Tables.Add(TABLE_SCHEDULES);
            schedulesTable.Columns.Add("product");
            schedulesTable.Columns.Add("discount", typeof(decimal));
            schedulesTable.Columns.Add("listprice", typeof(decimal));
            schedulesTable.Columns.Add("netprice", typeof(decimal));

            var offScheduleTable = DataSet.Tables.Add(TABLE_OFFSCHEDULE);
            offScheduleTable.Columns.Add("title");
            offScheduleTable.Columns.Add("subtitle");
            offScheduleTable.Columns.Add("price", typeof(decimal));
        }
    }
}
