// Stand-in for the Syncfusion spreadsheet classes: the entry point that owns the application.
using System;

namespace Syncfusion.XlsIO
{
    public class ExcelEngine : IDisposable
    {
        public ExcelApplication Excel { get; } = new ExcelApplication();

        public void Dispose()
        {
        }
    }
}
