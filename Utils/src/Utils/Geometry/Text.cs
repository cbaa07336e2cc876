/*
 * Plain data for a text label: position, string and height. ToString prints them as TEXT x, y,
 * value, height.
 */
using System;

using Utils.Core;

namespace Utils.Geometry
{
  public class Text : GeometryObject
  {
    public Single X;
    public Single Y;
    public String Value;
    public Single TextHeight;

    public Text( Single X, Single Y, String Value, Single TextHeight)
    {
      this.X = X;
      this.Y = Y;
      this.Value = Value;
      this.TextHeight = TextHeight;
    }

    public override string ToString()
    {
      return String.Format("TEXT {0}, {1}, {2}, {3}", X, Y, Value, TextHeight);
    }
  }
}
