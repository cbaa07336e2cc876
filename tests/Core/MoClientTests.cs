using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Foundation.WebServices;
using MoClientServer;
using Tortatia.Config;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Xunit;

namespace Tests.Core;

/// <summary>
/// The sign-in and the projects of a user, through MoClientProxy against the MoClient stand-in on
/// this machine, as MoDrawMain does them.
/// </summary>
public class MoClientTests : IDisposable
{
    private readonly HttpListener Listener = new HttpListener();

    public MoClientTests()
    {
        var store = new DataStore(Path.Combine(Path.GetTempPath(), "moclient-" + Guid.NewGuid().ToString("N")));
        store.AddUser("demo", "secret", "Demo User");
        var port = FreePort();
        Listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        Listener.Start();
        new Thread(() => Program.Serve(Listener, new MoClientService(store), new MoDrawApi(store))) { IsBackground = true }.Start();
        AllConfigs.MoClientProxyUrl = $"http://127.0.0.1:{port}";
        MoDrawMain.Instance.Version = "1.0.0.0";
    }

    public void Dispose() => Listener.Close();

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void SignedInUserSavesAProjectAndOpensItBackWithItsWalls()
    {
        var proxy = new MoClientProxy();
        MoClientProxy.Setup(proxy);
        proxy.SetCredentials("demo", "secret");
        Assert.Equal("demo", proxy.ConnectedUser.User);
        Assert.Equal("demo", proxy.CurrentUser.User);

        var project = new Project { Name = proxy.GetNextProjectName() };
        project.CurrentRoom.AddWall(400, 0);
        project.CurrentRoom.AddWall(0, 200);
        proxy.SaveProject(project.Name, project.GetParameters().ToArray(), MoDrawSerializer.Instance.SaveToData(project));

        Assert.Equal(new[] { "Project 1" }, proxy.GetProjects().Select(p => p.Project));
        var opened = (Project)MoDrawSerializer.Instance.LoadFromData(proxy.OpenProject("Project 1"), true);
        var walls = opened.CurrentRoom.Walls;
        Assert.Equal(new[] { 400f, 200f }, walls.Select(w => w.Width));
        Assert.Equal(400f, walls[1].X, 3);
        Assert.Equal(90f, walls[1].Rotation, 3);
    }

    /// <summary>
    /// The program shows the refusal and asks again; here the refusal itself is kept.
    /// </summary>
    private class RefusalRecorder : MoClientProxy
    {
        protected override void ManageException(HttpException ex, string url, string json) => throw ex;
    }

    [Fact]
    public void WrongPasswordOrUnknownUserIsRefused()
    {
        var proxy = new RefusalRecorder();
        MoClientProxy.Setup(proxy);
        var wrongPassword = Assert.Throws<HttpException>(() => proxy.SetCredentials("demo", "wrong"));
        var unknownUser = Assert.Throws<HttpException>(() => proxy.SetCredentials("nobody", "secret"));

        Assert.Equal(401, wrongPassword.Error.Code);
        Assert.Equal(401, unknownUser.Error.Code);
    }
}
