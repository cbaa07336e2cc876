using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MoClientServer;
using Newtonsoft.Json.Linq;
using Tortatia.AddIns.GSA;
using Tortatia.Config;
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
    readonly HttpListener Listener = new HttpListener();
    readonly Project Project;
    readonly CalculatorControl Calculator;

    public ReportsTests()
    {
        var store = new DataStore(Path.Combine(Path.GetTempPath(), "moclient-" + Guid.NewGuid().ToString("N")));
        store.AddUser("demo", "secret", "Demo User");
        store.AddRow("materials", JObject.FromObject(new Material { Product = "TP423609S", DescriptionEN = "T-base starter", ProductLine = "SS", Price = 300, Weight = 40 }));
        store.AddRow("materials", JObject.FromObject(new Material { Product = "TP423609A", DescriptionEN = "T-base adder", ProductLine = "SS", Price = 200, Weight = 30 }));
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        Listener.Start();
        new Thread(() => MoClientServer.Program.Serve(Listener, new MoClientService(store), new MoDrawApi(store))) { IsBackground = true }.Start();
        AllConfigs.MoClientProxyUrl = $"http://127.0.0.1:{port}";
        AllConfigs.MoDrawApiBaseUrl = $"http://127.0.0.1:{port}/modraw-api";
        MoDrawMain.Instance.Version = "1.0.0.0";
        Foundation.Platform.Factory.Initialize(new Foundation.Platform.Windows.Factory());
        var proxy = new MoClientProxy();
        MoClientProxy.Setup(proxy);
        proxy.SetCredentials("demo", "secret");
        ProgramStart.Initialize();
        MoDrawMain.Instance.MarketEnums.Initialize(Tortatia.MoDraw.MoDrawResources.markets);
        Country.All = proxy.Countries();
        ProvinceState.All = proxy.States();
        DiscountInfo.All = proxy.DiscountInfos();

        // A T-base placed in a new project and priced in MoMoney.
        MoDrawMain.Instance.NewProject();
        Project = MoDrawMain.Instance.Project;
        Project.Market = "OTH";
        Project.AddSystem(new SystemRef(SystemTemplate.CreateTBase()));
        Assert.True(Tortatia.MoDraw.Menus.FileSaveCommand.SaveBeforeMoMoney());
        var form = new ProjectForm();
        form.Initialize(Project, PageEnum.Calculator);
        Calculator = form.Controls.OfType<TabControl>().Single().TabPages[1].Controls.OfType<CalculatorControl>().Single();
    }

    public void Dispose() => Listener.Close();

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
            (Calculator.PrintPreviewPricingToolStripMenuItemClick, new[] { "2 x TP423609A", "List price: 700", "Customer price: 357" }),
            (Calculator.PreviewPricingSummaryToolStripMenuItemClick, new[] { "Project: Project 1", "List price: $700.00", "Net price: $350.00" }),
            (Calculator.PrintPreviewCustomerToolStripMenuItemClick, new[] { "2 x TP423609A", "Total: 357" }),
            (Calculator.PrintPreviewMaterialsToolStripMenuItemClick, new[] { "1 x TP423609S", "Total weight: 100" }),
            (Calculator.PreviewPricingRoomToolStripMenuItemClick, new[] { "Room #1  100 lb  700  0.5  350" }),
            (Calculator.PreviewPricingSystemToolStripMenuItemClick, new[] { "#A  100 lb  700  0.5  350" }),
            (Calculator.PreviewPricingProductLineToolStripMenuItemClick, new[] { "SS  0  2 x TP423609A  400" }),
            (Calculator.PreviewElectricalOptionsPricesToolStripMenuItemClick, new[] { "Electrical case: 0" }),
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
        Assert.Contains("SS SIN 711-3  700  0.48  364", txmas);
        Assert.Contains("Net material: 364", txmas);

        var gsa = Shown(() => new GSA2Module(Project).PreviewDealerReport());
        Assert.Contains("GSA invoice - DEALER COPY", gsa);
        Assert.Contains("Material  700", gsa);
        Assert.Contains("Packaging Fee: 7", gsa);
        Assert.Contains("Grand total: 431.9", gsa);
    }

    [Fact]
    public void LoadComputationReportShowsTheSystemFiguresAndARowPerRail()
    {
        var telletra = new SystemRef(SystemTemplate.CreateTelletraMechanicalBase());
        var load = ((ILoadComputation)telletra.SystemTortatia).CreateLoadComputation();
        load.SetProjectName(Project.Name);

        var text = Shown(() => new LoadComputationReport(load).Preview());
        Assert.Contains("Dealer: demo   Project: Project 1", text);
        Assert.Contains("Total sections: 21", text);
        Assert.Contains("1  18\"  54\"  50.0%", text);
        Assert.Contains("2  72\"  54\"  50.0%", text);
    }
}
