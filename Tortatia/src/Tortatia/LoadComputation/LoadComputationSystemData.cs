/*
 * Builds the one-row "system" table of the load report. Initialize adds the columns to the given
 * DataSet and must run before Fill, which creates the single row. The row holds the connected
 * user's name, the project and system names, the stationary flag as a boolean, and the model's
 * totals and loads as text formatted in the document culture. Values are read when Fill runs, so
 * later changes to the model do not reach a table that is already filled.
 */
namespace Tortatia.LoadComputation
{
    using Foundation;
    using Tortatia.MoClient;
    using System.Data;
    using Utils.Core;

    public class LoadComputationSystemData
    {
        private readonly LoadComputation LoadComputation;

        private DataTable Table;

        public LoadComputationSystemData(LoadComputation loadComputation)
        {
            LoadComputation = loadComputation;
        }

        public void Fill()
        {
            var culture = Globalization.GetDocumentCulture();

            var row = Table.NewRow();

            // Taken from the connected client session, not from the project.
            row["dealer"] = MoClientProxy.Instance.ConnectedUser.User;
            row["project"] = LoadComputation.GetProjectName();
            row["system"] = LoadComputation.GetSystemName();
            row["stationary"] = LoadComputation.IsStationary;
            row["total_system_width"] = LoadComputation.FormatMeasure(LoadComputation.GetTotalSystemWidth(), culture);
            row["rail_length"] = LoadComputation.FormatMeasure(LoadComputation.GetRailsLength(), culture);
            row["bearing_length"] = LoadComputation.FormatMeasure(LoadComputation.GetBearingLength(), culture);
            row["total_linear_storage"] =
                LoadComputation.FormatMeasure(LoadComputation.GetLinearStorage().Fix(), culture);
            row["storage_surface"] = LoadComputation.FormatSurface("#,0", LoadComputation.GetStorageSurface(), culture);
            row["total_shelves"] = LoadComputation.GetTotalShelves().ToString();
            row["total_sections"] = LoadComputation.GetTotalSections().ToString();
            // Rate plus unit for the current load type; for example, Library in imperial mode
            // gives 35 with its per-square-foot suffix.
            row["typical_max_load"] = LoadComputation.GetTypicalLoadText(culture);
            row["dead_load"] = Unit.FormatWeight(LoadComputation.DeadLoad, culture);
            row["live_load"] = Unit.FormatWeight(LoadComputation.LiveLoad(), culture);
            row["total_load"] = Unit.FormatWeight(LoadComputation.TotalLoad(), culture);
            row["load_per_sqfoot"] = LoadComputation.GetLoadPerSqFootText(culture);
            row["max_linear_load"] = LoadComputation.FormatWeightOnMeasure(LoadComputation.MaxLinearLoad(), culture);

            Table.Rows.Add(row);
        }

        public DataTable GetDataTable()
        {
            return Table;
        }

        public string GetTableName()
        {
            return "system";
        }

        public void Initialize(DataSet dataset)
        {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("dealer");
            Table.Columns.Add("project");
            Table.Columns.Add("system");
            // The only column typed as bool; the others keep the default string type.
            Table.Columns.Add("stationary", typeof(bool));
            Table.Columns.Add("total_system_width");
            Table.Columns.Add("rail_length");
            Table.Columns.Add("bearing_length");
            Table.Columns.Add("total_linear_storage");
            Table.Columns.Add("storage_surface");
            Table.Columns.Add("total_shelves");
            Table.Columns.Add("total_sections");
            Table.Columns.Add("typical_max_load");
            Table.Columns.Add("dead_load");
            Table.Columns.Add("live_load");
            Table.Columns.Add("total_load");
            Table.Columns.Add("max_linear_load");
            Table.Columns.Add("load_per_sqfoot");
        }
    }
}
