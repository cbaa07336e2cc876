/*
 * Builds the single-row "electrical" report table, where each column holds the total price that
 * the project's BOM materials report for one electrical category code. Initialize must run first:
 * it adds the table to the shared DataSet and defines an int "id" column plus one decimal column
 * per code. Fill then writes exactly one row against those columns. Column names come from
 * GetFieldName, so the code lists in Fill and Initialize must stay in step.
 */
using System;
using System.Data;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneyElectricalData {
        private readonly Project Project;

        /// <summary>
        /// Null until Initialize runs, so Fill and GetDataTable depend on Initialize having been
        /// called.
        /// </summary>
        private DataTable Table;

        public MoMoneyElectricalData(Project project) {
            Project = project;
        }

        public void Fill() {
            var row = Table.NewRow();

            // The table only ever gets this one row, so its id is fixed at 0.
            row["id"] = 0;

            // Each call fills one column. A code here that Initialize did not add makes the
            // DataRow indexer throw ArgumentException.
            SetRowValue(row, "ELECTRICALCASE");
            SetRowValue(row, "POWERBOX");
            SetRowValue(row, "DISTANCESENSOR");
            SetRowValue(row, "LOOMWIRERACEWAY");
            SetRowValue(row, "MOTOR");
            SetRowValue(row, "KEYPAD");
            SetRowValue(row, "KEYPAD_PINLCD");
            SetRowValue(row, "KEYPAD_LCD");
            SetRowValue(row, "KEYPAD_STD");
            SetRowValue(row, "LEDGUARD");
            SetRowValue(row, "INFRARED");
            SetRowValue(row, "PEOPLECOUNTER");
            SetRowValue(row, "HUMANPRESENCEDETECTOR");
            SetRowValue(row, "SCISSORARM");
            SetRowValue(row, "POWERTRACK");
            SetRowValue(row, "RATCHET");
            SetRowValue(row, "UPS");
            SetRowValue(row, "FLOORLOCKINGPIN");
            SetRowValue(row, "ALARMINTERFACE");
            SetRowValue(row, "MECHANICALFLOORLOCKINGDEVICE");
            SetRowValue(row, "OVERHEADLIGHT");
            
            Table.Rows.Add(row);
        }

        public DataTable GetDataTable() {
            return Table;
        }

        public string GetTableName() {
            return "electrical";
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add("id", typeof(int));
            AddColumn("ELECTRICALCASE", typeof(decimal));
            AddColumn("POWERBOX", typeof(decimal));
            AddColumn("DISTANCESENSOR", typeof(decimal));
            AddColumn("LOOMWIRERACEWAY", typeof(decimal));
            AddColumn("MOTOR", typeof(decimal));
            AddColumn("KEYPAD", typeof(decimal));
            AddColumn("KEYPAD_PINLCD", typeof(decimal));
            AddColumn("KEYPAD_LCD", typeof(decimal));
            AddColumn("KEYPAD_STD", typeof(decimal));
            AddColumn("LEDGUARD", typeof(decimal));
            AddColumn("INFRARED", typeof(decimal));
            AddColumn("PEOPLECOUNTER", typeof(decimal));
            AddColumn("HUMANPRESENCEDETECTOR", typeof(decimal));
            AddColumn("SCISSORARM", typeof(decimal));
            AddColumn("POWERTRACK", typeof(decimal));
            AddColumn("RATCHET", typeof(decimal));
            AddColumn("UPS", typeof(decimal));
            AddColumn("FLOORLOCKINGPIN", typeof(decimal));
            AddColumn("ALARMINTERFACE", typeof(decimal));
            AddColumn("MECHANICALFLOORLOCKINGDEVICE", typeof(decimal));
            AddColumn("OVERHEADLIGHT", typeof(decimal));
            
        }

        private void AddColumn(string field, Type type) {
            Table.Columns.Add(GetFieldName(field), type);
        }

        /// <summary>
        /// Prefixes the code with "sum_", so "MOTOR" becomes column "sum_MOTOR". Both AddColumn and
        /// SetRowValue go through here, which keeps the names matched.
        /// </summary>
        private string GetFieldName(string field) {
            return "sum_" + field;
        }

        private void SetRowValue(DataRow row, string field) {
            // The price is looked up with the raw code, not with the prefixed column name.
            row[GetFieldName(field)] = Project.BOM.Materials.TotalPrice(field);
        }
    } 
}
