// Stand-in for the Syncfusion spreadsheet classes: a sheet of cells addressed by 1-based row and
// column.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.XlsIO
{
    public class Worksheet
    {
        internal string Name { get; }

        internal readonly SortedDictionary<(int Row, int Column), CellRange> Cells = new SortedDictionary<(int Row, int Column), CellRange>();

        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();

        internal Worksheet(string name)
        {
            Name = name;
            Range = new CellRange(this, 0, 0);
        }

        /// <summary>
        /// Range[row, column] gives the cell.
        /// </summary>
        public CellRange Range { get; }

        /// <summary>
        /// The block from A1 to the last row and column that hold a value.
        /// </summary>
        public CellRange UsedRange => new CellRange(this, Cells.Keys.Select(k => k.Row).DefaultIfEmpty().Max(), Cells.Keys.Select(k => k.Column).DefaultIfEmpty().Max(), true);

        internal CellRange GetCell(int row, int column)
        {
            if (row < 1 || column < 1)
                throw new ArgumentOutOfRangeException(nameof(row), "Rows and columns start at 1.");
            if (!Cells.TryGetValue((row, column), out var cell))
            {
                cell = new CellRange(this, row, column);
                Cells[(row, column)] = cell;
            }
            return cell;
        }
    }
}
