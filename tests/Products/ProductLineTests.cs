/*
 * Exercises single products outside the server. The static constructor runs
 * ProgramStart.Initialize before any test of the class. Systems are quoted into a TestQuote, and
 * Count totals a part there. CreateSmartSpace builds a manual SmartSpace for the SmartSpace tests.
 * The other tests draw products into 2D blocks, bounds or frozen 3D vertices, and check shelf
 * support equality and carriage length text.
 */
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Products;
using Tortatia.Products.SafeRAK2;
using Tortatia.Products.Shared;
using Tortatia.Products.SmartSpace;
using Utils.Core;
using Xunit;

namespace Tests.Products;

public class ProductLineTests
{
    static ProductLineTests() => ProgramStart.Initialize();

    /// <summary>
    /// Sums Count over every line with that code, so a part quoted on several lines is counted in
    /// full; a code never quoted gives 0.
    /// </summary>
    static int Count(TestQuote quote, string product) => quote.Lines.Where(x => x.Product == product).Sum(x => x.Count);

    static SmartSpaceSystem CreateSmartSpace(params float[] sections)
    {
        // The steps of the system's view on OK: rows for a new system, then Build.
        var system = (SmartSpaceSystem)SystemTemplate.CreateSmartSpaceManual();
        // The section lengths are set before Initialize and Build so both steps work from them;
        // CreateSmartSpace(36, 36) gives two 36" sections.
        system.Sections = new GenericCollection<float>();
        system.Sections.AddRange(sections);
        system.Initialize();
        system.IsNew = true;
        // Two double-face mobile carriages plus the single-face fixed one make three carriages,
        // which the longeron test counts on: a pair per carriage gives 6 of each part.
        system.AddCarriages(2, true, true);
        system.AddCarriages(1, false, false);
        system.AddAisles(1, 36);
        system.AutoArrange();
        system.Build();
        return system;
    }

    [Fact]
    public void SafeRAK2BuiltByItsWizardQuotesAndDrawsItsFestoon()
    {
        var system = (ExtensionSystem)SystemTemplate.CreateSafeRaKGen2();
        var safeRak = (SafeRAKGen2)system.GetProduct();
        // The wizard's answers are set on WizardInfo first; BuildWizard then builds the system
        // from them, here 2 carriages, 2 sections, 1 aisle and 96" racking.
        safeRak.WizardInfo.QuantityOfCarriages = 2;
        safeRak.WizardInfo.QuantityOfSections = 2;
        safeRak.WizardInfo.QuantityOfAisles = 1;
        safeRak.WizardInfo.RackingWidth = 96;
        safeRak.BuildWizard();
        var quote = new TestQuote();
        system.Calculate(quote);

        // 336 wide: 28 ft of track rounded up to three 10 ft pieces and two joints; one fixed
        // saddle and ten mobile ones, all the same saddle part.
        Assert.Equal(336, safeRak.GetWidth());
        var track = Track.Create(safeRak);
        Assert.Single(track.Products.OfType<FestoonSaddleFixe>());
        Assert.Equal(10, track.Products.OfType<FestoonSaddleMobile>().Count());
        Assert.Equal((3, 2, 11, 1), (Count(quote, "D36.814.001"), Count(quote, "D36.812.001"), Count(quote, "D36.815.001"), Count(quote, "D36.816.001")));

        var drawer = new Block2DDrawer();
        safeRak.Draw(drawer);
        // Only line elements are kept; their smallest and largest end coordinates give the drawn
        // extent, asserted as 336 by 198 from the origin.
        var lines = drawer.Block.Elements.Where(x => x.eElement == Element2D.EnumElement.ELEMENT_LINE).ToList();
        Assert.Equal((0f, 0f, 336f, 198f), (lines.Min(x => System.Math.Min(x.X, x.X2)), lines.Min(x => System.Math.Min(x.Y, x.Y2)),
            lines.Max(x => System.Math.Max(x.X, x.X2)), lines.Max(x => System.Math.Max(x.Y, x.Y2))));
    }

    [Fact]
    public void SmartSpaceQuotesItsLongeronsPerRailSpan()
    {
        var quote = new TestQuote();
        CreateSmartSpace(36, 36).Calculate(quote);

        // Two spans of 36 less 0.625 at the smaller front and rear: a starter and an ender pair
        // of 35 3/8 on each of the three carriages.
        Assert.Equal(6, Count(quote, "SSP.600.100.0353"));
        Assert.Equal(6, Count(quote, "SSP.600.101.0353"));
    }

    [Fact]
    public void ManualSmartSpaceLongerThanItsRangeIsReported()
    {
        var system = CreateSmartSpace(60, 60);
        // Clearing first keeps a message left by an earlier test from satisfying the Contains
        // below.
        MessageManager.Instance.Clear();
        system.Validate();
        Assert.Contains(MessageManager.Instance.GetMessages(), x => x.Title.StartsWith("SmartSpace Light-Duty Storage System: cannot be longer than"));
    }

    class Drawable(MoDraw.Product product) : Foundation.Drawing3D.IDrawable3D
    {
        /// <summary>
        /// Lets a MoDraw product be frozen as an IDrawable3D; Render hands the drawer straight to
        /// the product.
        /// </summary>
        public void Render(Foundation.Drawing3D.IDrawer3D drawer) => product.Render(drawer);
    }

    [Fact]
    public void AgricultureBeamHookIsAnLOfItsPlate()
    {
        // The first hook's bottom face: a 2.1 by 0.1 arm on a 0.1 by 1 leg.
        var face = new Foundation.Drawing3D.FrozenDrawable3D(new Drawable(new Tortatia.Products.Agriculture4D.Beam { Width = 48, HookHeight = 2 })).Vertices.Take(6).ToList();
        // Shoelace formula over the face's six vertices, the index wrapping with % 6 to close the
        // outline; Abs drops the winding sign. 2.1 × 0.1 + 0.1 × 1 = 0.31.
        var area = face.Select((v, i) => v.X * face[(i + 1) % 6].Y - face[(i + 1) % 6].X * v.Y).Sum() / 2;
        Assert.Equal(0.31, System.Math.Abs(area), 6);
    }

    [Fact]
    public void OpenedGussetFrontStandsAtItsHeight()
    {
        var bounds = new BoundsGraphics2D(false);
        // The gusset's front is drawn into bounds, and the top of those bounds must equal the
        // location's height of 7.086, to 3 decimals.
        new Tortatia.Products.WheelBase.GussetOpened { Location = new MoDraw.Point(0, 0, 7.086), Width = 20 }.DrawFront(new ExtensionDrawer(bounds));
        Assert.Equal(7.086f, bounds.GetBounds().Top, 3);
    }

    [Fact]
    public void NoShelfSupportIsNeitherHookedNorEqualToAHookedStyle()
    {
        var none = ShelfSupportOption.NoSupport();
        Assert.Equal(ShelfSupport.SupportType.NONE, none.SupportType);
        // NoSupport has type NONE and must compare unequal to both a hooked style and the GrowRak
        // default.
        Assert.False(none.Equals(ShelfSupportOption.BackToBackHooked()));
        Assert.False(none.Equals(ShelfSupportOption.GrowRakDefault()));
    }

    [Fact]
    public void CarriageLengthTextInModulesOrInches()
    {
        // With zero third and fourth arguments the text is in inches: 2 × 48.25 gives "96.5\"".
        Assert.Equal("3M75", new CarriageLength(3, 39.375f, 1, 30).LengthText);
        Assert.Equal("96.5\"", new CarriageLength(2, 48.25f, 0, 0).LengthText);
    }
}
