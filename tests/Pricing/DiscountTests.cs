using System;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Pricing;

public class DiscountTests
{
    /// <summary>
    /// Expirations are set relative to this fixed date.
    /// </summary>
    static readonly DateTime Quoted = new DateTime(2024, 6, 1);

    static DiscountCalculator Bands(DateTime? expiration, float first)
    {
        var calculator = new DiscountCalculator();
        calculator.AddDiscountUnit(expiration, "MOBILE", "CAD", first, 10, 20, 25, 30, 35);
        return calculator;
    }

    [Fact]
    public void VolumeDiscountGrowsTowardTheNextBandAndIsFlatInTheLast()
    {
        var calculator = Bands(null, 5);

        // 3500 gets 15 %, between the 10 % of 2000 and the next band's 20 %.
        Assert.Equal(0.15f, calculator.GetDiscount(Quoted, "MOBILE", "CAD", 3500), 4);
        Assert.Equal(0.10f, calculator.GetDiscount(Quoted, "MOBILE", "CAD", 2000), 4);
        // The last band, 35 %, stays flat however large the volume.
        Assert.Equal(0.35f, calculator.GetDiscount(Quoted, "MOBILE", "CAD", 300000), 4);
        // Another territory has no band and gets 0.
        Assert.Equal(0f, calculator.GetDiscount(Quoted, "MOBILE", "USD", 3500));
    }

    [Fact]
    public void ExpiredBandsAreSkippedAndTheSoonestValidOneWins()
    {
        var calculator = Bands(Quoted.AddDays(-1), 50);
        calculator.AddDiscountUnit(Quoted.AddDays(30), "MOBILE", "CAD", 0, 2000, 8);
        calculator.AddDiscountUnit(null, "MOBILE", "CAD", 0, 2000, 3);

        // The first set expired yesterday; of the two left, the one expiring soonest, 8 %, beats
        // the open one.
        Assert.Equal(0.08f, calculator.GetDiscount(Quoted, "MOBILE", "CAD", 1000), 4);
    }
}
