/*
 * One row for the span-aware TableLayoutExtension.Add: the controls in order, with optional
 * per-control column spans.
 */
using System.Collections.Generic;

namespace Foundation.Windows
{
    public class TableRow
    {
        public IList<Control> Controls { get; set; }
        public IList<int> Spans { get; set; }
        
        public TableRow(IList<Control> controls, IList<int> spans)
        {
            Controls = controls;
            // A null span list becomes empty, so every control spans one column.
            Spans = spans ?? new List<int>();
        }
    }
}
