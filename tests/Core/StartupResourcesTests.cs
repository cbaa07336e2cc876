using System.IO;
using Foundation;
using Foundation.Canvas;
using Foundation.Data;
using Tortatia.MoDraw;
using Utils.Core;
using Xunit;
using Library = Utils.Model.Library;

namespace Tests.Core;

/// <summary>
/// What MoDrawMain reads from its resources when it starts: the message table, the enums of the
/// project page and the drawing library.
/// </summary>
public class StartupResourcesTests
{
    [Fact]
    public void MessagesTranslateKeysAndLeavePlainTextAsIs()
    {
        Globalization.Load(MoDrawResources.MoDrawMessages);
        Globalization.SetCulture(Globalization.CULTURE_FR);

        // A key is translated in either culture; a text with no row comes back unchanged.
        Assert.Equal("Delete this item ?", Globalization.GetText("Message.DeleteThisItemYesNo"));
        Assert.Equal("Walls", Globalization.GetText("Walls"));
        Globalization.SetCulture(Globalization.CULTURE_EN);
    }

    [Fact]
    public void EachUnitOfTheStatusBarHasItsText()
    {
        Globalization.Load(MoDrawResources.MoDrawMessages);

        // The status bar shows the translated Description() of the project's measure system.
        foreach (MeasureSystem system in new MeasureSystem[] { new ImperialMeasureSystem(), new MetricMeasureSystem() })
        {
            foreach (var unit in system.UnitItems().Keys)
            {
                system.Unit = unit;
                Assert.Equal(system.UnitItems()[unit], Globalization.GetText(system.Description()));
            }
        }
    }

    [Fact]
    public void EnumsGiveTheDescriptionOfACode()
    {
        var success = new EnumManager();
        success.Initialize(MoDrawResources.success);
        var cultures = new EnumManager();
        cultures.Initialize(MoDrawResources.cultures);

        Assert.Equal("75 %", success.GetDescriptionFromCode(75));
        Assert.Equal("", success.GetDescriptionFromCode(33));
        Assert.Equal("Français", cultures.GetDescriptionFromCode("fr"));
    }

    [Fact]
    public void LibraryDrawsTheComponentsLookedUpByName()
    {
        var library = Library.Load(new MemoryStream(MoDrawResources.Library_xml), true);
        var drawer = new BoundsGraphics2D(false);

        library.DrawComponent(drawer, "LegendSFF", 1, 2);
        var bounds = drawer.GetBounds();

        Assert.Equal(1, bounds.X, 3);
        Assert.Equal(0.4f, bounds.Width, 3);
        Assert.NotNull(library.GetComponent("handle_elev_electric"));
        Assert.Null(library.GetComponent("NoSuchComponent"));
    }
}
