using System.Linq;
using Tortatia.MoDraw.Main;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    [Fact]
    public void SafeRakV4PlacedByItsWizardIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > SAFERAK 32P Gen1 (V4), the wizard's defaults taken
        // (its OK, as MoDrawMain.AddSystem shows it): five mobile carriages over four 72" bays.
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRaKv4())));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // A cable to each of a carriage's three motors, the motor's index before the length in
        // feet, priced by the piece.
        Assert.Equal(new[] { ("SR32.EW.CBL121A.023", 5, 60f), ("SR32.EW.CBL122A.030", 5, 60f), ("SR32.EW.CBL123A.038", 5, 60f) },
            lines.Where(line => line.Product.StartsWith("SR32.EW.CBL12")).Select(line => (line.Product, line.Count, line.UnitPrice())));
    }
}
