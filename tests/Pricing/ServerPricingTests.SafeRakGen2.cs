using System.Linq;
using Tortatia.MoDraw.Main;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    [Fact]
    public void SafeRak32Gen2PlacedByItsWizardIsPricedFromTheProductRows()
    {
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRaKGen2())));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // A cable is coded by its length in feet and priced by the piece.
        var cable = lines.Single(line => line.Product == "SR32.EW1.CBL6.042");
        Assert.Equal((160f, "FESTOON POWER CABLE, FIRST CARRIAGE, [feet:42]"), (cable.UnitPrice(), cable.DescriptionEN));
    }

    [Fact]
    public void SafeRak60Gen2PlacedByItsWizardIsPricedFromTheProductRows()
    {
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRAK60Gen2())));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // Its floor rail of 47" at 38 a foot.
        Assert.Equal((60, 148.83f), lines.Where(line => line.Product == "SR60.455.47.000").Select(line => (line.Count, line.UnitPrice())).Single());
    }
}
