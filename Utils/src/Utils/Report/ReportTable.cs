/*
 * Report table type with only a parameterless constructor.
 */
namespace Utils.Report
{
  public class ReportTable
  {
    public ReportTable()
    {
    }
  }
}
