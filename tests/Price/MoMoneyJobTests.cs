using System;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Utils.UI;
using Xunit;

namespace Tests.Price;

/// <summary>
/// Pricing a project as its user does it, with the MoClient stand-in on this machine serving the
/// materials from the products database, the quote names and the locks.
/// </summary>
public class MoMoneyJobTests : IDisposable
{
    readonly StandIn Server = new StandIn();

    public void Dispose() => Server.Dispose();

    [Fact]
    public void SystemPlacedInARoomIsPricedSavedWithItsQuoteAndReopenedUnderItsLock()
    {
        var login = StandIn.AddUser("demo");
        var proxy = StandIn.SignInAndLoadTables(login);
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
        Assert.Matches(@"^\d\d-\d{5}$", opened.QuoteName);
        Assert.Equal(700f, opened.BOM.TotalListPrice);
        Assert.Equal(700f, MoClientProxy.Instance.GetProjects().Single().ListPrice);
        Assert.False(MoClientProxy.Instance.GetProjectLock(project.Name).IsLocked());
        var other = StandIn.SignIn(StandIn.AddUser("other"));
        other.SetCurrentUser(login);
        Assert.True(other.GetProjectLock(project.Name).IsLocked());

        // File > Exit gives the lock back.
        MoClientProxy.Setup(proxy);
        new MoDrawForm().ExitMoDraw();
        Assert.False(other.GetProjectLock(project.Name).IsLocked());
    }

    [Fact]
    public void NoChargePickedInTheSColumnOfAPricedLineMakesItANoChargeLine()
    {
        StandIn.SignInAndLoadTables(StandIn.AddUser("nocharge"));
        MoDrawMain.Instance.NewProject();
        var project = MoDrawMain.Instance.Project;
        project.Market = "OTH";
        project.AddSystem(new SystemRef(SystemTemplate.CreateTBase()));
        Assert.True(Tortatia.MoDraw.Menus.FileSaveCommand.SaveBeforeMoMoney());
        var form = new ProjectForm();
        form.Initialize(project, PageEnum.Calculator);

        // The grid commits a pick in the S list as the picked choice's label.
        var grid = (DataGridView)form.Controls.Find("BOMControl", true).Single().Controls.Find("itemsGrid", true).Single();
        var row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Material)((ItemInfo)r.Tag).Tag).Product == "TP423609S");
        row.Cells["S"].Value = "No Charge";

        Assert.Equal(Material.MaterialEnum.NoCharge, ((Material)((ItemInfo)row.Tag).Tag).MaterialType);
        Assert.Equal("0.00 $", row.Cells["Ext. Price"].Value);
        Assert.Equal(400f, project.BOM.TotalListPrice);
        Assert.Equal("No Charge", row.Cells["S"].FormattedValue);
    }
}
