// Stand-in for the Syncfusion spreadsheet classes: one cell (Value, Value2, Formula,
// NumberFormat) or, for UsedRange, the block of used cells.
using System;
using System.Globalization;
using System.Linq;

namespace Syncfusion.XlsIO
{
    public class CellRange
    {
        private readonly Worksheet Sheet;
        private readonly bool IsBlock;

        internal int Row { get; }
        internal int Column { get; }

        internal object Content;
        internal bool IsFormula;

        internal CellRange(Worksheet sheet, int row, int column, bool isBlock = false)
        {
            Sheet = sheet;
            Row = row;
            Column = column;
            IsBlock = isBlock;
        }

        public CellRange this[int row, int column] => Sheet.GetCell(row, column);

        /// <summary>
        /// Text of the cell.
        /// </summary>
        public string Value
        {
            get { return Content == null ? "" : Convert.ToString(Content, CultureInfo.InvariantCulture); }
            set
            {
                IsFormula = false;
                Content = value;
            }
        }

        /// <summary>
        /// The cell's value as given: numbers, booleans and dates stay typed, anything else is
        /// text.
        /// </summary>
        public object Value2
        {
            get { return Content; }
            set
            {
                IsFormula = false;
                Content = value;
            }
        }

        public string Formula
        {
            get { return IsFormula ? (string)Content : null; }
            set
            {
                IsFormula = true;
                Content = value;
            }
        }

        public string NumberFormat { get; set; }

        /// <summary>
        /// Sets each column of the block to fit its longest text.
        /// </summary>
        public void AutofitColumns()
        {
            var cells = Sheet.Cells.Values.Where(cell => !IsBlock || (cell.Row <= Row && cell.Column <= Column)).ToList();
            if (!IsBlock)
                cells = cells.Where(cell => cell.Column == Column).ToList();
            foreach (var column in cells.GroupBy(cell => cell.Column))
            {
                var length = column.Max(cell => cell.IsFormula ? 10 : cell.Value.Length);
                Sheet.ColumnWidths[column.Key] = Math.Min(255, length + 2);
            }
        }
    }
}
