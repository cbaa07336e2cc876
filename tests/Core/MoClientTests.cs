using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.WebServices;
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
    private readonly StandIn Server = new StandIn();

    public void Dispose() => Server.Dispose();

    [Fact]
    public void SignedInUserSavesAProjectAndOpensItBackWithItsWalls()
    {
        var login = StandIn.AddUser("demo");
        var proxy = StandIn.SignIn(login);
        Assert.Equal(login, proxy.ConnectedUser.User);
        Assert.Equal(login, proxy.CurrentUser.User);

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
    private class RefusalRethrower : MoClientProxy
    {
        protected override void ManageException(HttpException ex, string url, string json) => throw ex;
    }

    [Fact]
    public void WrongPasswordUnknownUserOrEmptyLoginIsRefused()
    {
        var login = StandIn.AddUser("demo");
        var proxy = new RefusalRethrower();
        MoClientProxy.Setup(proxy);
        var wrongPassword = Assert.Throws<HttpException>(() => proxy.SetCredentials(login, "wrong"));
        var unknownUser = Assert.Throws<HttpException>(() => proxy.SetCredentials("nobody-" + login, "secret"));
        var emptyLogin = Assert.Throws<HttpException>(() => proxy.SetCredentials("", ""));

        Assert.Equal(new[] { 401, 401, 401 }, new[] { wrongPassword, unknownUser, emptyLogin }.Select(x => x.Error.Code));
    }

    /// <summary>
    /// The refusals the program handles itself are recorded, then handled as it handles them.
    /// </summary>
    private class Recorder : MoClientProxy
    {
        public readonly List<string> Refusals = new List<string>();

        protected override void ManageException(HttpException ex, string url, string json)
        {
            Refusals.Add(ex.Error.Details);
            base.ManageException(ex, url, json);
        }
    }

    [Fact]
    public void FirstSignInOnAMachineActivatesItThenSignsIn()
    {
        var login = StandIn.AddUser("new");
        var proxy = new Recorder();
        MoClientProxy.Setup(proxy);

        proxy.SetCredentials(login, "secret");

        Assert.Equal(new[] { HttpError.UserNotRegistered.Details }, proxy.Refusals);
        Assert.Equal(login, proxy.ConnectedUser.User);
        // The machine is known from then on.
        proxy.SetCredentials(login, "secret");
        Assert.Single(proxy.Refusals);
    }
}
