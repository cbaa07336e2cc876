/*
 * Computes evenly spaced divider positions across a shelf width and returns them in descending
 * order.
 */
using ProductsNET;
using System.Collections.Generic;

namespace AlsaRo
{
  public class ShelfService : Product
  {
    public static List<float> GetDividerPositions(float width, int count)
    {
      var positions = new List<float>();
      // Gaps are width/(count + 1), e.g. 900 and 2 give 300 and 600, returned as 600, 300.
      float position = width / (count + 1);
      float value = position;
      // A count of zero or less skips the loop and returns an empty list.
      for (int i = 1; i <= count; i++)
      {
        // Each position is computed directly from i, so rounding errors do not build up from one
        // step to the next.
        value = width * i / (count + 1);
        positions.Add(value);
      }
      positions.Reverse();
      return positions;
    }
  }
}
