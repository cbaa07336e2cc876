// Stand-in for the Syncfusion spreadsheet classes: the worksheets of a workbook, by index.
using System.Collections.Generic;

namespace Syncfusion.XlsIO
{
    public class WorksheetCollection : List<Worksheet>
    {
    }
}
