using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.Products.SmartSpace;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    [Fact]
    public void SmartGlidePlacedFromItsMenuIsPricedWithEveryShelfSized()
    {
        // Products > Mobile Storage Systems > SMARTGLIDE, its Properties' OK (MoDrawMain.AddSystem),
        // then drawn on the plan as the program's Redraw does, which sizes its sections' depth.
        var system = Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSmartGlide()));
        system.DrawTop(new Foundation.Canvas.BoundsGraphics2D(false));
        var lines = Quote(system);
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.DoesNotContain(lines, line => line.DescriptionEN.Contains("[inch:0]"));
        // The cabinet tops of the fixed row (12" deep) and the mobile row (15"), length and depth in
        // two digits each.
        Assert.Equal(new[] { (4, "QS3612SHA", 32f), (3, "QS3615SHA", 32f) },
            lines.Where(line => line.Product.EndsWith("SHA") && !line.Product.StartsWith("QSC")).Select(line => (line.Count, line.Product, line.UnitPrice())));
    }

    [Fact]
    public void SmartSpace2MAPlacedFromItsMenuIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > SMARTSPACE 2MA, its dialog's OK with its defaults;
        // seismic zone 0 chosen (MoMoney's Project tab).
        ProgramStart.Initialize();
        Foundation.Windows.Platform.Instance ??= new Foundation.Windows.WinForms.Platform();
        var system = (SmartSpaceSystem)SystemTemplate.CreateSmartSpaceMechanical();
        _ = new SystemRef(system);
        system.IsNew = true;
        new SmartSpaceView(system).Save();
        MoDrawMain.Instance.Project.SeismicZone.Value = 0;
        var lines = Quote(system);
        MoDrawMain.Instance.Project.SeismicZone.Value = -1;
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(3, lines.Single(line => line.Product == "SSP.106.003").Count);
    }
}
