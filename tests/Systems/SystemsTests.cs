/*
 * Builds storage systems from SystemTemplate, quotes them into a Parts BOM that adds up quantities
 * by part number, and measures what they draw in top view. The dialog and wizard tests work with a
 * WinForms timer that presses a button on the open form. That timer must be started before the
 * blocking call that shows the form, because the call only returns once the form is closed. Frame
 * layouts, rails and row positions are read straight from the system objects after Build or
 * Configure has laid them out.
 */
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.MoSystems.ArtRack;
using Tortatia.MoSystems.ModulArt;
using Tortatia.Products;
using Tortatia.Products.Shared;
using Xunit;

namespace Tests.Systems;

/// <summary>
/// The storage systems as the program creates them (SystemTemplate), laid out, quoted and drawn.
/// </summary>
public class SystemsTests
{
    /// <summary>
    /// Runs before the first test of this class; if another class has already started the program,
    /// the flag in ProgramStart makes this call do nothing.
    /// </summary>
    static SystemsTests() => ProgramStart.Initialize();

    // The quote as the system fills it: part number -> quantity.
    class Parts : BOM
    {
        /// <summary>
        /// Part number to total quantity, filled in the order the system adds its products.
        /// </summary>
        public readonly Dictionary<string, int> Count = new();

        /// <summary>
        /// Records each call and then hands it on to the base BOM, so the BOM's own bookkeeping
        /// still happens.
        /// </summary>
        public override void AddProduct(int count, string product, string install = "", string color = "", Material.MaterialEnum typeMaterial = Material.MaterialEnum.Normal)
        {
            // A part number that comes again is added to its total: two calls of 24 for the same
            // frame leave 48.
            Count[product] = Count.TryGetValue(product, out var n) ? n + count : count;
            base.AddProduct(count, product, install, color, typeMaterial);
        }
    }

    /// <summary>
    /// A new Parts object for each quote, so counts from an earlier quote of the same system do not
    /// carry over.
    /// </summary>
    static Parts Quote(CoreSystem system)
    {
        var parts = new Parts();
        system.Calculate(parts);
        return parts;
    }

    /// <summary>
    /// The system draws its top view into a graphics object that only collects bounds; the result
    /// is the rectangle that covers everything drawn.
    /// </summary>
    static System.Drawing.RectangleF Top(CoreSystem system)
    {
        var bounds = new Foundation.Canvas.BoundsGraphics2D(false);
        system.DrawTop(bounds);
        return bounds.GetBounds();
    }

    [Fact]
    public void SmartShelfMobileRowsStandOnAFrameAtEachEndOfEverySection()
    {
        // Two single-face fixed rows and five double-face mobiles, three 36" sections, 88" high, 12" deep.
        var system = (BaseSystem)SystemTemplate.CreateTelletraMechanicalBase();

        // The first carriage is a single-face fixed row and the second a double-face mobile, as
        // the comment above describes.
        var single = FrameService.Build(system.GetAllCarriages().First());
        var twoFaces = FrameService.Build(system.GetAllCarriages().ElementAt(1));
        // Three sections give four frame positions, one at each section end.
        Assert.Equal(4, single.Count);
        // A single face has one frame at a position and a double face has two.
        Assert.Equal(new[] { 1, 2, 2, 2, 2 }, new[] { single[0], twoFaces[0], twoFaces[1], twoFaces[2], twoFaces[3] }.Select(x => x.Frames.Count));
        // Comparing as a tuple checks depth, height and welding in one assertion, for every frame
        // of the double face.
        Assert.All(twoFaces.SelectMany(x => x.Frames), frame => Assert.Equal((12f, 88f, true), (frame.Depth, frame.Height, frame.Welded)));
        // A section's elevation shows the frame at its start; another carriage's section has none here.
        Assert.Same(twoFaces[1], twoFaces.GetFromSection(system.GetAllCarriages().ElementAt(1).Sections[1]));
        // Looking up a section in another carriage's frame list finds nothing.
        Assert.Null(single.GetFromSection(system.GetAllCarriages().ElementAt(1).Sections[0]));

        var parts = Quote(system);
        // Worked out from the layout: two singles with 4 positions × 1 frame make 8, and five
        // doubles with 4 positions × 2 frames make 40, so 48.
        Assert.Equal(48, parts.Count["QS.WFRAME/12.0880"]);
        // A bracket joins the two frames of a double face.
        Assert.Equal(20, parts.Count["QS.UB"]);
        Assert.Equal(252, parts.Count["QSC360.120SFA"]);
        // Compared through Tolerance, so each value only has to be within 0.001.
        Assert.Equal((187f, 115.356f), (Top(system).Width, Top(system).Height), new Tolerance());
    }

