// Stand-in for the Syncfusion spreadsheet classes: the application that creates workbooks.
namespace Syncfusion.XlsIO
{
    public class ExcelApplication
    {
        public ExcelVersion DefaultVersion { get; set; }

        public WorkbookCollection Workbooks { get; } = new WorkbookCollection();
    }
}
