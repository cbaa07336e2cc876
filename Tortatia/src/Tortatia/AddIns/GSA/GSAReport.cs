/*
 * Report preview for one project. The constructor builds the GSAData tables right away, outside
 * Preview's try block. Preview then loads the report template, registers every table under its own
 * name, and shows the report. Any exception thrown by these steps is shown to the user as an error
 * dialog.
 */
using System;
using System.Data;
using Tortatia.MoDraw.Main;
using Foundation.Windows;
using Foundation.Platform;
using Foundation;

namespace Tortatia.AddIns.GSA
{
    public class GSAReport
    {
        protected readonly bool Customer;
        protected readonly Project Project;
        protected GSAData Data;
        protected IReport Report;

        public GSAReport(Project project, bool customer)
        {
            Project = project;
            Customer = customer;
            Initialize();
        }

        public void Preview()
        {
            try
            {
                // Setup runs on every Preview, so each call creates a new report instance over the
                // same data.
                Setup();
                Report.Show();
            }
            catch (Exception e)
            {
                UIService.ShowError(e.Message, "Error");
            }
        }

        private void Initialize()
        {
            Data = new GSAData(Project, Customer);
        }

        private void Setup()
        {
            Report = Factory.CreateReport();
            var resource = PackageManager.Instance.GetContentStream("Tortatia", "Tortatia/Reports/GSA.frx");
            Report.Load(resource);

            foreach (DataTable table in Data.DataSet.Tables)
            {
                // Tables are registered under their DataSet names, so the template has to use
                // those same names.
                Report.RegisterData(table, table.TableName);
            }

            Report.SetupGlobalization();
        }
    }
}