    [Fact]
    public void SeismicFramesAreClosedAndTallOnesStandOnABaseOf96()
    {
        var system = (BaseSystem)SystemTemplate.CreateTelletraMechanicalBase();
        // Seismic zone 3 turns on the closed frames checked below.
        system.SeismicZone.Value = 3;

        var frames = FrameService.Build(system.GetAllCarriages().First());
        // A closing panel for each section beside the frame.
        Assert.Equal("One Two Two One", string.Join(" ", frames.Select(x => x.Frames[0].ClosurePanel)));
        var parts = Quote(system);
        // 12 from the singles (2 carriages × 6) plus 60 from the doubles (5 × 2 frames × 6) makes
        // 72.
        Assert.Equal(72, parts.Count["QS.NCP/12.880"]);
        // In a seismic zone the frame part changes, but the count stays at 48.
        Assert.Equal(48, parts.Count["QS.WFRAME1/12.0880"]);

        // Back to zone 0: the closing panels go, which the last assertion checks.
        system.SeismicZone.Value = 0;
        system.DefaultOption.Height.Value = 120;
        parts = Quote(system);
        // Height 120 is quoted as a 96 frame plus a 24 extension on each of the 48 frames (96 + 24
        // = 120).
        Assert.Equal(48, parts.Count["QS.WFRAME/12.0960"]);
        Assert.Equal(48, parts.Count["QS.EXTFRAT3.12.024"]);
        Assert.False(parts.Count.ContainsKey("QS.NCP/12.880"));
    }

    [Fact]
    public void GalrotorShelvingQuotesItsShelvesAndDrawsItsBracketProfile()
    {
        var parts = Quote(SystemTemplate.CreateStationaryGalrotor());

        Assert.Equal(3, parts.Count["L360.0760A"]);
        Assert.Equal(3, parts.Count["AELSB.360.100A"]);
        // The end bracket is a profile 7 3/8" high with a rounded top front corner, as deep as the shelf.
        var bracket = new AlsaRo.Galrotor.EndBracket();
        // Only the second size value, 12, is set, and the drawing's depth follows it.
        bracket.SetSize(0, 12, 0);
        // The size of the profile is read from the bounds of its default drawing.
        var size = bracket.CreateDefaultDrawing().GetBounds().Size;
        Assert.Equal((0f, 12f, 7.375f), (size.X, size.Y, size.Z), new Tolerance());
    }

    [Fact]
    public void GalrotorSlopedShelfLabelsItsCommentOnItsOwnSlope()
    {
        // The comment sits 5.548 along the sloped face: lower on the 23° shelf than on its 35° counterpart.
        var y23 = new Tortatia.MoSystems.Galrotor.LS36UD23A().GetCommentPoint().Y;
        // The same point is read on the 35° version, so the two heights can be compared.
        var y35 = new Tortatia.MoSystems.Galrotor.LS36UDA().GetCommentPoint().Y;
        Assert.Equal((2.168f, 3.182f), (y23, y35), new Tolerance());
    }

    [Fact]
    public void ModulArtPricesItsStarterAndEachAdderAndGrowsBySize()
    {
        // The starter alone quotes one starter kit and six of the shared part.
        var system = (ModulArtSystem)SystemTemplate.CreateModulArt();
        var starter = Quote(system);
        Assert.Equal(1, starter.Count["MODKS.096.072.072"]);
        Assert.Equal(6, starter.Count["MODP.096.072.02"]);

        // A 48" adder brings its own kit and doubles the shared part from 6 to 12.
        system.Adders.Add(new ModulArtModule { Width = 48 });
        var parts = Quote(system);
        Assert.Equal(1, parts.Count["MODKA.096.072.048"]);
        Assert.Equal(12, parts.Count["MODP.096.072.02"]);
        // The top view, less 106, must come to 48.5 to three decimals.
        Assert.Equal(48.5f, Top(system).Width - 106, 3);
    }

    [Fact]
    public void ArtRackBuildsAnAisleAndItsCarriagesOnRails()
    {
        var system = (ArtRackSystem)SystemTemplate.CreateArtRack();
        // Build lays out the rows and carriages; they are read only after it.
        system.Build();

        // Six rows, five of which carry carriages, with the aisle in the layout.
        Assert.Equal(6, system.Rows.Count);
        Assert.Equal(5, system.GetCarriages().Count);
        var parts = Quote(system);
        Assert.Equal(6, parts.Count["RSRATNG/106"]);
        Assert.Equal(250, parts.Count["56.401.492.01"]);
    }

