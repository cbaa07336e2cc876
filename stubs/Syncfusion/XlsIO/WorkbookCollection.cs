// Stand-in for the Syncfusion spreadsheet classes: creates workbooks with empty worksheets.
namespace Syncfusion.XlsIO
{
    public class WorkbookCollection
    {
        public Workbook Create(int worksheetCount)
        {
            var workbook = new Workbook();
            for (int i = 0; i < worksheetCount; i++)
                workbook.Worksheets.Add(new Worksheet("Sheet" + (i + 1)));
            return workbook;
        }
    }
}
