using System.Linq;
using System.Windows.Forms;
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
    public void SafeRak32Gen2QuotesTheAlarmInterfaceItsDialogTicks()
    {
        // The Alarm Interface box of its dialog is ticked by default: one interface a system.
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRaKGen2())));
        Assert.Equal((1, 420f), lines.Where(line => line.Product == "EALARMINT").Select(line => (line.Count, line.UnitPrice())).Single());
    }

    [Fact]
    public void SafeRak60Gen2PlacedByItsWizardIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > SAFERAK 60P Gen2, 7 carriages and 5 bays chosen on
        // its wizard's Carriage page, OK: 3 motors a carriage, a 100 A power supply.
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRAK60Gen2()), form =>
        {
            OpenPage(form, "Carriage");
            var lists = Tests.Systems.SystemsTests.Descendants(form).OfType<ComboBox>().ToList();
            lists[0].SelectedValue = 7;
            lists[1].SelectedValue = 5;
        }));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // Its floor rail of 47" at 38 a foot.
        Assert.Equal((96, 148.83f), lines.Where(line => line.Product == "SR60.455.47.000").Select(line => (line.Count, line.UnitPrice())).Single());
    }

    [Fact]
    public void SafeRak60Gen2QuotesTheAlarmInterfaceItsDialogTicks()
    {
        // Its dialog keeps the Alarm Interface box ticked and locked: one interface a system.
        var lines = Quote(Placed(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateSafeRAK60Gen2())));
        Assert.Equal((1, 420f), lines.Where(line => line.Product == "EALARMINT").Select(line => (line.Count, line.UnitPrice())).Single());
    }
}
