/*
 * Turns a Project into a printed, previewed or PDF report based on a named report template. Each
 * static entry point creates a fresh instance, whose constructor first runs Initialize and then
 * Fill. Initialize creates the eight data providers and adds their tables to one DataSet, and Fill
 * loads the project data into those tables. The chosen action then calls Setup, which loads the
 * template, registers every table under its name, prepares the report, and sets band bindings and
 * field visibility. Only after Setup does the action export, show or print the report.
 */
using System;
using System.IO;
using Foundation;
using Foundation.Platform;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneyReport {
        private readonly Project _project;
        private readonly string _reportName;
        private MoMoneyElectricalData _electricalData;
        private MoMoneyMaterialData _materialData;
        private MoMoneyMessageData _messageData;
        private MoMoneyNoteData _noteData;
        private MoMoneyProjectData _projectData;
        private IReport _report;
        private MoMoneyRoomsData _roomsData;
        private MoMoneySystemData _systemData;
        private MoMoneySystemsData _systemsData;
        /// <summary>
        /// All eight providers add their tables here, so their table names must be distinct or
        /// DataSet.Tables.Add throws DuplicateNameException.
        /// </summary>
        private readonly System.Data.DataSet _dataSet = new System.Data.DataSet();

        private MoMoneyReport(Project project, string reportName) {
            _project = project;
            _reportName = reportName;
            // Initialize must precede Fill, because each provider's Fill writes into the table
            // that its Initialize created and would hit a null table otherwise.
            Initialize();
            Fill();
        }

        public static byte[] GetPdfContent(Project project, string reportName) {
            var ms = new MemoryStream();
            ExportPdf(project, reportName, ms);
            // If export fails, the error is shown in a dialog rather than thrown, so the caller
            // gets whatever bytes were written, possibly none.
            return ms.ToArray();
        }

        public static void ExportPdf(Project project, string reportName, Stream stream) {
            // Exceptions raised while building the data in the constructor are not caught here,
            // unlike those raised by Setup and the export itself.
            var report = new MoMoneyReport(project, reportName);
            report.ExportPdf(stream);
        }

        public static void Preview(Project project, string reportName) {
            var report = new MoMoneyReport(project, reportName);
            report.Preview();
        }

        public static void Print(Project project, string reportName) {
            var report = new MoMoneyReport(project, reportName);
            report.Print();
        }

        private void ExportPdf(Stream stream) {
            try {
                Setup();
                _report.ExportPdf(stream);
            } catch(Exception ex) {
                UIService.ShowError(ex.Message, "Error");
            }
        }

        private void Preview() {
            try {
                Setup();
                _report.Show();
            } catch(Exception ex) {
                UIService.ShowError(ex.Message, "Error");
            }
        }

        private void Print() {
            try {
                Setup();
                _report.Print();
            } catch (Exception ex) {
                UIService.ShowError(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Every table is filled before any report object exists, so Setup only binds data that is
        /// already complete.
        /// </summary>
        private void Fill() {
            _projectData.Fill();
            _materialData.Fill();
            _systemData.Fill();
            _systemsData.Fill();
            _electricalData.Fill();
            _messageData.Fill();
            _noteData.Fill();
            _roomsData.Fill();
        }

        private void Initialize() {
            _projectData = new MoMoneyProjectData(_project);
            _materialData = new MoMoneyMaterialData(_project);
            _systemData = new MoMoneySystemData(_project);
            _systemsData = new MoMoneySystemsData(_project);
            _electricalData = new MoMoneyElectricalData(_project);
            _messageData = new MoMoneyMessageData(_project);
            _noteData = new MoMoneyNoteData(_project);
            _roomsData = new MoMoneyRoomsData(_project);

            _projectData.Initialize(_dataSet);
            _materialData.Initialize(_dataSet);
            _systemData.Initialize(_dataSet);
            _systemsData.Initialize(_dataSet);
           
            _electricalData.Initialize(_dataSet);
            _messageData.Initialize(_dataSet);
            _noteData.Initialize(_dataSet);
            _roomsData.Initialize(_dataSet);
        }

        private void Setup() {
            // A new report object is created on every Setup call, so repeated exports never reuse
            // a template that was already loaded.
            _report = Factory.CreateReport();
            // The report name is appended to "Tortatia/Reports/" to locate the template inside the
            // "Tortatia" package.
            var stream = PackageManager.Instance.GetContentStream("Tortatia",
                "Tortatia/Reports/" + _reportName);
            _report.Load(stream);

            _report.RegisterData(_projectData.GetDataTable(), _projectData.GetTableName());
            _report.RegisterData(_materialData.GetDataTable(), _materialData.GetTableName());
            // The system and systems providers expose static GetTableName methods, so those are
            // called on the type.
            _report.RegisterData(_systemData.GetDataTable(), MoMoneySystemData.GetTableName());
            _report.RegisterData(_systemsData.GetDataTable(), MoMoneySystemsData.GetTableName());
            _report.RegisterData(_electricalData.GetDataTable(), _electricalData.GetTableName());
            _report.RegisterData(_messageData.GetDataTable(), _messageData.GetTableName());
            _report.RegisterData(_noteData.GetDataTable(), _noteData.GetTableName());
            _report.RegisterData(_roomsData.GetDataTable(), _roomsData.GetTableName());

            // Prepare and SetupGlobalization run after all data is registered and before the band
            // bindings and visibility below are set.
            _report.Prepare();
            _report.SetupGlobalization();

            _report.SetBand("MaterialData", _materialData.GetTableName());
            _report.SetBand("RoomsData", _roomsData.GetTableName());
           
            //Set report global settings
            _report.SetVisible("validatePricingText", _project.BOM.IsWeird());

            // The shipping method fields are tied to the pickup-fee flag rather than to a flag of
            // their own.
            _report.SetVisible("ShippingMethodLabel", MoClientAccess.HasPickupFee);
            _report.SetVisible("ShippingMethodValue", MoClientAccess.HasPickupFee);
            _report.SetVisible("PickupFeeLabel", MoClientAccess.HasPickupFee);
            _report.SetVisible("PickupFeeValue", MoClientAccess.HasPickupFee);
            _report.SetVisible("PackagingFeeLabel", MoClientAccess.HasPackagingFee);
            _report.SetVisible("PackagingFeeValue", MoClientAccess.HasPackagingFee);
        }
    }
}
