using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDraw.Menus;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    static (string, int, float) Line(List<Tortatia.MoMoney.Material> lines, string product) =>
        lines.Where(line => line.Product == product).Select(line => (line.Product, line.Count, line.UnitPrice())).Single();

    [Fact]
    public void PalletRackingPlacedByItsWizardIsPricedFromTheProductRows()
    {
        // Shelving Systems > Pallet Racking, Levels Per Bay set to 3 in its wizard's Racking
        // section, the rest its defaults: tandem rows of 36" x 108" frames over 4 bays of 72",
        // 12" row spacers, 1 1/2" x 2" beams and 2 safety bars a level.
        var lines = Quote(Placed(ProductsCommand.RackingDalmeto.Action, form =>
        {
            OpenPage(form, "Racking");
            var levels = Tests.Systems.SystemsTests.Descendants(form).OfType<MoDraw.UIComboBox>()
                .Single(x => Tests.Systems.SystemsTests.Descendants(x).OfType<Label>().Single().Text == "Levels Per Bay");
            Tests.Systems.SystemsTests.Descendants(levels).OfType<ComboBox>().Single().SelectedValue = 3;
        }));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(("BF-A-36X108", 10, 127.65f), Line(lines, "BF-A-36X108"));
        // A front and a back beam a level of each bay of both rows, 72" at 8 a foot (the row's
        // price, before the line's discount).
        var beam = lines.Single(line => line.Product == "BB15X20X14X072-RA");
        Assert.Equal((48, 48f), (beam.Count, beam.OriginalUnitPrice()));
    }

    [Fact]
    public void ModulArtPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Hanging Storage Screens > ModulArt, OK: a 96" x 72" starter of 72" and its 6 mesh panels.
        var lines = Quote(Placed(ProductsCommand.HangingStorageScreenModulArt.Action));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(("MODP.096.072.02", 6, 260f), Line(lines, "MODP.096.072.02"));
    }

    [Fact]
    public void ArtRackLateralPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Hanging Storage Screens > Art Rack Lateral, OK: 5 carriages of 96", priced by the foot.
        var lines = Quote(Placed(ProductsCommand.HangingStorageScreenArtRackLateral.Action));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(("56.401.520.0960", 5, 272f), Line(lines, "56.401.520.0960"));
    }

    [Fact]
    public void StaticScreenPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Hanging Storage Screens > Static Screens, OK: one 48" x 96" screen.
        var lines = Quote(Placed(ProductsCommand.HangingStorageScreenStaticScreen.Action));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(("56.211.480.0960", 1, 240f), Line(lines, "56.211.480.0960"));
    }

    [Fact]
    public void MovableShelvingUnitOfOne30InchSectionIsPricedFromTheProductRows()
    {
        // Movable Units > Movable Shelving Unit, OK on the dialog as it opens: its carriage lists
        // show 1 x 30", Galrotor shelving 66" high on an open base.
        var lines = Quote(Placed(ProductsCommand.WheelBase.Action));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(("MODCAR30188.34000.01A", 1, 420f), Line(lines, "MODCAR30188.34000.01A"));
    }

    [Fact]
    public void DryingBudsCartPlacedByItsDialogIsPricedFromTheProductRows()
    {
        var lines = Quote(Placed(ProductsCommand.BudCart.Action));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(new[] { "D29.100.001", "D29.101.002" }, lines.Select(line => line.Product).OrderBy(x => x));
    }

    [Fact]
    public void CloneAndVegCartPlacedByItsDialogIsPricedFromTheProductRows()
    {
        var lines = Quote(Placed(ProductsCommand.CloneVegCart.Action));
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal(("AGC.140.240.746", 2, 160f), Line(lines, "AGC.140.240.746"));
    }
}