    [Fact]
    public void PersonalLockerQuotesTheDocumentHolderItsElevationLegendLabels()
    {
        // The door and one document holder make the quote include the holder part.
        var locker = SystemTemplate.CreateLockersPersonal();
        locker.Door = true;
        locker.DocumentHolder = 1;

        // Single fails the test if no key, or more than one key, starts with this prefix.
        var holder = Quote(locker).Count.Keys.Single(x => x.StartsWith("LK.270.45"));
        // Drawing the elevation is what registers the legend entries checked next.
        locker.DrawElevation(new Foundation.Canvas.BoundsGraphics2D(false), null);
        // The legend text is the part number, a CRLF and the label; the part number is also the
        // failure message.
        Assert.True(Foundation.Canvas.Legend.Instance.IsExist(holder + "\r\nDOCUMENTS HOLDER"), holder);
    }

    [Fact]
    public void PulloutBracesLongerThanOnePieceAreQuotedWithTheirJoint()
    {
        // Twelve rails 12" apart: each brace is 132" deep, ordered as two pieces joined once.
        var system = (Tortatia.MoSystems.Pullout.PulloutSystem)SystemTemplate.CreatePullout();
        // Build must follow the rail count so that the ceiling support and its braces are laid out
        // again.
        system.RailsCount.Value = 12;
        system.Build();

        // Each brace is quoted with one joint, so there are as many joint parts as braces.
        Assert.Equal(system.CeilingSupport.Braces.Count, Quote(system).Count["56.401.594.01"]);
    }

    [Fact]
    public void OldCarriageLockedPanelOver113IsQuotedAsABottomAndAFixedTop()
    {
        // The panel is quoted on its own, straight into a Parts object, without a system.
        var parts = new Parts();
        new Tortatia.MoSystems.Telletra.TelletraMechanicalPanel { Mobile = true, Lock = Tortatia.MoSystems.Telletra.TelletraMechanicalPanel.LockType.Left, Width = 36, Height = 120, Depth = 1.375 }.Calculate(parts);

        // A 96" locked mobile bottom and a 24" fixed top, which has no lock.
        Assert.Equal(new[] { "240.111/360.096", "240.101/360.024" }, parts.Count.Keys);
    }

    [Fact]
    public void FlatBackToBackPanelIsQuotedOneAndAQuarterWiderThanItsSection()
    {
        var parts = new Parts();
        new Tortatia.MoSystems.SmartShelf.BackPanel { PanelType = Tortatia.MoSystems.SmartShelf.BackPanel.PanelTypeEnum.Flat, FullBackSide = FullBack.FullBackSideEnum.BackToBack, SectionWidth = 36, ShelvingHeight = 88 }.Calculate(parts);

        // The section is 36 wide; a flat back-to-back panel is quoted at 36 + 1.25 = 37.25.
        Assert.Equal(new[] { "QS.FLATBP.37250.088000" }, parts.Count.Keys);
    }

    [Fact]
    public void RailsOfALongCarriageOffTheTableEndAsTheTableRowsDo()
    {
        // Six 36" sections (216") worked out by the calculator: the same rails as the table's row
        // for that layout, the last one 18" before the carriage end.
        var rails = RailsInfo.GetRailsInfo4D(6, 36, 0, 0, false, false);
        // Only the first Count entries are rails. 18 + 54 + 72 + 54 = 198, which is 18 short of
        // the 216" carriage.
        Assert.Equal(new[] { 18f, 54f, 72f, 54f }, rails.Rails.Take(rails.Count));
    }

    [Fact]
    public void SafeAisleQuotesTheMasterAndSecondaryKeypadsAndBothSideInfrared()
    {
        var parts = Quote(SystemTemplate.CreateSafeAisleIntermediate());

        // One master keypad kit and four secondary kits.
        Assert.Equal(1, parts.Count["EKPV401PKIT"]);
        Assert.Equal(4, parts.Count["EKPV402PKIT"]);
        Assert.Equal(10, parts.Count["EFLSTXRXKIT.01"]);
        Assert.Equal(48, parts.Count["QS.WFRAME/12.0760"]);
    }

