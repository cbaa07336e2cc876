/*
 * Fills a TableLayout from nested collections of controls. Each overload sizes the grid with
 * SetColumnRow first, then walks the rows in order. Each control gets its column and row, and
 * spans where used, before it is added. The Add overloads reserve an extra empty column and row,
 * while SetContent clears the layout and sizes it exactly to the content.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Windows
{
    public static class TableLayoutExtension
    {
        public static void Add(this TableLayout tableLayout, Control control, int columnIndex, int rowIndex)
        {
            // A null control adds nothing, but callers still advance the column, so a null leaves
            // an empty cell.
            if (control == null)
                return;
            tableLayout.SetColumn(control, columnIndex);
            tableLayout.SetRow(control, rowIndex);
            tableLayout.AddControl(control);
        }

        /// <summary>
        /// rowSpan defaults to 1; both spans go to the handler before AddControl.
        /// </summary>
        public static void Add(this TableLayout tableLayout, Control control, int columnIndex, int rowIndex, int columnSpan, int rowSpan = 1)
        {
            if (control == null)
                return;
            tableLayout.SetColumn(control, columnIndex);
            tableLayout.SetRow(control, rowIndex);
            tableLayout.SetColumnSpan(control, columnSpan);
            tableLayout.SetRowSpan(control, rowSpan);
            tableLayout.AddControl(control);
        }

        public static void Add(this TableLayout tableLayout, ListOfList<Control> tableControls, int extraColumnCount = 1, int extraRowCount = 1)
        {
            // The widest row decides the column count. For example, rows of 2 and 3 controls with
            // the defaults give SetColumnRow(4, 3). An empty list makes Max throw
            // InvalidOperationException.
            int columnCount = tableControls.Max(x => x.Count);
            int rowCount = tableControls.Count;
            tableLayout.SetColumnRow(columnCount + extraColumnCount, rowCount + extraRowCount);
            int rowIndex = 0;
            foreach (List<Control> row in tableControls)
            {
                int columnIndex = 0;
                foreach (Control control in row)
                {
                    Add(tableLayout, control, columnIndex, rowIndex);
                    columnIndex++;
                }
                rowIndex++;
            }
        }

        /// <summary>
        /// The same, from rows of controls given as arrays.
        /// </summary>
        public static void Add(this TableLayout tableLayout, object[][] tableControls, int extraColumnCount = 1, int extraRowCount = 1)
        {
            var rows = new ListOfList<Control>();
            foreach (var row in tableControls)
            {
                // Cast throws InvalidCastException on any element that isn't a Control, while null
                // elements pass through and are later skipped.
                rows.Add(row.Cast<Control>().ToArray());
            }
            Add(tableLayout, rows, extraColumnCount, extraRowCount);
        }

        public static void Add(this TableLayout tableLayout, List<TableRow> lines)
        {
            // Spans missing from a row count as 1. For example, controls A, B and C with Spans [2]
            // need 2+1+1 = 4 columns, so the grid is set to 5.
            int columnCount = lines.Max(x => Enumerable.Range(0, x.Controls.Count).Sum(i => (x.Spans.Count > i) ? x.Spans[i] : 1));
            int rowCount = lines.Count;
            // The column count uses the sum of spans, not the number of controls, so wide spans
            // fit within the grid.
            tableLayout.SetColumnRow(columnCount + 1, rowCount + 1);
            int rowIndex = 0;
            foreach (TableRow row in lines)
            {
                int columnIndex = 0;
                foreach (int i in Enumerable.Range(0, row.Controls.Count))
                {
                    Control control = row.Controls[i];
                    // In that example A takes columns 0–1, B column 2 and C column 3; columnIndex
                    // moves past the whole span, even for a null control.
                    int span = (row.Spans.Count > i) ? row.Spans[i] : 1;
                    Add(tableLayout, control, columnIndex, rowIndex, span, 1);
                    columnIndex += span;
                }
                rowIndex++;
            }
        }

        /// <summary>
        /// Copies the arrays into a ListOfList and delegates, returning the same layout for
        /// chaining.
        /// </summary>
        public static TableLayout SetContent(this TableLayout tableLayout, Control[][] tableControls)
        {
            var rows = new ListOfList<Control>();
            foreach (var row in tableControls)
            {
                rows.Add(row);
            }
            return tableLayout.SetContent(rows);
        }

        public static TableLayout SetContent(this TableLayout tableLayout, ListOfList<Control> tableControls)
        {
            int columnCount = tableControls.Max(x => x.Count);
            int rowCount = tableControls.Count;
            // Clearing first makes this call replace earlier content rather than append to it.
            tableLayout.Clear();
            // No extra column or row here, unlike the Add overloads.
            tableLayout.SetColumnRow(columnCount, rowCount);
            int rowIndex = 0;
            foreach (List<Control> row in tableControls)
            {
                int columnIndex = 0;
                foreach (Control control in row)
                {
                    // Explicit 1×1 spans reset any spans the control had from an earlier
                    // placement.
                    Add(tableLayout, control, columnIndex, rowIndex, 1, 1);
                    columnIndex++;
                }
                rowIndex++;
            }
            return tableLayout;
        }
    }
}
