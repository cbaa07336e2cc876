/*
 * Builds the "systems" report table in long form. For each system quote of the project it writes
 * one row with the material amount, then one row for each charge or doorway whose original amount
 * is non-zero. Every row is tagged with the system number and a type key. Initialize must add the
 * table and its three columns before Fill runs.
 */
using System.Data;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneySystemsData {
        private readonly Project Project;

        private DataTable Table;

        public MoMoneySystemsData(Project project) {
            Project = project;
        }

        public void Fill() {
            foreach (var system in Project.GetSystemQuotes()) {
                // All amounts come from the Original values, the same ones that MoMoneySystemData
                // shows.
                var material = system.Material.Original;
                var charge1 = system.Charge1.Original;
                var charge2 = system.Charge2.Original;
                var charge3 = system.Charge3.Original;
                var doorway1 = system.Doorway1.Original;
                var doorway2 = system.Doorway2.Original;

                var row = Table.NewRow();

                row[MoMoneyConstants.Number] = system.Number;
                row[MoMoneyConstants.Value] = material;
                row[MoMoneyConstants.Type] = MoMoneyConstants.Material_Key;
                // The material row is always written, even when its amount is 0.
                Table.Rows.Add(row);

                // For example, material 5000, charge1 0, charge2 300, charge3 0, doorway1 120 and
                // doorway2 0 give three rows for that system, in this order: Material_Key 5000,
                // Charge2_Key 300, Doorway1_Key 120.
                if (charge1 != 0) {
                    row = Table.NewRow();
                    row[MoMoneyConstants.Number] = system.Number;
                    row[MoMoneyConstants.Value] = charge1;
                    row[MoMoneyConstants.Type] = MoMoneyConstants.Charge1_Key;
                    Table.Rows.Add(row);
                }

                if (charge2 != 0) {
                    row = Table.NewRow();
                    row[MoMoneyConstants.Number] = system.Number;
                    row[MoMoneyConstants.Value] = charge2;
                    row[MoMoneyConstants.Type] = MoMoneyConstants.Charge2_Key;
                    Table.Rows.Add(row);
                }

                if (charge3 != 0) {
                    row = Table.NewRow();
                    row[MoMoneyConstants.Number] = system.Number;
                    row[MoMoneyConstants.Value] = charge3;
                    row[MoMoneyConstants.Type] = MoMoneyConstants.Charge3_Key;
                    Table.Rows.Add(row);
                }

                if (doorway1 != 0) {
                    row = Table.NewRow();
                    row[MoMoneyConstants.Number] = system.Number;
                    row[MoMoneyConstants.Value] = doorway1;
                    row[MoMoneyConstants.Type] = MoMoneyConstants.Doorway1_Key;
                    Table.Rows.Add(row);
                }

                if (doorway2 != 0) {
                    row = Table.NewRow();
                    row[MoMoneyConstants.Number] = system.Number;
                    row[MoMoneyConstants.Value] = doorway2;
                    row[MoMoneyConstants.Type] = MoMoneyConstants.Doorway2_Key;
                    Table.Rows.Add(row);
                }
            }
        }

        public DataTable GetDataTable() {
            return Table;
        }

        /// <summary>
        /// Static, so MoMoneyReport can call it on the type.
        /// </summary>
        public static string GetTableName() {
            return MoMoneyConstants.Systems;
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add(MoMoneyConstants.Number, typeof(int));
            Table.Columns.Add(MoMoneyConstants.Value, typeof(decimal));
            Table.Columns.Add(MoMoneyConstants.Type);
        }
    }
}
