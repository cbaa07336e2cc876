/*
 * Maps a shelving height to a list of tie-bar positions for a light-duty frame. A static table of
 * rows, in ascending Height order from 60 to 360 in steps of 3, gives each height a tie-bar count
 * and an optional final gap. GetPositions picks the first row tall enough for the requested
 * height. It then walks upward from a fixed start of 9, adding a 42 gap per bar and ending with
 * that row's final gap. The table is static, so every caller reads the same rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Dalmeto
{
  /// <summary>
  /// One row of the tie-bar table: the height it covers, how many positions GetPositions returns
  /// for it, and the size of the last gap.
  /// </summary>
  public class DalmetoFrameDescription
  {
    /// <summary>
    /// Upper bound of the shelving heights this row covers; GetPositions takes the first row whose
    /// Height is at least the requested height, so a request of 80 lands on the 81 row.
    /// </summary>
    public float Height;
    /// <summary>
    /// Gap from the second-to-last position to the last one; 0 means the last gap is the normal 42.
    /// A non-zero value ends the list short, e.g. the 81 row ends 27 above its previous bar.
    /// </summary>
    public float Last;
    /// <summary>
    /// Number of positions GetPositions returns for this row, counting the fixed first one at 9;
    /// the smallest count in the table is 2.
    /// </summary>
    public int TieBars;

    /// <summary>
    /// Must stay sorted by ascending Height, because the lookup is a first-match scan and a row
    /// placed out of order would shadow later rows. From 66 on, TieBars rises by one every 42 of
    /// height, and within each step Last runs 12 for four rows, then 24 to 39 in threes, then 0 for
    /// four rows.
    /// </summary>
    public static DalmetoFrameDescription[] Descriptions = new DalmetoFrameDescription[]
    {
      new DalmetoFrameDescription() { Height = 60, TieBars = 2, Last = 0 },
      new DalmetoFrameDescription() { Height = 63, TieBars = 2, Last = 0 },
      new DalmetoFrameDescription() { Height = 66, TieBars = 3, Last = 12 },
      new DalmetoFrameDescription() { Height = 69, TieBars = 3, Last = 12 },
      new DalmetoFrameDescription() { Height = 72, TieBars = 3, Last = 12 },
      new DalmetoFrameDescription() { Height = 75, TieBars = 3, Last = 12 },
      new DalmetoFrameDescription() { Height = 78, TieBars = 3, Last = 24 },
      new DalmetoFrameDescription() { Height = 81, TieBars = 3, Last = 27 },
      new DalmetoFrameDescription() { Height = 84, TieBars = 3, Last = 30 },
      new DalmetoFrameDescription() { Height = 87, TieBars = 3, Last = 33 },
      new DalmetoFrameDescription() { Height = 90, TieBars = 3, Last = 36 },
      new DalmetoFrameDescription() { Height = 93, TieBars = 3, Last = 39 },
      new DalmetoFrameDescription() { Height = 96, TieBars = 3, Last = 0 },
      new DalmetoFrameDescription() { Height = 99, TieBars = 3, Last = 0 },
      new DalmetoFrameDescription() { Height = 102, TieBars = 3, Last = 0 },
      new DalmetoFrameDescription() { Height = 105, TieBars = 3, Last = 0 },
      new DalmetoFrameDescription() { Height = 108, TieBars = 4, Last = 12 },
      new DalmetoFrameDescription() { Height = 111, TieBars = 4, Last = 12 },
      new DalmetoFrameDescription() { Height = 114, TieBars = 4, Last = 12 },
      new DalmetoFrameDescription() { Height = 117, TieBars = 4, Last = 12 },
      new DalmetoFrameDescription() { Height = 120, TieBars = 4, Last = 24 },
      new DalmetoFrameDescription() { Height = 123, TieBars = 4, Last = 27 },
      new DalmetoFrameDescription() { Height = 126, TieBars = 4, Last = 30 },
      new DalmetoFrameDescription() { Height = 129, TieBars = 4, Last = 33 },
      new DalmetoFrameDescription() { Height = 132, TieBars = 4, Last = 36 },
      new DalmetoFrameDescription() { Height = 135, TieBars = 4, Last = 39 },
      new DalmetoFrameDescription() { Height = 138, TieBars = 4, Last = 0 },
      new DalmetoFrameDescription() { Height = 141, TieBars = 4, Last = 0 },
      new DalmetoFrameDescription() { Height = 144, TieBars = 4, Last = 0 },
      new DalmetoFrameDescription() { Height = 147, TieBars = 4, Last = 0 },
      new DalmetoFrameDescription() { Height = 150, TieBars = 5, Last = 12 },
      new DalmetoFrameDescription() { Height = 153, TieBars = 5, Last = 12 },
      new DalmetoFrameDescription() { Height = 156, TieBars = 5, Last = 12 },
      new DalmetoFrameDescription() { Height = 159, TieBars = 5, Last = 12 },
      new DalmetoFrameDescription() { Height = 162, TieBars = 5, Last = 24 },
      new DalmetoFrameDescription() { Height = 165, TieBars = 5, Last = 27 },
      new DalmetoFrameDescription() { Height = 168, TieBars = 5, Last = 30 },
      new DalmetoFrameDescription() { Height = 171, TieBars = 5, Last = 33 },
      new DalmetoFrameDescription() { Height = 174, TieBars = 5, Last = 36 },
      new DalmetoFrameDescription() { Height = 177, TieBars = 5, Last = 39 },
      new DalmetoFrameDescription() { Height = 180, TieBars = 5, Last = 0 },
      new DalmetoFrameDescription() { Height = 183, TieBars = 5, Last = 0 },
      new DalmetoFrameDescription() { Height = 186, TieBars = 5, Last = 0 },
      new DalmetoFrameDescription() { Height = 189, TieBars = 5, Last = 0 },
      new DalmetoFrameDescription() { Height = 192, TieBars = 6, Last = 12 },
      new DalmetoFrameDescription() { Height = 195, TieBars = 6, Last = 12 },
      new DalmetoFrameDescription() { Height = 198, TieBars = 6, Last = 12 },
      new DalmetoFrameDescription() { Height = 201, TieBars = 6, Last = 12 },
      new DalmetoFrameDescription() { Height = 204, TieBars = 6, Last = 24 },
      new DalmetoFrameDescription() { Height = 207, TieBars = 6, Last = 27 },
      new DalmetoFrameDescription() { Height = 210, TieBars = 6, Last = 30 },
      new DalmetoFrameDescription() { Height = 213, TieBars = 6, Last = 33 },
      new DalmetoFrameDescription() { Height = 216, TieBars = 6, Last = 36 },
      new DalmetoFrameDescription() { Height = 219, TieBars = 6, Last = 39 },
      new DalmetoFrameDescription() { Height = 222, TieBars = 6, Last = 0 },
      new DalmetoFrameDescription() { Height = 225, TieBars = 6, Last = 0 },
      new DalmetoFrameDescription() { Height = 228, TieBars = 6, Last = 0 },
      new DalmetoFrameDescription() { Height = 231, TieBars = 6, Last = 0 },
      new DalmetoFrameDescription() { Height = 234, TieBars = 7, Last = 12 },
      new DalmetoFrameDescription() { Height = 237, TieBars = 7, Last = 12 },
      new DalmetoFrameDescription() { Height = 240, TieBars = 7, Last = 12 },
      new DalmetoFrameDescription() { Height = 243, TieBars = 7, Last = 12 },
      new DalmetoFrameDescription() { Height = 246, TieBars = 7, Last = 24 },
      new DalmetoFrameDescription() { Height = 249, TieBars = 7, Last = 27 },
      new DalmetoFrameDescription() { Height = 252, TieBars = 7, Last = 30 },
      new DalmetoFrameDescription() { Height = 255, TieBars = 7, Last = 33 },
      new DalmetoFrameDescription() { Height = 258, TieBars = 7, Last = 36 },
      new DalmetoFrameDescription() { Height = 261, TieBars = 7, Last = 39 },
      new DalmetoFrameDescription() { Height = 264, TieBars = 7, Last = 0 },
      new DalmetoFrameDescription() { Height = 267, TieBars = 7, Last = 0 },
      new DalmetoFrameDescription() { Height = 270, TieBars = 7, Last = 0 },
      new DalmetoFrameDescription() { Height = 273, TieBars = 7, Last = 0 },
      new DalmetoFrameDescription() { Height = 276, TieBars = 8, Last = 12 },
      new DalmetoFrameDescription() { Height = 279, TieBars = 8, Last = 12 },
      new DalmetoFrameDescription() { Height = 282, TieBars = 8, Last = 12 },
      new DalmetoFrameDescription() { Height = 285, TieBars = 8, Last = 12 },
      new DalmetoFrameDescription() { Height = 288, TieBars = 8, Last = 24 },
      new DalmetoFrameDescription() { Height = 291, TieBars = 8, Last = 27 },
      new DalmetoFrameDescription() { Height = 294, TieBars = 8, Last = 30 },
      new DalmetoFrameDescription() { Height = 297, TieBars = 8, Last = 33 },
      new DalmetoFrameDescription() { Height = 300, TieBars = 8, Last = 36 },
      new DalmetoFrameDescription() { Height = 303, TieBars = 8, Last = 39 },
      new DalmetoFrameDescription() { Height = 306, TieBars = 8, Last = 0 },
      new DalmetoFrameDescription() { Height = 309, TieBars = 8, Last = 0 },
      new DalmetoFrameDescription() { Height = 312, TieBars = 8, Last = 0 },
      new DalmetoFrameDescription() { Height = 315, TieBars = 8, Last = 0 },
      new DalmetoFrameDescription() { Height = 318, TieBars = 9, Last = 12 },
      new DalmetoFrameDescription() { Height = 321, TieBars = 9, Last = 12 },
      new DalmetoFrameDescription() { Height = 324, TieBars = 9, Last = 12 },
      new DalmetoFrameDescription() { Height = 327, TieBars = 9, Last = 12 },
      new DalmetoFrameDescription() { Height = 330, TieBars = 9, Last = 24 },
      new DalmetoFrameDescription() { Height = 333, TieBars = 9, Last = 27 },
      new DalmetoFrameDescription() { Height = 336, TieBars = 9, Last = 30 },
      new DalmetoFrameDescription() { Height = 339, TieBars = 9, Last = 33 },
      new DalmetoFrameDescription() { Height = 342, TieBars = 9, Last = 36 },
      new DalmetoFrameDescription() { Height = 345, TieBars = 9, Last = 39 },
      new DalmetoFrameDescription() { Height = 348, TieBars = 9, Last = 0 },
      new DalmetoFrameDescription() { Height = 351, TieBars = 9, Last = 0 },
      new DalmetoFrameDescription() { Height = 354, TieBars = 9, Last = 0 },
      new DalmetoFrameDescription() { Height = 357, TieBars = 9, Last = 0 },
      new DalmetoFrameDescription() { Height = 360, TieBars = 10, Last = 12 }
    };

    /// <summary>
    /// Returns ascending positions for the given shelving height, one per tie bar. Heights at or
    /// below 60 use the first row. Example: 100 matches the 102 row (3 bars, Last 0), giving 9, 51,
    /// 93; 70 matches the 72 row (3 bars, Last 12), giving 9, 51, 63.
    /// </summary>
    public static IList<float> GetPositions(float shelvingHeight)
    {
      var ret = new List<float>();
      // The ?? fallback covers heights past the top of the table: 400 finds no row and takes the
      // 360 row (10 bars, Last 12), ending at 345 + 12 = 357.
      var description = Descriptions.FirstOrDefault(x => x.Height >= shelvingHeight) ?? Descriptions.Last();
      // The first position is fixed at 9 whatever the row; it also keeps the list non-empty, so
      // the Max() calls below never see an empty sequence.
      ret.Add(9f);
      // Runs TieBars - 2 times because the fixed first position and the final one are added
      // outside the loop; with 2 bars it runs zero times.
      for (int i = 0; i < description.TieBars - 2; i++)
      {
        // Positions only grow, so Max() is the last value added; each step lands 42 above it, e.g.
        // 9, 51, 93.
        ret.Add(ret.Max() + 42.0F);
      }
      // A positive Last ends the list with that gap instead of the standard 42.
      if (description.Last > 0)
      {
        ret.Add(ret.Max() + description.Last);
      }
      else
      {
        // A Last of 0 falls back to the standard 42 spacing, so the 60 row gives 9, 51.
        ret.Add(ret.Max() + 42.0F);
      }
      return ret;
    }
  }
}
