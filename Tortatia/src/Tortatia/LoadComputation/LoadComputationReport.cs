/*
 * Produces the printed load report. The constructor creates the system and rail tables in one
 * DataSet and fills them at once, so the report shows the model as it was when this object was
 * built. Each Setup call creates a new report object, loads the template named by ReportName from
 * the package content, and registers both tables under the names the data classes return.
 */
using Foundation;
using Foundation.Platform;
using System.Data;

namespace Tortatia.LoadComputation
{
    public class LoadComputationReport
    {
        protected readonly DataSet DataSet = new DataSet();
        protected readonly LoadComputationRailsData RailsData;
        protected readonly string ReportName;
        protected readonly LoadComputationSystemData SystemData;
        protected IReport Report;

        public LoadComputationReport(LoadComputation loadComputation)
        {
            ReportName = "LoadComputation.frx";
            SystemData = new LoadComputationSystemData(loadComputation);
            RailsData = new LoadComputationRailsData(loadComputation);

            // Initialize has to come before Fill, because Fill writes rows into the tables
            // Initialize adds.
            Initialize();
            Fill();
        }

        public void Preview()
        {
            Setup();

            Report.Show();
        }

        public void Print()
        {
            Setup();

            Report.Show();
        }

        private void Fill()
        {
            SystemData.Fill();
            RailsData.Fill();
        }

        private void Initialize()
        {
            SystemData.Initialize(DataSet);
            RailsData.Initialize(DataSet);
        }

        private void Setup()
        {
            Report = Factory.CreateReport();

            var stream =
                PackageManager.Instance.GetContentStream("Tortatia", "Tortatia/Reports/" + ReportName);

            Report.Load(stream);

            Report.RegisterData(SystemData.GetDataTable(), SystemData.GetTableName());
            Report.RegisterData(RailsData.GetDataTable(), RailsData.GetTableName());

            Report.SetupGlobalization();
        }
    }
}
