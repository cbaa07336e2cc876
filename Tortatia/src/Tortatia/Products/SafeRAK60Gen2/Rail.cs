/*
 * Represents one rail running a given Width along X at a Y position. Draw shows it as a black
 * horizontal line. Calculate splits Width into sub-rail pieces via GetSubRails, adds one SR60.455
 * part for each piece, then prices sole plates. The constants hold the preferred piece lengths, so
 * RailMaxSub is 47.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Tortatia.MoDraw;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
  public class Rail : Product {

    /// <summary>
    /// These lengths are in the same unit as Width and are shared by GetSubRails and
    /// CalculateSolePlate.
    /// </summary>
    public const float RailMinSub = 24f;
    public const float RailMaxSub = 23.5f + 23.5f;
    public const float SolePlateAdderLength = 94;
    public const float SolePlateStarterLength = 25.5f;
    public const float SolePlateEnderMin = 24;
    public const float SolePlateEnderMax = 94 + 2;
    public const float SolePlateSecondLastLength = 47;

    public static Rail Create(RailTypeEnum railType, double width, double posY) {
      return new Rail {
        RailType = railType,
        Rectangle = { Y = posY },
        Width = width,
      };
    }

    public override void Draw(IDrawer drawer) {
      // Save and Restore keep the colour change local to this line.
      drawer.Save();
      drawer.SetColor(Color.Black, 2);
      drawer.DrawLine(0, Rectangle.Y, Width, Rectangle.Y);
      drawer.Restore();
    }

    public RailTypeEnum RailType { get; set; }

    public enum RailTypeEnum {
      TopMounted,
      Embedded,
      Seismic,
    }

    public double Width { get; set; }

    /// <summary>
    /// Supports should be minimally either 24 or 47+24=71 to avoid having off-side fixation.
    /// 24 and 47 are used as preference.
    /// </summary>
    private List<double> GetSubRails(double length) {
      List<double> result = new List<double>();
      double dimLeft = length;
      // Whole 47 pieces are taken while the rest either equals 47 or leaves at least 24 after a
      // cut. For 118 this gives 47 and 47 with 24 left, which is added by the else branch. A width
      // of 0 gives an empty list.
      while (dimLeft == RailMaxSub || dimLeft >= RailMaxSub + RailMinSub) {
        result.Add(RailMaxSub);
        dimLeft -= RailMaxSub;
      }
      // A rest above 47 is split into 24 and whatever remains. For 100, one 47 leaves 53, which
      // becomes 24 and 29, so the result is 47, 24, 29.
      if (dimLeft > RailMaxSub) {
        // Below 48 the rest would be under 24, so the last 47 is taken back and split as 24 and 24 too.
        if (dimLeft < RailMinSub * 2 && result.Count > 0) {
          result.RemoveAt(result.Count - 1);
          dimLeft += RailMaxSub - RailMinSub;
          result.Add(RailMinSub);
        }
        result.Add(RailMinSub);
        dimLeft -= RailMinSub;
        result.Add(dimLeft);
      } else if (dimLeft != 0) {
        result.Add(dimLeft);
      }
      return result;
    }

    public double GetPosition() => Rectangle.Y;

    public override void Calculate(Quote quote) {
      foreach (double length in GetSubRails(Width)) {
        quote.AddProduct(1, "SR60.455.{0:00.000}", length);
      }
      CalculateSolePlate(quote, Width);
    }

    private void CalculateSolePlate(Quote quote, double width) {
      // Widths under 49.5 get no sole plates.
      if (width < 49.5) {
        return;
      }
      double lenLeft = width - SolePlateStarterLength;
      quote.AddProduct(1, "SR60.457.{0:00.000}", SolePlateStarterLength);
      // Adders of 94 are taken while more than 118 (94 + 24) remains. Width 250 gives a 25.5
      // starter, two adders and a last piece of 36.5.
      while (lenLeft > (SolePlateAdderLength + SolePlateEnderMin)) {
        quote.AddProduct(1, "SR60.456.001");
        lenLeft -= SolePlateAdderLength;
      }
      // A rest of 94 to 118 is split into 47 and the remainder. Width 140 leaves 114.5, which
      // gives pieces of 47 and 67.5.
      if (lenLeft >= SolePlateAdderLength) {
        quote.AddProduct(1, "SR60.458.{0:00.000}", SolePlateSecondLastLength);
        lenLeft -= SolePlateSecondLastLength;
        quote.AddProduct(1, "SR60.458.{0:00.000}", lenLeft);
      } else {
        quote.AddProduct(1, "SR60.458.{0:00.000}", lenLeft);
      }
    }

    private void CalculateTopMounted(Quote quote) {
      quote.Paint(string.Empty, () => {
        foreach (double length in GetSubRails(Width)) {
          quote.AddProduct(1, "SR32.466.{0:0000_8TH}P", length);
        }
      });
    }

    private void CalculateEmbedded(Quote quote) {
      quote.Paint(string.Empty, () => {
        foreach (double length in GetSubRails(Width)) {
          quote.AddProduct(1, "SR32.465.{0:0000_8TH}P", length);
        }
      });
    }

    private void CalculateSeismic(Quote quote) {
      quote.Paint(string.Empty, () => {
        foreach (double length in GetSubRails(Width)) {
          quote.AddProduct(1, "SR32.308.{0:0000_8TH}P", length);
        }
      });
    }

  }
}
