/*
 * Report row type whose constructor takes a ReportTable, a parent ReportRow and a DataRow.
 */
using System.Data;

namespace Utils.Report
{
  public class ReportRow
  {
    public ReportRow( ReportTable datatable, ReportRow parent, DataRow row )
    {

    }
  }
}
