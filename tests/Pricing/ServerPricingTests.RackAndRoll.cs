using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Xunit;

namespace Tests.Pricing;

public partial class ServerPricingTests
{
    // A menu item's job run with OK pressed in each window it opens (a wizard, then the system's
    // properties); the system it placed, quoted by the server.
    static List<Material> PlacedAndQuoted(Action menuItem)
    {
        ProgramStart.Initialize();
        Foundation.Windows.Platform.Instance ??= new Foundation.Windows.WinForms.Platform();
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault();
            if (form == null) return;
            var ok = Descendants(form).OfType<System.Windows.Forms.Button>().FirstOrDefault(x => x.Text == "OK");
            if (ok != null) ok.PerformClick();
            else form.DialogResult = System.Windows.Forms.DialogResult.OK;
        };
        var room = MoDrawMain.Instance.Project.CurrentRoom;
        var count = room.Systems.Count;
        timer.Start();
        menuItem();
        timer.Stop();
        Assert.Equal(count + 1, room.Systems.Count);
        return Quote(room.Systems.Last().SystemTortatia);
    }

    static IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control control) =>
        control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

    [Fact]
    public void RackAndRoll8MAPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > RACK&ROLL 8MA, its properties' OK: carriages of
        // three 36" sections, 24" wide, on floor rails.
        var lines = PlacedAndQuoted(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateRackNRoll16()));
        Assert.DoesNotContain(lines, line => line.Invalid);
        // A 47" rail at 26 a foot.
        Assert.Equal(101.83f, lines.First(line => line.Product == "SR32.465.0470P").UnitPrice());
    }

    [Fact]
    public void HD16MAPlacedByItsDialogIsPricedFromTheProductRows()
    {
        // Products > Mobile Storage Systems > HD 16MA, its properties' OK: a single-face and three
        // double-face carriages of 50 1/4" sections, a 108" aisle; signed in as a Tortatia user
        // (an administrator), whose dialog offers Madix Wide Span racking first.
        using var server = new StandIn();
        var login = "hd16ma-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        MoClientServer.Program.AddUser(login, "secret", "HD 16MA", true);
        StandIn.SignIn(login);
        List<Material> lines;
        try
        {
            lines = PlacedAndQuoted(() => MoDrawMain.Instance.AddSystem(SystemTemplate.CreateHD16MA()));
        }
        finally
        {
            // The other tests find a user who is not an administrator.
            StandIn.SignIn(StandIn.AddUser("plain"));
        }
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Contains(lines, line => line.Product == "SR32.307.025");
    }

    [Fact]
    public void TiresWizardRackAndRollIsPricedFromTheProductRows()
    {
        // Applications > Tires, the wizard's OK, then the RACK&ROLL properties' OK: Dalmeto
        // channel-beam shelving 16" deep on its carriages.
        var lines = PlacedAndQuoted(Tortatia.MoDraw.Wizards.Tire.TireWizard.Start);
        Assert.DoesNotContain(lines, line => line.Invalid);
        Assert.Contains(lines, line => line.Product == "CW.LFB.160.1080/KD");
    }
}
