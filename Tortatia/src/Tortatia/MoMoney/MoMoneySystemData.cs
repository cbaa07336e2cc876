/*
 * Builds the "system" report table with one row per system quote of the project. Each row holds
 * the quote's number and name, and its original charge, doorway and material amounts. It also
 * holds each charge and doorway as a percentage of the material value, and a text list of the
 * drawings tied to that system. Initialize must add the table before Fill, and MoMoneyReport reads
 * the table name through the static GetTableName.
 */
using System.Collections.Generic;
using System.Data;
using MoDraw;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoMoney {
    public class MoMoneySystemData {
        private readonly Project Project;

        private DataTable Table;

        public MoMoneySystemData(Project project) {
            Project = project;
        }

        public void Fill() {
            foreach (var system in Project.GetSystemQuotes()) {
                var row = Table.NewRow();

                row[MoMoneyConstants.Number] = system.Number;
                row[MoMoneyConstants.Name] = system.Name;
                // The amounts shown are the Original values, while the percentages below are
                // computed from each item's Value.
                row[MoMoneyConstants.Charge1] = system.Charge1.Original;
                row[MoMoneyConstants.Charge2] = system.Charge2.Original;
                row[MoMoneyConstants.Charge3] = system.Charge3.Original;
                row[MoMoneyConstants.Doorway1] = system.Doorway1.Original;
                row[MoMoneyConstants.Doorway2] = system.Doorway2.Original;
                row[MoMoneyConstants.Material] = system.Material.Original;
                row[MoMoneyConstants.Charge1Percent] = GetPercent(system.Charge1, system.Material);
                row[MoMoneyConstants.Charge2Percent] = GetPercent(system.Charge2, system.Material);
                row[MoMoneyConstants.Charge3Percent] = GetPercent(system.Charge3, system.Material);
                row[MoMoneyConstants.Doorway1Percent] = GetPercent(system.Doorway1, system.Material);
                row[MoMoneyConstants.Doorway2Percent] = GetPercent(system.Doorway2, system.Material);
                row[MoMoneyConstants.Drawings] = string.Join(", ", GetDrawingCount(system));

                Table.Rows.Add(row);
            }
        }

        public DataTable GetDataTable() {
            return Table;
        }

        /// <summary>
        /// Static, so MoMoneyReport can call it on the type.
        /// </summary>
        public static string GetTableName() {
            return MoMoneyConstants.System;
        }

        public void Initialize(DataSet dataset) {
            Table = dataset.Tables.Add(GetTableName());
            Table.Columns.Add(MoMoneyConstants.Number, typeof(int));
            Table.Columns.Add(MoMoneyConstants.Name);
            Table.Columns.Add(MoMoneyConstants.Charge1);
            Table.Columns.Add(MoMoneyConstants.Charge2);
            Table.Columns.Add(MoMoneyConstants.Charge3);
            Table.Columns.Add(MoMoneyConstants.Doorway1);
            Table.Columns.Add(MoMoneyConstants.Doorway2);
            Table.Columns.Add(MoMoneyConstants.Material);
            Table.Columns.Add(MoMoneyConstants.Charge1Percent, typeof(decimal));
            Table.Columns.Add(MoMoneyConstants.Charge2Percent, typeof(decimal));
            Table.Columns.Add(MoMoneyConstants.Charge3Percent, typeof(decimal));
            Table.Columns.Add(MoMoneyConstants.Doorway1Percent, typeof(decimal));
            Table.Columns.Add(MoMoneyConstants.Doorway2Percent, typeof(decimal));
            Table.Columns.Add(MoMoneyConstants.Drawings);
        }

        private IList<string> GetDrawingCount(SystemQuote systemQuote) {
            var ids = new List<int>();
            var drawingCount = new List<string>();
            // Walks the drawings of MoDrawMain.Instance.CurrentProject rather than those of the
            // Project passed to the constructor.
            foreach(var drawing in MoDrawMain.Instance.CurrentProject.Drawings) {
                // Only drawings whose SystemId matches the quote's ElementId belong to this
                // system.
                if (drawing.Settings.SystemId != systemQuote.ElementId)
                    continue;
                var drawingElementId = drawing.Settings.Drawing.ElementID;
                // Drawings that share one drawing ElementID are listed only once, and the first
                // one seen wins.
                if (ids.Contains(drawingElementId))
                    continue;
                // With a canopy base, the entry is prefixed by the number of non-null IBoxes; for
                // example, three filled slots give "3 " plus the type description. Without a
                // canopy base, only the type description is listed.
                if (drawing.CanopyBase != null) {
                    var itemCount = 0;
                    foreach (var iBox in drawing.GetIBoxArray()) {
                        if (iBox != null)
                            itemCount++;
                    }
                    drawingCount.Add(itemCount + " " + drawing.Settings.Drawing.TypeDescription);
                } else
                    drawingCount.Add(drawing.Settings.Drawing.TypeDescription);

                ids.Add(drawing.Settings.Drawing.ElementID);
            }

            return drawingCount;
        }

        /// <summary>
        /// Returns calcul as a percentage of material; for example, Values of 150 and 1000 give 15.
        /// A material Value of zero returns 0 instead of dividing by zero.
        /// </summary>
        private decimal GetPercent(CalculationItem calcul, CalculationItem material) {
            if (material.Value != 0)
                return (decimal)(calcul.Value / material.Value) * 100;
            return 0;
        }
    }
}
