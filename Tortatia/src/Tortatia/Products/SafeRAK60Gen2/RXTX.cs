/*
 * Adds floor-level RX/TX sensor parts and their cables for one mobile carriage as an included
 * quote option. Calculate opens SafeRAKOpts.OptFloorLevel, adds four sensor parts under
 * Electrical, then calls CalculateWires before EndOption. Calling it there puts the cable parts
 * inside the same option. Carriages of at least 70 feet add four more sensors in Calculate and two
 * CBL106 cables in CalculateWires. Create and Create60 both only set the carriage.
 */
using Tortatia.MoDraw;
using Tortatia.Utilities;
using MoDraw;
using Newtonsoft.Json;

namespace Tortatia.Products.SafeRAK60Gen2 {
  public class RXTX : Product {

    public MobileCarriage MobileCarriage { get; set; }

    public static RXTX Create(MobileCarriage carriage) => new() {
      MobileCarriage = carriage,
    };

    public static RXTX Create60(MobileCarriage carriage) => new() {
      MobileCarriage = carriage,
    };

    /// <summary>
    /// 70 × 12 = 840, so a carriage of 840 or more gets the extra parts; Calculate and
    /// CalculateWires both use this test, which keeps sensors and cables in step.
    /// </summary>
    private bool IsCarriageLength70Feet => MobileCarriage.GetLength() >= (70 * 12);

    public override void Calculate(Quote quote) {
      quote.BeginOption(SafeRAKOpts.OptFloorLevel);
      quote.SetIncluded(true);
      // Save and Restore keep the Electrical category local to the sensor parts.
      quote.Save();
      quote.SetCategory("Electrical");
      quote.AddProduct(1, "SR32.CAT2.FLS.RX.LEFT");
      quote.AddProduct(1, "SR32.CAT2.FLS.RX.RIGHT");
      quote.AddProduct(1, "SR32.CAT2.FLS.TX.LEFT");
      quote.AddProduct(1, "SR32.CAT2.FLS.TX.RIGHT");
      if (IsCarriageLength70Feet) {
        quote.AddProduct(1, "SR32.CAT2.FLS.TX.CT.LEFT");
        quote.AddProduct(1, "SR32.CAT2.FLS.TX.CT.RIGHT");
        quote.AddProduct(1, "SR32.CAT2.FLS.RX.CT.LEFT");
        quote.AddProduct(1, "SR32.CAT2.FLS.RX.CT.RIGHT");
      }
      quote.Restore();
      CalculateWires(quote);
      quote.EndOption();
    }

    public void CalculateWires(Quote quote) {
      double leftSidePusherDistance = MobileCarriage.GetLeftDistance();
      double rightSidePusherDistance = MobileCarriage.GetLeftDistance();
      Property<double> hSpacer = MobileCarriage.FlueSpacer2;
      Property<double> tandemWidth = MobileCarriage.TandemWidth2;
      double carriageLength = MobileCarriage.GetLength();
      int trolleyCount = MobileCarriage.Trolleys.Count;

      // Each cable starts from a base of 60 before Inches2Feet converts it. A left distance of 30
      // gives 90 for CBL108A.
      double cbl108A = Utility.Inches2Feet(60 + leftSidePusherDistance);
      double cbl109A = Utility.Inches2Feet(60 + rightSidePusherDistance + hSpacer + tandemWidth + 24);
      // The summed pusher distances are added twice, and each trolley adds 24, so 3 trolleys add
      // 72.
      double cbl110A = Utility.Inches2Feet(60 + carriageLength + (leftSidePusherDistance + rightSidePusherDistance) + (leftSidePusherDistance + rightSidePusherDistance) + trolleyCount * 24);
      double cbl107A = Utility.Inches2Feet(60 + carriageLength + (leftSidePusherDistance + rightSidePusherDistance) + (leftSidePusherDistance + rightSidePusherDistance) + hSpacer + tandemWidth + trolleyCount * 24);
      // The CBL106 cables each cover half the carriage length plus their own side's distances.
      double cable106Left = Utility.Inches2Feet(60 + carriageLength / 2 + leftSidePusherDistance + trolleyCount * 24 + 24);
      double cable106Right = Utility.Inches2Feet(60 + carriageLength / 2 + rightSidePusherDistance + hSpacer + tandemWidth + trolleyCount * 24 + 24);

      quote.Save();
      quote.SetCategory("Electrical / Wires");
      quote.AddProduct(1, "SR32.EW1.CBL108A.{0:000}", cbl108A);
      quote.AddProduct(1, "SR32.EW1.CBL109A.{0:000}", cbl109A);
      quote.AddProduct(1, "SR32.EW1.CBL110A.{0:000}", cbl110A);
      quote.AddProduct(1, "SR32.EW1.CBL107A.{0:000}", cbl107A);
      if (IsCarriageLength70Feet) {
        quote.AddProduct(1, "SR32.EW.LEFT.CBL106.{0:000}", cable106Left);
        quote.AddProduct(1, "SR32.EW.RIGHT.CBL106.{0:000}", cable106Right);
      }
      quote.Restore();
    }

  }
}
