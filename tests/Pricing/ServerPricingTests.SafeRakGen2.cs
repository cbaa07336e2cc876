using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    // A SafeRAK as its menu item places it (MoDrawMain.AddSystem): its wizard, OK on the defaults.
    static Tortatia.Products.Shared.CoreSystem PlacedByItsWizard(Tortatia.Products.Shared.CoreSystem system)
    {
        ProgramStart.Initialize();
        var item = new SystemRef(system);
        system.IsNew = true;
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (form == null) return;
            timer.Stop();
            form.DialogResult = DialogResult.OK;
            form.Close();
        };
        timer.Start();
        Assert.Equal(DialogResult.OK, item.ShowProperties());
        return item.SystemTortatia;
    }

    [Fact]
    public void SafeRak32Gen2PlacedByItsWizardIsPricedFromTheProductRows()
    {
        var lines = Quote(PlacedByItsWizard(SystemTemplate.CreateSafeRaKGen2()));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // A cable is coded by its length in feet and priced by the piece.
        var cable = lines.Single(line => line.Product == "SR32.EW1.CBL6.042");
        Assert.Equal((160f, "FESTOON POWER CABLE, FIRST CARRIAGE, [feet:42]"), (cable.UnitPrice(), cable.DescriptionEN));
    }

    [Fact]
    public void SafeRak60Gen2PlacedByItsWizardIsPricedFromTheProductRows()
    {
        var lines = Quote(PlacedByItsWizard(SystemTemplate.CreateSafeRAK60Gen2()));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // Its floor rail of 47" at 38 a foot.
        Assert.Equal((60, 148.83f), lines.Where(line => line.Product == "SR60.455.47.000").Select(line => (line.Count, line.UnitPrice())).Single());
    }
}
