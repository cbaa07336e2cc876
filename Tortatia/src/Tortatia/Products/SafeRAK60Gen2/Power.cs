/*
 * Prices the power supply and power cabling for a SafeRAK system. Calculate sizes the supply from
 * the motor count and adds it inside quote.Paint, then CalculatePowerWire adds cables under a
 * wires category. It adds one cable set for the first carriage, then one set for each neighbouring
 * pair of carriages. Every cable length is divided by 12 before it goes into a "{0:000}" part
 * number. Validate repeats the amperage formula without rounding and reports totals over 100.
 */
using System.Collections.Generic;

using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
  public class Power : Product {

    public SafeRAK60Gen2 SafeRAK { get; set; }

    public static Power Create(SafeRAK60Gen2 safeRAK) => new() {
      SafeRAK = safeRAK
    };

    public override void Calculate(Quote quote) {
      //Calculation on Motors
      int motorCount = SafeRAK.GetMotorCount();
      //Calculation on the amperage
      float amperage = motorCount * 2.7f / 0.8f;
      // The three checks round up to a 30, 60 or 100 supply. A value once set falls outside the
      // later ranges, so only one bracket applies: 16.875 becomes 30 and 33.75 becomes 60.
      // Validate reports anything above 100.
      if (amperage >= 0f && amperage <= 30f) {
        amperage = 30;
      }
      if (amperage > 30f && amperage <= 60f) {
        amperage = 60;
      }
      if (amperage > 60f && amperage <= 100f) {
        amperage = 100;
      }
      bool dualAccess = SafeRAK.DualAccess;
      quote.Paint(string.Empty, () => {
        // "{0:#}" prints the rounded amperage without decimals, so 60 gives "SR32.CBA2.PWRSF.60A".
        quote.AddProduct(1, "SR32.CBA2.PWRSF.{0:#}A", amperage);
      });
      CalculatePowerWire(quote);
    }

    protected void CalculatePowerWire(Quote quote) {
      // Save and Restore keep the category change local, so parts added after this call go back to
      // the earlier category.
      quote.Save();
      quote.SetCategory("Electrical / Wires");

      List<MobileCarriage> carriages = SafeRAK.GetMobileCarriages();
      // With no carriages, no cables are added.
      if (carriages.Count >= 1) {
        CalculatePowerWireFirst(quote, carriages[0]);
      }
      if (carriages.Count >= 2) {
        // The loop runs Count-1 times, so 3 carriages give the pairs (0,1) and (1,2).
        for (int i = 0; i < carriages.Count-1; i++) {
          MobileCarriage carriageLeft = carriages[i];
          MobileCarriage carriageRight = carriages[i+1];
          CalculatePowerWireBetween(quote, carriageLeft, carriageRight);
        }
      }

      quote.Restore();
    }

    protected void CalculatePowerWireFirst(Quote quote, MobileCarriage carriage) {
      // The run across the carriage and the aisle gets 10% extra. With DimC 100, DimD 40 and aisle
      // width 36, this is 100 + 24 + 76 × 1.1 = 207.6, and 207.6 / 12 = 17.3 is formatted as
      // "017".
      double calcA = SafeRAK.DimC() + 24 + ((carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1);
      double calcB = (2 * SafeRAK.DimA()) + ((2 * carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1) + 48;

      double calcDC = SafeRAK.DimA() + (2 * carriage.DimD()) + 12;
      double calcD = SafeRAK.DimA() + ((2 * carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1);
      double calcE = SafeRAK.DimA() + ((2 * carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1) + 48;

      quote.AddProduct(1, "B67.319.410/{0:000}", calcA / 12);
      quote.AddProduct(1, "B67.340.001/{0:000}", calcA / 12);
      quote.AddProduct(1, "SR32.EW1.CBL6.{0:000}", calcB / 12);
      quote.AddProduct(1, "SR32.EW.CBL02A.{0:000}", calcDC / 12);
      quote.AddProduct(1, "SR32.EW.CBL03A.{0:000}", calcDC / 12);
      quote.AddProduct(1, "SR32.EW1.CBL04.{0:000}", calcD / 12);
      quote.AddProduct(1, "SR32.EW1.CBL05.{0:000}", calcD / 12);
      if (SafeRAK.DualAccess) {
        double dualCarriageLength = 0;
        // With dual access, a second CBL02A/CBL03A pair is added, lengthened by the summed section
        // lengths of this carriage.
        foreach (Section s in carriage.Sections) {
          dualCarriageLength += s.Length;
        }
        quote.AddProduct(1, "SR32.EW.CBL02A.{0:000}", (calcDC + dualCarriageLength) / 12);
        quote.AddProduct(1, "SR32.EW.CBL03A.{0:000}", (calcDC + dualCarriageLength) / 12);
      }
      if (SafeRAK.AlarmInterface) {
        quote.AddProduct(1, "SR32.EW1.CBL07.{0:000}", calcE / 12);
        quote.AddProduct(1, "SR32.EW1.CBL08.{0:000}", SafeRAK.DimA() / 12);
      }
    }

    protected void CalculatePowerWireBetween(Quote quote, MobileCarriage carriageA, MobileCarriage carriageB) {
      double aisleWidth = SafeRAK.GetTotalAisleWidth();
      double dimA = SafeRAK.DimA();
      double dimC = SafeRAK.DimC();

      // The cable between two carriages spans the left carriage's DimE, the aisle and the right
      // carriage's DimD, with 10% extra on that span.
      double calcA = 2 * dimC + 24 + ((carriageA.DimE() + aisleWidth + carriageB.DimD()) * 1.1);
      double calcB = 2 * dimA + ((carriageA.DimE() + aisleWidth + carriageB.DimD()) * 1.1) + 48;

      quote.AddProduct(1, "B67.319.410/{0:000}", calcA / 12);
      quote.AddProduct(1, "B67.340.001/{0:000}", calcA / 12);
      quote.AddProduct(1, "SR32.EW1.CBL9.{0:000}", calcB / 12);
    }

    public override void Validate(Validation validation) {
      // This check has no rounding, so 29 motors (97.875 A) pass and 30 motors (101.25 A) fail.
      if (SafeRAK.GetMotorCount() * 2.7f / 0.8f > 100) {
        validation.AddError("SAFERAK ® 60 Total amperage is too high. Request for a custom product.");
      }
    }

  }
}
