/*
 * Turns the model's rails into the "rails" table of a report data set. Initialize creates the
 * table and its seven text columns inside the given DataSet. Fill must be called afterwards, since
 * it writes into that table. Fill adds one row per rail, in RailLoads order, with every value
 * already formatted as text in the document culture rather than the UI culture.
 */
namespace Tortatia.LoadComputation
{
    using Foundation;
    using System.Data;

    public class LoadComputationRailsData
    {
        private readonly LoadComputation LoadComputation;

        private DataTable Table;

        public LoadComputationRailsData(LoadComputation loadComputation)
        {
            LoadComputation = loadComputation;
        }

        public void Fill()
        {
            string culture = Globalization.GetDocumentCulture();

            foreach (RailLoad railLoad in LoadComputation.RailLoads)
            {
                DataRow row = Table.NewRow();

                row["no"] = railLoad.Index.ToString();
                row["position"] = LoadComputation.FormatMeasure(railLoad.Position, culture);
                row["bearing_width"] = LoadComputation.FormatMeasure(railLoad.BearingWidth, culture);
                // Each rail's share of the summed bearing width; for example, 0.3 gives 30.0%.
                row["system_weight"] = string.Format("{0:.0%}", railLoad.Percent());
                // Every row carries the same overall bearing length.
                row["bearing_rail_length"] = LoadComputation.FormatMeasure(LoadComputation.GetBearingLength(), culture);
                row["rail_load"] = Unit.FormatWeight(railLoad.TotalLoad(), culture);
                row["rail_linear_load"] = LoadComputation.FormatWeightOnMeasure(railLoad.TotalLinearLoad(), culture);

                Table.Rows.Add(row);
            }
        }

        public DataTable GetDataTable()
        {
            return Table;
        }

        public string GetTableName()
        {
            return "rails";
        }

        public void Initialize(DataSet dataset)
        {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("no");
            Table.Columns.Add("position");
            Table.Columns.Add("bearing_width");
            Table.Columns.Add("system_weight");
            Table.Columns.Add("bearing_rail_length");
            Table.Columns.Add("rail_load");
            Table.Columns.Add("rail_linear_load");
        }
    }
}
