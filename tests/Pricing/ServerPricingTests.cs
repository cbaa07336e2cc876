using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products.V2;
using Tortatia.Products.SmartSpace;
using Xunit;

namespace Tests.Pricing;

/// <summary>
/// Pricing on the server side, as the MoClient server does it: its data folder holds the shipped
/// Configurator file, MoMoneyDB.Initialize loads it and the products of moproducts (schema and seed
/// of Tortatia/Database), and ServerMoMoneyProvider answers the requests.
/// </summary>
public partial class ServerPricingTests : IDisposable
{
    readonly string Folder = Path.Combine(Path.GetTempPath(), "moproducts-" + Guid.NewGuid().ToString("N"));

    public ServerPricingTests()
    {
        Directory.CreateDirectory(Folder);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Tortatia/Database/V2Product.configurator"),
            Path.Combine(Folder, "V2Product.configurator"));
        MoMoneyDB.Initialize(Folder, false);
    }

    public void Dispose()
    {
        ConfiguratorFileMonitor.Stop();
        GenericV2Resolver.Reset();
        Directory.Delete(Folder, true);
    }

    static Material Price(ItemRequest request) =>
        new ServerMoMoneyProvider().GenerateMaterial("", "CA_East", "EN", new[] { request }).Single();

    // The system's quote, each line priced by the server and discounted as MoMoney does.
    static List<Material> Quote(Tortatia.Products.Shared.CoreSystem system)
    {
        var provider = MoMoneyProvider.Instance;
        var bom = new BOM();
        try
        {
            MoMoneyProvider.Instance = new ServerMoMoneyProvider();
            system.Calculate(bom);
            bom.Finish();
            bom.CalculateDiscount();
        }
        finally
        {
            MoMoneyProvider.Instance = provider;
        }

        return bom.GetFlatMaterials().ToList();
    }

    // A Products menu item's job run as its click runs it (MoDrawMain.AddSystem, or a wizard first),
    // each window it opens answered by its OK, after the choices asked in the first one if any; the
    // system it placed.
    static Tortatia.Products.Shared.CoreSystem Placed(Action menuItem, Action<Form> choose = null)
    {
        ProgramStart.Initialize();
        Foundation.Windows.Platform.Instance ??= new Foundation.Windows.WinForms.Platform();
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault();
            if (form == null) return;
            choose?.Invoke(form);
            choose = null;
            var ok = Tests.Systems.SystemsTests.Descendants(form).OfType<Button>().FirstOrDefault(x => x.Text == "OK");
            if (ok != null) ok.PerformClick();
            else form.DialogResult = DialogResult.OK;
        };
        var room = MoDrawMain.Instance.Project.CurrentRoom;
        var count = room.Systems.Count;
        timer.Start();
        menuItem();
        timer.Stop();
        Assert.Equal(count + 1, room.Systems.Count);
        return room.Systems.Last().SystemTortatia;
    }

    // A wizard's page opened as a user clicks its name in the wizard's tree.
    static void OpenPage(Form wizard, string page)
    {
        var tree = Tests.Systems.SystemsTests.Descendants(wizard).OfType<TreeView>().Single();
        tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(node => node.Text == page);
    }

    // SMARTSPACE 2M placed as MoDrawMain.AddSystem and its dialog's Save do it: three double-face
    // mobile carriages and a single-face fixed one, 72" long.
    static SmartSpaceSystem PlacedSmartSpace()
    {
        ProgramStart.Initialize();
        var system = (SmartSpaceSystem)SystemTemplate.CreateSmartSpaceManual();
        _ = new SystemRef(system);
        system.IsNew = true;
        system.AddCarriages(3, true, true);
        system.AddCarriages(1, false, false);
        system.AddAisles(1, 36);
        system.AutoArrange();
        system.Build();
        system.Initialize();
        return system;
    }

    [Fact]
    public void SmartSpacePlacedByItsDialogIsPricedFromTheProductRows()
    {
        var lines = Quote(PlacedSmartSpace());
        Assert.Equal(17, lines.Count);
        Assert.DoesNotContain(lines, line => line.Invalid);
        // A 48" rail at 22 a foot, its length in its description.
        var rail = lines.Single(line => line.Product == "SSP.450.0480");
        Assert.Equal((88f, "SMARTSPACE FLOOR RAIL [inch:48]"), (rail.UnitPrice(), rail.DescriptionEN));
    }

    [Fact]
    public void SmartSpaceAtSeismicZone3IsPricedWithItsAntiTipParts()
    {
        // The zone chosen in MoMoney's Project tab, which each system of the project inherits.
        var zone = MoDrawMain.Instance.Project.SeismicZone;
        var before = zone.Value;
        try
        {
            zone.Value = 3;
            var lines = Quote(PlacedSmartSpace());
            Assert.DoesNotContain(lines, line => line.Invalid);
            Assert.Contains(lines, line => line.Product == "PACK.SSP.ATZ");
        }
        finally
        {
            zone.Value = before;
        }
    }

    [Fact]
    public void SmartSpaceWithAPaintedFrontRampIsQuotedNoAntiSlipTapeUntilTheTapeIsChosen()
    {
        // Its dialog's Floor and Front Ramp ticked; anti-slip paint is on and the tape off by
        // default.
        var system = PlacedSmartSpace();
        system.Floor.Value = true;
        system.FrontRamp.Value = true;
        var lines = Quote(system);
        Assert.Contains(lines, line => line.Product.StartsWith("TEXTPAINT/"));
        Assert.DoesNotContain(lines, line => line.Product.StartsWith("00.601.441/"));

        system.AntiSlipTape.Value = true;
        Assert.Contains(Quote(system), line => line.Product.StartsWith("00.601.441/"));
    }

    // The Telletra Properties dialog with the carriage counts chosen before its OK.
    internal class TelletraPlaced : Tortatia.MoSystems.Telletra.TelletraMechanicalControl
    {
        public TelletraPlaced(Tortatia.Products.Shared.CoreSystem system) : base(system)
        {
            CurrentProperty.DoubleFaceMobileCount.Value = 3;
            CurrentProperty.AisleCount.Value = 1;
            CurrentProperty.AisleWidth.Value = 36;
        }
    }

    [Fact]
    public void TelletraPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > TELLETRA, three double-face mobile carriages and an
        // aisle chosen, OK (MoDrawMain.AddSystem).
        ProgramStart.Initialize();
        var system = SystemTemplate.CreateTelletraMechanical();
        var item = new SystemRef(system);
        system.IsNew = true;
        new TelletraPlaced(system).Accept();
        var lines = Quote(item.SystemTortatia);
        Assert.Equal(23, lines.Count);
        Assert.DoesNotContain(lines, line => line.Invalid);
        // Each carriage is one section, 109.25" by 24", named by the index of its rails and
        // traverses, at 220 a foot.
        var section = lines.Single(line => line.Product.StartsWith("MCSMEU"));
        Assert.Equal(("MCSMEU10925.240.01", 3, 2002.92f), (section.Product, section.Count, section.UnitPrice()));
    }

    [Fact]
    public void ArchiveOf980BoxesIsPricedFromTheProductRows()
    {
        // Applications > Archive, 980 boxes asked: a space of 26' by 23', 8 carriages of three
        // sections; seismic zone 0 chosen (MoMoney's Project tab), so its rails are quoted.
        var system = Tests.Systems.SystemsTests.PlaceArchive(980);
        MoDrawMain.Instance.Project.SeismicZone.Value = 0;
        var lines = Quote(system);
        MoDrawMain.Instance.Project.SeismicZone.Value = -1;
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Equal((4, 303f), lines.Where(line => line.Product == "RSRNG/303").Select(line => (line.Count, line.UnitPrice())).Single());
    }

    [Fact]
    public void TelletraCarriageIsPricedFromTheTierOfItsSizeAndTheInstallTimeOfItsKind()
    {
        // A double-face mechanical SmartShelf carriage, 108" long (3 x 36") and 24" wide: the
        // first tier of CMEQ at least that size, and 9 ft at 6 ft an hour (CHDF).
        var material = Price(ItemRequest.CreateTelletraCarriage(1, "ME", "Q", 24, 108, "36", "3x36\"", false, true, false, 0, false, false, "104.006"));

        Assert.Equal(("CMEQ.108.36/24", 2450f, 310f, 1.5f, false), (material.Product, material.Price, material.Weight, material.Time, material.Invalid));
    }

    [Fact]
    public void TelletraCarriageOfAStandardLayoutGetsTheStandardCode()
    {
        // 2 x 36" and 1 x 42", 114" long: a standard layout, coded by its length and first section.
        var material = Price(ItemRequest.CreateTelletraCarriage(1, "ME", "Q", 24, 114, "36", "2x36\", 1x42\"", false, true, false, 0, false, false, "104.006"));

        Assert.Equal("CMEQ.114.36/24", material.Product);
    }

    [Fact]
    public void LightDutyDrawerCabinetPlacedIsPricedByTheConfiguratorFile()
    {
        // Products > Cabinets > LIGHT-DUTY DRAWER CABINETS, 42" wide and 1 x 10", 5 x 5" drawers
        // (39" high) chosen in its properties, OK (MoDrawMain.AddSystem): no product row matches
        // its code, the cabinet of V2Product.configurator does. 780, +15 an inch over 35, +120
        // each 5" over 29.
        ProgramStart.Initialize();
        if (Library.Current.GetProduct("Cabinet.LightDutyDrawer") == null) MoDesignerLibrary.Initialize();
        var item = new SystemRef(new MoDesignerSystem("Cabinet.LightDutyDrawer"));
        var dialog = new MoDesignerControl((MoDesignerSystem)item.SystemTortatia);
        dialog.Initialize();
        var lists = dialog.CreateWinFormsControl().Controls.OfType<ComboBox>().ToList();
        lists[0].SelectedIndex = 1;
        lists.Single(list => list.Items.Count == 5).SelectedIndex = 4;
        dialog.Accept();
        var line = Quote(item.SystemTortatia).Single();

        Assert.Equal(("UTL.000.390.415.180.02", "LIGHT-DUTY DRAWER CABINET 41.625 X 18 X 39 IN, ONE 10 IN DRAWER, 5 IN DRAWERS", 1110f, 212f, "MB", false),
            (line.Product, line.DescriptionEN, line.Price, line.Weight, line.ProductLine, line.Invalid));
    }
}
