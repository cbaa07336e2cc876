using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    [Fact]
    public void RackAndRoll8MAPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > RACK&ROLL 8MA, its properties' OK: carriages of
        // three 36" sections, 24" wide, on floor rails.
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateRackNRoll16())));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // A 47" rail at 26 a foot.
        Assert.Equal(101.83f, lines.First(line => line.Product == "SR32.465.0470P").UnitPrice());
    }

    [Fact]
    public void HD16MAPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > HD 16MA, its properties' OK: a single-face and three
        // double-face carriages of 50 1/4" sections, a 108" aisle; signed in as a Tortatia user
        // (an administrator), whose dialog offers Madix Wide Span racking first.
        using var server = new StandIn();
        StandIn.SignIn(StandIn.AddUser("hd16ma", true));
        List<Material> lines;
        try
        {
            lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateHD16MA())));
        }
        finally
        {
            // The other tests find a user who is not an administrator.
            StandIn.SignIn(StandIn.AddUser("plain"));
        }
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Contains(lines, line => line.Product == "SR32.307.025");
    }

    [Fact]
    public void TiresWizardRackAndRollIsPricedFromTheProductRows()
    {
        // Applications > Tires, the wizard's OK, then the RACK&ROLL properties' OK: Dalmeto
        // channel-beam shelving 16" deep on its carriages.
        var lines = Quote(Placed(Tortatia.MoDraw.Wizards.Tire.TireWizard.Start));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Contains(lines, line => line.Product == "CW.LFB.160.1080/KD");
    }
}
