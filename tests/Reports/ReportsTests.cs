using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tortatia.AddIns.GSA;
using Tortatia.LoadComputation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Reports;

/// <summary>
/// The report windows that MoMoney, the invoices and the load computation open, on a T-base priced
/// by the MoClient stand-in: each layout loads and shows the data its caller fills.
/// </summary>
public class ReportsTests : IDisposable
{
    readonly StandIn Server = new StandIn();
    readonly string Login = StandIn.AddUser("demo");
    readonly Project Project;
    readonly CalculatorControl Calculator;

    public ReportsTests()
    {
        Foundation.Platform.Factory.Initialize(new Foundation.Platform.Windows.Factory());
        StandIn.SignInAndLoadTables(Login);

        // A T-base placed in a new project and priced in MoMoney.
        MoDrawMain.Instance.NewProject();
        Project = MoDrawMain.Instance.Project;
        Project.Market = "OTH";
        Project.AddSystem(new SystemRef(SystemTemplate.CreateTBase()));
        Calculator = OpenMoMoney();
    }

    // MoMoney opened on the project, saved first, its BOM priced; its calculator page.
    CalculatorControl OpenMoMoney()
    {
        Assert.True(Tortatia.MoDraw.Menus.FileSaveCommand.SaveBeforeMoMoney());
        var form = new ProjectForm();
        form.Initialize(Project, PageEnum.Calculator);
        return form.Controls.OfType<TabControl>().Single().TabPages[1].Controls.OfType<CalculatorControl>().Single();
    }

    public void Dispose() => Server.Dispose();

