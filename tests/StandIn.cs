using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MoClientServer;
using Tortatia.Config;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;

namespace Tests;

/// <summary>
/// The MoClient stand-in (stubs/MoClientServer) hosted in a data folder of its own and served on a
/// free port of this machine, over the databases of App.config; the program's settings point at it.
/// The databases are shared with other tests and runs: each user gets a login of its own.
/// </summary>
internal sealed class StandIn : IDisposable
{
    private readonly HttpListener Listener = new HttpListener();

    public StandIn()
    {
        // The program and the service share this process: the program's own start registers
        // the products that the service's drop-in modules would register a second time.
        var folder = Path.Combine(Path.GetTempPath(), "moclient-" + Guid.NewGuid().ToString("N"));
        Program.Start(folder);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        Listener.Start();
        new Thread(() => Program.Serve(Listener, new MoClientService(folder), new MoDrawApi(folder))) { IsBackground = true }.Start();
        AllConfigs.MoClientProxyUrl = $"http://127.0.0.1:{port}";
        AllConfigs.MoDrawApiBaseUrl = $"http://127.0.0.1:{port}/modraw-api";
        MoDrawMain.Instance.Version = "1.0.0.0";
    }

    public void Dispose() => Listener.Close();

    /// <summary>
    /// A user added as `MoClientServer adduser` adds one (password "secret"; an administrator
    /// with --admin), under a new login that starts with the name.
    /// </summary>
    public static string AddUser(string name, bool admin = false)
    {
        var login = name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Program.AddUser(login, "secret", name, admin);
        return login;
    }

    /// <summary>
    /// Signed in as the login dialog signs in (a first sign-in on this machine activates it).
    /// </summary>
    public static MoClientProxy SignIn(string login)
    {
        var proxy = new MoClientProxy();
        MoClientProxy.Setup(proxy);
        proxy.SetCredentials(login, "secret");
        return proxy;
    }

    /// <summary>
    /// Signed in, the program loads its tables as MoDrawMain.Initialize does.
    /// </summary>
    public static MoClientProxy SignInAndLoadTables(string login)
    {
        var proxy = SignIn(login);
        ProgramStart.Initialize();
        MoDrawMain.Instance.MarketEnums.Initialize(Tortatia.MoDraw.MoDrawResources.markets);
        Country.All = proxy.Countries();
        ProvinceState.All = proxy.States();
        DiscountInfo.All = proxy.DiscountInfos();
        return proxy;
    }
}
