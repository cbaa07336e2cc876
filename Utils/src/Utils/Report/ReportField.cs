/*
 * Describes one report column: its name, width, left or right alignment, and the IsTree flag.
 */
using System;

namespace Utils.Report
{
  public class ReportField
  {
    public enum AlignEnum
    {
      Left,
      Right
    }
    public String Name;
    public Single Width;
    public AlignEnum Align;
    public Boolean IsTree;

    public ReportField( string Name, float Width, AlignEnum Align, bool IsTree )
    {
      this.Name = Name;
      this.Width = Width;
      this.Align = Align;
      this.IsTree = IsTree;
    }
  }
}