    /// <summary>
    /// The text of each report window that the action opens, modal or not; each is closed.
    /// </summary>
    static string Shown(Action open)
    {
        var text = new StringBuilder();
        void Take()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Report").ToList())
            {
                text.AppendLine(form.Controls.OfType<TextBox>().Single().Text);
                form.Close();
            }
        }
        EventHandler idle = (sender, e) => Take();
        Application.Idle += idle;
        try { open(); }
        finally { Application.Idle -= idle; }
        Take();
        return text.ToString();
    }

    [Fact]
    public void MoMoneyPreviewsShowTheProjectLinesAndTotals()
    {
        var previews = new (EventHandler click, string[] shown)[]
        {
            (Calculator.PrintPreviewPricingToolStripMenuItemClick, new[] { "2 x TP423609A", $"List price: {700:C}", $"Discount: {0.55:P}", $"Customer price: {321.3:C}" }),
            (Calculator.PreviewPricingSummaryToolStripMenuItemClick, new[] { "Project: Project 1", "List price: $700.00", "Net price: $315.00" }),
            (Calculator.PrintPreviewCustomerToolStripMenuItemClick, new[] { "2 x TP423609A", $"Total: {321.3:C}" }),
            (Calculator.PrintPreviewMaterialsToolStripMenuItemClick, new[] { "1 x TP423609S", "Total weight: 100" }),
            (Calculator.PreviewPricingRoomToolStripMenuItemClick, new[] { $"Room #1  100 lb  {700:C}  {0.55:P}  {315:C}" }),
            (Calculator.PreviewPricingSystemToolStripMenuItemClick, new[] { $"Total items: {315:C}" }),
            (Calculator.PreviewElectricalOptionsPricesToolStripMenuItemClick, new[] { $"Electrical case: {0:C}" }),
            (Calculator.PreviewElectricalOptionsToolStripMenuItem1Click, new[] { "System: #A" }),
            (Calculator.PreviewSafeRakOptionsToolStripMenuItem_Click, new[] { "System: #A" }),
        };
        foreach (var (click, shown) in previews)
        {
            var text = Shown(() => click(null, EventArgs.Empty));
            Assert.All(shown, line => Assert.Contains(line, text));
        }
    }

    [Fact]
    public void InvoiceCopiesShowTheScheduleLinesAndTotals()
    {
        // TXMAS > Configure keeps the distributor in the project's options.
        GSACommand.SetField(Project.Options, "GSA/Distributor", "Acme");
        var txmas = Shown(() => Calculator.TxMasCustomerCopyToolStripMenuItem1Click(null, EventArgs.Empty));
        Assert.Contains("GSA invoice - CUSTOMER COPY", txmas);
        Assert.Contains("Distributor: Acme", txmas);
        Assert.Contains($"Net material: {315:C}", txmas);

        var gsa = Shown(() => new GSA2Module(Project).PreviewDealerReport());
        Assert.Contains("GSA invoice - DEALER COPY", gsa);
        Assert.Contains($"Material  {700:C}", gsa);
        Assert.Contains($"Packaging Fee: {6.3:C}", gsa);
        Assert.Contains($"Grand total: {388.75:C}", gsa);
    }

    [Fact]
    public void PricingSummaryWithoutPricesShowsNoPrice()
    {
        var text = Shown(() => Calculator.PreviewPricingSummaryWoPricesToolStripMenuItemClick(null, EventArgs.Empty));
        Assert.Contains("Project: Project 1", text);
        Assert.DoesNotContain("List price", text);
        Assert.DoesNotContain("Net price", text);
        Assert.DoesNotContain("$", text);
    }

    [Fact]
    public void InvoiceDistributorCopyCarriesTheCommissionAndTheCustomerCopyNot()
    {
        var distributor = Shown(() => Calculator.TxMasDealerCopyToolStripMenuItem1Click(null, EventArgs.Empty));
        var customer = Shown(() => Calculator.TxMasCustomerCopyToolStripMenuItem1Click(null, EventArgs.Empty));
        Assert.Contains($"Commission: {0.17:P}  {0:C}", distributor);
        Assert.DoesNotContain("Commission", customer);
    }

    [Fact]
    public void PricingPerFamilyGroupsTheLinesUnderEachProductLineWithItsTotal()
    {
        // Products > Mobile Storage Systems > TELLETRA, three double-face mobile carriages and an
        // aisle, OK; MoMoney opened again. Each carriage is a kit, its parts listed after it.
        var system = SystemTemplate.CreateTelletraMechanical();
        var item = new SystemRef(system);
        system.IsNew = true;
        new Tests.Pricing.ServerPricingTests.TelletraPlaced(system).Accept();
        Project.AddSystem(item);
        var calculator = OpenMoMoney();

        var text = Shown(() => calculator.PreviewPricingProductLineToolStripMenuItemClick(null, EventArgs.Empty));
        Assert.Contains($"T-Base  {0.1:P}\n  1 x TP423609S  {300:C}\n  2 x TP423609A  {400:C}\nTotal T-Base: {700:C}\n", text.Replace("\r", ""));
        // The carriage's section and wheels are listed, but its family's total counts the kit's
        // own line only (3 x 2,208.92 and the plain lines).
        Assert.Contains("  1 x MCSMEU10925.240.01", text);
        Assert.Contains($"Total Telletra: {8880.85:C}", text);
    }

    [Fact]
    public void TxmasTotalWithoutInstallationIsNetMaterialAndFreight()
    {
        // The freight that MoMoney's summary keeps in the BOM; the T-base has no installation.
        Project.BOM.TotalTransport = 50;
        var txmas = Shown(() => Calculator.TxMasCustomerCopyToolStripMenuItem1Click(null, EventArgs.Empty));
        Assert.Contains($"Installation: {0:C}", txmas);
        Assert.Contains($"Total: {365:C}", txmas);
    }

    [Fact]
    public void LoadComputationReportShowsTheSystemFiguresAndARowPerRail()
    {
        var telletra = new SystemRef(SystemTemplate.CreateTelletraMechanicalBase());
        var load = ((ILoadComputation)telletra.SystemTortatia).CreateLoadComputation();
        load.SetProjectName(Project.Name);

        var text = Shown(() => new LoadComputationReport(load).Preview());
        Assert.Contains($"Dealer: {Login}   Project: Project 1", text);
        Assert.Contains("Total sections: 21", text);
        Assert.Contains("1  18\"  54\"  50.0%", text);
        Assert.Contains("2  72\"  54\"  50.0%", text);
    }
}
