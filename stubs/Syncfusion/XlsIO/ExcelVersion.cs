// Stand-in for the Syncfusion spreadsheet classes: the file format a new workbook is saved in.
namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Excel2013
    }
}