    [Fact]
    public void SmartGlideQuotesItsFixedAndMobileSectionsFromTheirOwnBays()
    {
        // A SmartGlide quotes its fixed side and its mobile side each from its own bays.
        var parts = Quote(SystemTemplate.CreateSmartGlide());

        // Four 36" bays 12" deep on the fixed side, three 15" deep on the mobile one.
        Assert.Equal(32, parts.Count["QSC360.120SHA"]);
        // The mobile side's shelves are the 15" deep part.
        Assert.Equal(24, parts.Count["QSC360.150SHA"]);
        Assert.Equal(4, parts.Count["SSPL.412.360"]);
    }

    // Presses a button of the properties dialog once it is open.
    static void Answer(bool ok)
    {
        // A WinForms timer ticks on the UI thread, and the modal dialog's message loop keeps it
        // ticking every 200 ms.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            // While no form is open the tick returns and the timer keeps polling; the first open
            // form is taken.
            var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault();
            if (form == null) return;
            // Stopped before the form is closed, so each Answer presses a single dialog only.
            timer.Stop();
            // The result is set before Close, so the blocking call sees OK or Cancel.
            form.DialogResult = ok ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
            form.Close();
        };
        timer.Start();
    }

    [Fact]
    public void CarriageAndSectionPropertiesReplaceTheSystemOnlyOnOk()
    {
        var system = (BaseSystem)SystemTemplate.CreateTelletraMechanicalBase();
        var item = new SystemRef(system);
        // The fixed end carriage: its left bumper is forced to 0, which its choices lack.
        var carriage = system.GetAllCarriages().First();
        carriage.IsSelected = true;
        carriage.Sections[0].IsSelected = true;

        // Cancel: the call returns false and the SystemRef still holds the same system object.
        Answer(false);
        Assert.False(system.ShowCarriageProperties());
        Assert.Same(system, item.SystemTortatia);

        // OK in the section dialog replaces the system that the SystemRef holds with a new object.
        Answer(true);
        Assert.True(system.ShowSectionProperties());
        var edited = (BaseSystem)item.SystemTortatia;
        Assert.NotSame(system, edited);
        Assert.Equal(7, edited.GetAllCarriages().Count());
        // A fresh Answer for the second dialog, since the first one has stopped; this time it is
        // shown on the edited system.
        Answer(true);
        Assert.True(edited.ShowCarriageProperties());
    }

    // Applications > Archive: the requested boxes picked, if any, OK in the wizard, then in the
    // Telletra Properties; the system placed.
    internal static BaseSystem PlaceArchive(int boxes = 0)
    {
        // Sets the platform only when none is set yet.
        Foundation.Windows.Platform.Instance ??= new Foundation.Windows.WinForms.Platform();
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            // The last open form, so the properties dialog that opens over the wizard gets its
            // answer too.
            var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault();
            if (form?.Text == "Archive Application")
            {
                // Its third list holds 10 to 5000 boxes by 10.
                if (boxes > 0)
                    Descendants(form).OfType<System.Windows.Forms.ComboBox>().ElementAt(2).SelectedIndex = boxes / 10 - 1;
                // The wizard's own OK button is clicked.
                Descendants(form).OfType<System.Windows.Forms.Button>().First(x => x.Text == "OK").PerformClick();
            }
            else if (form != null)
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
        };
        // The room is captured before the wizard runs, and the system it adds last is the one that
        // was placed.
        var room = MoDrawMain.Instance.Project.CurrentRoom;
        // Started before the wizard, which blocks until its forms are closed.
        timer.Start();
        Tortatia.MoDraw.Wizards.Archive.ArchiveWizard.Start();
        // Stopped afterwards so the timer does not act on forms of later tests.
        timer.Stop();
        return (BaseSystem)room.Systems.Last().SystemTortatia;
    }

    [Fact]
    public void ArchiveWizardPlacesItsCarriagesAndTheBoxesItShowed()
    {
        // Its default space, 33' by 16', shows 840 boxes.
        var placed = PlaceArchive();
        // The default 33' by 16' space gives ten carriages.
        Assert.Equal(10, placed.GetAllCarriages().Count());
        Assert.Equal(840, placed.BoxesCount);
    }

    /// <summary>
    /// Depth first: each child control comes before its own descendants.
    /// </summary>
    internal static IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control control) =>
        control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

    [Fact]
    public void SafeRakWizardLaysOutBaysAndCarriagesEachWithItsEmergencyStop()
    {
        // The default answers: five mobile carriages over four 72" bays.
        var system = SystemTemplate.CreateSafeRaKv4();
        // The system is marked as new before its SystemRef shows the properties.
        system.IsNew = true;
        var item = new SystemRef(system);
        // Armed before ShowProperties blocks, it accepts the default answers.
        Answer(true);
        Assert.Equal(System.Windows.Forms.DialogResult.OK, item.ShowProperties());

        // One emergency stop for each of the five carriages.
        Assert.Equal(5, Quote(item.SystemTortatia).Count["SR32.ESTPA.02"]);
        Assert.Equal(360f, Top(item.SystemTortatia).Height, 3);
    }

    [Fact]
    public void SafeRak60Gen2SelectedRowsMoveOneStepTogetherAndStayAtTheEnds()
    {
        // Its default rows: a carriage, an aisle, a carriage.
        var safeRak = new Tortatia.Products.SafeRAK60Gen2.SafeRAK60Gen2();
        // The default rows are a carriage, an aisle and a carriage.
        safeRak.CreateDefault();
        var rows = safeRak.Rows.ToList();
        // The two left rows are selected and moved one step right together, so the right carriage
        // ends up first.
        rows[0].Selected = rows[1].Selected = true;
        safeRak.MoveRight();
        Assert.Equal(new[] { rows[2], rows[0], rows[1] }, safeRak.Rows);

        rows[0].Selected = rows[1].Selected = false;
        // The row now at the left end is selected; MoveLeft leaves the order as it was.
        rows[2].Selected = true;
        safeRak.MoveLeft();
        Assert.Equal(new[] { rows[2], rows[0], rows[1] }, safeRak.Rows);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RackAndGrowNRollRowsStartWhereThePreviousRowEnds(bool grow)
    {
        // Three double-face mobile carriages and an aisle, laid out once.
        var system = (GenericSystem)(grow ? SystemTemplate.CreateGrowNRoll16() : SystemTemplate.CreateRackNRoll16());
        _ = new SystemRef(system);
        // Initialize, then adding carriages and an aisle, then Configure lays the rows out.
        system.Initialize();
        // Three carriages, with both flags set, as the comment above says.
        system.AddCarriages(3, true, true);
        system.AddAisles(1, 36);
        system.Configure();
        var rows = system.ManagerRows.Rows;
        var width = rows[0].Carriages[0].GetFullWidth();
        // Each row's X is the previous row's X plus one carriage width: 0, w, 2w, 3w.
        Assert.Equal(new[] { 0, width, 2 * width, 3 * width }, rows.Select(x => x.Zone.X));

        // Deeper shelves widen the carriages: the next configure places the rows by the new width.
        system.DefaultOption.ShelfDepth.Value += 6;
        // Configure is needed again for the rows to move to the new width.
        system.Configure();
        // The same row list is read again; the width is fetched after Configure.
        width = rows[0].Carriages[0].GetFullWidth();
        Assert.Equal(new[] { 0, width, 2 * width, 3 * width }, rows.Select(x => x.Zone.X));
    }

    [Fact]
    public void AltDragOfASystemWhoseCarriagesDoNotDragLeavesItWhereItIs()
    {
        // RACK&ROLL leaves CarriageDraggable off.
        var system = SystemTemplate.CreateRackNRoll16();
        // Initialize and Configure before the system is wrapped in its SystemRef.
        system.Initialize();
        system.Configure();
        var item = new SystemRef(system);
        // The origin that the drag must leave unchanged.
        item.SetOrigin(new System.Drawing.PointF(100, 50));

        item.BeginCustomDrag(0, 0);
        // A left-button drag of 10 in Y from the point where the drag began.
        item.CustomDrag(0, 10, System.Windows.Forms.MouseButtons.Left);
        Assert.Equal(new System.Drawing.PointF(100, 50), item.GetOrigin());
    }

    class Tolerance : IEqualityComparer<(float, float)>, IEqualityComparer<(float, float, float)>
    {
        /// <summary>
        /// Two floats count as equal when they differ by less than 0.001.
        /// </summary>
        static bool Near(float a, float b) => System.Math.Abs(a - b) < 0.001f;
        public bool Equals((float, float) a, (float, float) b) => Near(a.Item1, b.Item1) && Near(a.Item2, b.Item2);
        public bool Equals((float, float, float) a, (float, float, float) b) => Near(a.Item1, b.Item1) && Near(a.Item2, b.Item2) && Near(a.Item3, b.Item3);
        /// <summary>
        /// A constant hash, so equality is decided by the Equals overloads alone.
        /// </summary>
        public int GetHashCode((float, float) obj) => 0;
        public int GetHashCode((float, float, float) obj) => 0;
    }
}
