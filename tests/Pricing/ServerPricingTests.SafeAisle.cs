using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    // The SafeAisle Properties dialog with the carriage counts chosen before its OK.
    class SafeAislePlaced : Tortatia.MoSystems.Telletra.SafeAisleControl
    {
        public SafeAislePlaced(CoreSystem system) : base(system)
        {
            CurrentProperty.DoubleFaceMobileCount.Value = 3;
            CurrentProperty.SingleFaceFixedCount.Value = 2;
            CurrentProperty.AisleCount.Value = 1;
            CurrentProperty.AisleWidth.Value = 36;
        }
    }

    // Products > Mobile Storage Systems > SAFEAISLE at a level, placed by a signed-in user (the
    // Safest level is offered to a role allowed it): the dialog shown (its SafeAisle page sets the
    // security level from the level's options), 3 double-face mobile and 2 single-face fixed
    // carriages and an aisle chosen, OK (MoDrawMain.AddSystem); quoted by the server.
    static List<Material> QuotePlacedSafeAisle(Func<CoreSystem> level)
    {
        using var server = new StandIn();
        StandIn.SignIn(StandIn.AddUser("safeaisle"));
        ProgramStart.Initialize();
        var system = level();
        var item = new SystemRef(system);
        system.IsNew = true;
        var dialog = new SafeAislePlaced(system);
        dialog.CreateWinFormsControl();
        dialog.Accept();
        return Quote(item.SystemTortatia);
    }

    [Fact]
    public void SafeAisleSafestPlacedByItsDialogIsPricedFromTheProductRows()
    {
        var lines = QuotePlacedSafeAisle(SystemTemplate.CreateSafeAisle_Safest);
        Assert.DoesNotContain(lines, line => line.Invalid);
        // Its LED guard: two profiles of each mobile carriage's 108" length, at 14 a foot.
        var profile = lines.Single(line => line.Product.StartsWith("ELS.LGA.045"));
        Assert.Equal(("ELS.LGA.045.1080", 8, 126f), (profile.Product, profile.Count, profile.UnitPrice()));
        Assert.Equal(3, lines.Single(line => line.Product == "MCSEU10925.240.01").Count);
    }

    [Fact]
    public void SafeAisleIntermediateIsPricedWithItsFloorLevelSafetySweeps()
    {
        var lines = QuotePlacedSafeAisle(SystemTemplate.CreateSafeAisleIntermediate);
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Contains(lines, line => line.Product == "EFLSTXRXKIT.01");
        Assert.DoesNotContain(lines, line => line.Product.StartsWith("ELS.LGA"));
    }
}
