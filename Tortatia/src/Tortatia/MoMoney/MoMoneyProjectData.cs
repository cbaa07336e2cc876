/*
 * Produces the single-row "project" report table that carries the quote's header data: names and
 * client, current user, dates, address and sales details. It also carries the BOM's price,
 * freight, fee, installation and profit figures. Initialize adds the table and its columns to the
 * shared DataSet. Fill must come after it; it reads each value from the Project, its BOM or the
 * app-wide singletons, and adds exactly one row. Columns added without a type are string columns,
 * while the money and weight columns are decimal.
 */
using System.Data;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneyProjectData {
        private readonly Project Project;

        private DataTable Table;

        public MoMoneyProjectData(Project project) {
            Project = project;
        }

        public void Fill() {
            var row = Table.NewRow();

            // Every key written here must match a column from Initialize, otherwise the DataRow
            // indexer throws ArgumentException. A column that Fill never writes simply stays
            // DBNull in the row.
            row["title"] = Project.GetTitle();
            row["name"] = Project.Name;
            row["client"] = Project.Client;
            // The value comes from MoClientProxy.Instance.CurrentUser, so the report shows whoever
            // is signed in when Fill runs rather than a value stored on the project.
            row["modraw_user"] = MoClientProxy.Instance.CurrentUser.Fullname;
            // Most dates here go through ToText, whereas expiration and rdd_date are formatted
            // with an explicit yyyy-MM-dd pattern instead.
            row["created"] = Project.DateCreated.ToText();
            row["modified"] = Project.DateModified.ToText();
            row["lead"] = Project.AutoID;
            // Stores the description that SuccessEnums gives for the project's Success code, not
            // the code itself.
            row["success"] = MoDrawMain.Instance.SuccessEnums.GetDescriptionFromCode(Project.Success);
            row["order_date"] = Project.DateOrdered.ToText();
            row["ship_date"] = Project.DateShipped.ToText();
            row["expiration"] = Project.GetExpirationDate().ToString("yyyy-MM-dd");
            row["seismic_zone"] = Project.SeismicZone.Value;
            row["address"] = Project.GetAddress();
            row["description"] = Project.Description;
            row["salesperson"] = Project.Salesperson;
            row["po"] = Project.AMDPO;
            row["pa_number"] = Project.GetPANumber();
            // The pricing columns below come straight from BOM and its Materials collection. This
            // class does no arithmetic of its own, so a change to any total belongs in BOM rather
            // than here.
            row["list_price"] = Project.BOM.Materials.TotalListPrice();
            row["discount"] = Project.BOM.GlobalDiscount();
            row["discounted_price"] = Project.BOM.DiscountedPrice();
            row["electrical_price"] = Project.BOM.TotalElectricItems();
            row["min_upcharge"] = Project.BOM.MinimumUpCharge();
            row["total_items"] = Project.BOM.TotalItemsPrice();
            row["total_weight"] = Project.BOM.Materials.TotalWeight();

            // Stores the display text that ShippingMethodHelper gives for the method, not the raw
            // value. MoMoneyReport hides this field's label and value unless
            // MoClientAccess.HasPickupFee is set.
            row["shipping_method"] = ShippingMethodHelper.GetShippingMethodText(Project.BOM.ShippingMethod);
            row["total_freight"] = Project.BOM.TotalTransport;
            // The pickup and packaging fees are written even when the report hides them, because
            // visibility is decided in MoMoneyReport.Setup.
            row["pickup_fee"] = Project.BOM.PickupFee();
            row["packaging_fee"] = Project.BOM.PackagingFee();
            
            row["total_buyout"] = Project.BOM.TotalBuyoutAndSurcharge();
            row["installation_time"] = Project.BOM.TotalInstallTime();
            row["hourly_rate"] = Project.BOM.InstallationHourlyCost;
            row["fixed_cost"] = Project.BOM.InstallationFixedCost;
            row["installation"] = Project.BOM.TotalInstallCost();
            // GetPaintUpCharge yields a set of amounts, which are summed here into one figure.
            row["paint_upcharge"] = Project.BOM.GetPaintUpCharge().Sum();
            row["purchase_price"] = Project.BOM.TotalPurchasePrice();
            row["percent_profit"] = Project.BOM.Profit;
            row["gross_profit"] = Project.BOM.GrossProfit();
            row["customer_price"] = Project.BOM.CustomerPrice();
            row["linear_feet"] = Project.GetLinearFeet();
            row["overall_canopy"] = Project.GetOverallCanopyText();
            row["steel_surcharge"] = Project.BOM.SteelSurcharge;
            row["storage_fees"] = Project.BOM.StorageFees;
            row["currency"] = Project.GetCurrency();
            // Only the third item of the tuple returned by GetProductTypeInfo is shown.
            row["product_type"] = Project.GetProductTypeInfo().Item3;
            // string.Format applies the yyyy-MM-dd pattern to RequestedDeliveryDate. The column is
            // a string, so the report receives text rather than a date.
            row["rdd_date"] = string.Format("{0:yyyy-MM-dd}", Project.RequestedDeliveryDate);
            row["psd_date"] = Project.PlannedShipDate.ToText();
            row["psd_date_expiry"] = Project.PlannedShipDateExpiry.ToText();
            
            Table.Rows.Add(row);
        }

        public DataTable GetDataTable() {
            return Table;
        }

        public string GetTableName() {
            return "project";
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("title");
            Table.Columns.Add("name");
            Table.Columns.Add("client");
            Table.Columns.Add("modraw_user");
            Table.Columns.Add("created");
            Table.Columns.Add("modified");
            Table.Columns.Add("country");
            Table.Columns.Add("lead");
            Table.Columns.Add("success");
            Table.Columns.Add("order_date");
            Table.Columns.Add("ship_date");
            Table.Columns.Add("expiration");
            Table.Columns.Add("state");
            Table.Columns.Add("zip");
            Table.Columns.Add("seismic_zone");
            Table.Columns.Add("address");
            Table.Columns.Add("description");
            Table.Columns.Add("salesperson");
            Table.Columns.Add("po");
            Table.Columns.Add("pa_number");
            Table.Columns.Add("shipping_method");
            Table.Columns.Add("list_price", typeof(decimal));
            Table.Columns.Add("discount", typeof(decimal));
            Table.Columns.Add("discounted_price", typeof(decimal));
            Table.Columns.Add("electrical_price", typeof(decimal));
            Table.Columns.Add("min_upcharge", typeof(decimal));
            Table.Columns.Add("total_items", typeof(decimal));
            Table.Columns.Add("total_weight", typeof(decimal));
            Table.Columns.Add("total_freight", typeof(decimal));
            Table.Columns.Add("pickup_fee", typeof(decimal));
            Table.Columns.Add("packaging_fee", typeof(decimal));
            Table.Columns.Add("total_buyout", typeof(decimal));
            Table.Columns.Add("installation_time", typeof(decimal));
            Table.Columns.Add("hourly_rate", typeof(decimal));
            Table.Columns.Add("fixed_cost", typeof(decimal));
            Table.Columns.Add("installation", typeof(decimal));
            Table.Columns.Add("paint_upcharge", typeof(decimal));
            Table.Columns.Add("purchase_price", typeof(decimal));
            Table.Columns.Add("percent_profit", typeof(decimal));
            Table.Columns.Add("gross_profit", typeof(decimal));
            Table.Columns.Add("customer_price", typeof(decimal));
            Table.Columns.Add("linear_feet", typeof(decimal));
            // overall_canopy and the columns after storage_fees hold preformatted text, so the
            // report cannot sort or sum them as numbers.
            Table.Columns.Add("overall_canopy", typeof(string));
            Table.Columns.Add("steel_surcharge", typeof(decimal));
            Table.Columns.Add("storage_fees", typeof(decimal));
            
            Table.Columns.Add("currency", typeof(string));
            Table.Columns.Add("product_type", typeof(string));
            Table.Columns.Add("rdd_date", typeof(string));
            Table.Columns.Add("psd_date", typeof(string));
            Table.Columns.Add("psd_date_expiry", typeof(string));
        }
    }
}
