using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MoClientServer;
using Newtonsoft.Json.Linq;
using Tortatia.Config;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Price;

/// <summary>
/// Pricing a project as its user does it, with the MoClient stand-in on this machine serving the
/// materials, the quote names and the locks from its data folder.
/// </summary>
public class MoMoneyJobTests : IDisposable
{
    readonly HttpListener Listener = new HttpListener();

    public MoMoneyJobTests()
    {
        var store = new DataStore(Path.Combine(Path.GetTempPath(), "moclient-" + Guid.NewGuid().ToString("N")));
        store.AddUser("demo", "secret", "Demo User");
        store.AddUser("other", "secret", "Other User");
        // The T-base parts in the product table.
        store.AddRow("materials", JObject.FromObject(new Material { Product = "TP423609S", DescriptionEN = "T-base starter", ProductLine = "TBASE", Price = 300, Weight = 40 }));
        store.AddRow("materials", JObject.FromObject(new Material { Product = "TP423609A", DescriptionEN = "T-base adder", ProductLine = "TBASE", Price = 200, Weight = 30 }));
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        Listener.Start();
        new Thread(() => Program.Serve(Listener, new MoClientService(store), new MoDrawApi(store))) { IsBackground = true }.Start();
        AllConfigs.MoClientProxyUrl = $"http://127.0.0.1:{port}";
        MoDrawMain.Instance.Version = "1.0.0.0";
    }

    public void Dispose() => Listener.Close();

    static MoClientProxy SignIn(string user)
    {
        var proxy = new MoClientProxy();
        MoClientProxy.Setup(proxy);
        proxy.SetCredentials(user, "secret");
        return proxy;
    }

    [Fact]
    public void SystemPlacedInARoomIsPricedSavedWithItsQuoteAndReopenedUnderItsLock()
    {
        // Signed in, the program loads its tables as MoDrawMain.Initialize does.
        var proxy = SignIn("demo");
        ProgramStart.Initialize();
        MoDrawMain.Instance.MarketEnums.Initialize(Tortatia.MoDraw.MoDrawResources.markets);
        Country.All = proxy.Countries();
        ProvinceState.All = proxy.States();
        DiscountInfo.All = proxy.DiscountInfos();
        MoDrawMain.Instance.NewProject();
        var project = MoDrawMain.Instance.Project;
        project.Market = "OTH";
        project.AddSystem(new SystemRef(SystemTemplate.CreateTBase()));

        // Tools -> MoMoney: the project is saved, then the calculator prices its BOM; the user
        // saves the priced project from the calculator.
        Assert.True(Tortatia.MoDraw.Menus.FileSaveCommand.SaveBeforeMoMoney());
        var form = new ProjectForm();
        form.Initialize(project, PageEnum.Calculator);
        Assert.Equal(new[] { "TP423609S:1:300", "TP423609A:2:200" },
            project.BOM.GetFlatMaterials().Where(m => !m.IsComment).Select(m => m.Product + ":" + m.Count + ":" + m.UnitPrice()));
        form.Controls.OfType<TabControl>().Single().TabPages[1].Controls.OfType<CalculatorControl>().Single().ToolStripButtonSaveClick(null, EventArgs.Empty);

        // Reopened, it keeps its quote and its price; the lock is its user's, not another's.
        Assert.True(MoDrawMain.Instance.Open(project.Name));
        var opened = MoDrawMain.Instance.Project;
        Assert.NotSame(project, opened);
        Assert.Equal(("Q00001", 700f), (opened.QuoteName, opened.BOM.TotalListPrice));
        Assert.Equal(700f, MoClientProxy.Instance.GetProjects().Single().ListPrice);
        Assert.False(MoClientProxy.Instance.GetProjectLock(project.Name).IsLocked());
        var other = SignIn("other");
        other.SetCurrentUser("demo");
        Assert.True(other.GetProjectLock(project.Name).IsLocked());
    }
}
