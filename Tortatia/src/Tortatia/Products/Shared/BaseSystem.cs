/*
 * Holds the shared state and behavior of shelving systems built from rows of carriages and aisles.
 * That covers option objects, a default group shelf and custom group shelves, counts and sizes
 * summed over all sections, the plan zone and region, annotations, and the plan, rail, full front
 * and per-section elevation drawings. Many queries call Configure, directly or through
 * InitializeZone, so options are normalized before use, and Shelving() builds a fresh shelving
 * object on every call. Initialize runs a fixed sequence after loading: parent links, rows,
 * carriage lengths, the default group shelf, extra front and back, rails, then Configure.
 * DrawElevationContext places views left to right along a running x, with ElevationSide and
 * IndexElevationC carried from one drawing step to the next, and derived systems change behavior
 * through the virtual hooks, many of which do nothing or return fixed values here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using MoDraw.Core;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Mobile;
using Tortatia.MoSystems.Electrical;
using Tortatia.MoSystems.Stationary;
using Tortatia.MoSystems.UpFront;
using Tortatia.Objects;
using Tortatia.Products.BulkNRollGen2.Components;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.LongSpan;
using Utils.Core;
using Utils.RegistryOptions;
using Utils.Serializer;
using static Foundation.Globalization;
using Utility = Utils.Core.Utility;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Shared base for shelving systems: owns the rows of carriages and aisles, option sets and
    /// group shelves, and draws plan, rail and elevation views. Elevation drawing is stateful:
    /// ElevationSide and IndexElevationC are set while drawing and read by later steps.
    /// </summary>
    public abstract class BaseSystem : CoreSystem
    {
        public delegate void DataChangedEventHandler();

        /// <summary>
        /// Signature of the AvailableBumpers field: given a system, it returns the bumper sizes to
        /// offer as floats.
        /// </summary>
        public delegate System.Collections.Generic.List<float> SystemChoicesDelegate(BaseSystem system);

        /// <summary>
        /// Selects which mirrored side view is drawn. The drawing helpers switch on ElevationSide
        /// to decide whether panels, dimensions, bumpers and rails go before x or past the
        /// section's far end.
        /// </summary>
        public enum SideEnum
        {
            SIDE_A = 0,
            SIDE_B = 1
        }

        /// <summary>
        /// Bound in the constructor to this instance's GetAvailableBumpers, so the system argument
        /// passed by a caller is ignored and the list always reflects this system's own X-ray and
        /// folder size options.
        /// </summary>
        [ExcludeField]
        public SystemChoicesDelegate AvailableBumpers;

        /// <summary>
        /// Bound in the constructor to the static GetAvailableShelvings, which returns an empty
        /// collection in this class; the system argument is ignored.
        /// </summary>
        [ExcludeField]
        public Func<BaseSystem, List<string>> AvailableShelvings;

        /// <summary>
        /// Created in the constructor with a back reference to this system, so each system instance
        /// gets its own dragging helper.
        /// </summary>
        [ExcludeField]
        public CarriageDragging CarriageDragging;

        /// <summary>
        /// Written by DrawElevationA (when the sides differ) and by DrawElevationB, then read by
        /// GetPanelDepthLeft and GetPanelDepthRight, GetElevationTitle, the bumper, rail, carrier
        /// and dimension helpers. It is never reset, so a side view drawn outside
        /// DrawElevationContext uses whatever value the last drawing left.
        /// </summary>
        public SideEnum ElevationSide;

        /// <summary>
        /// Read by ConfigurePanelDepth, which uses it for three of the listed shelving lines to
        /// choose a 1.375 depth instead of 2.
        /// </summary>
        public bool HasOldPanel;

        /// <summary>
        /// Counts side views drawn in the current elevation. DrawElevationA resets it to 0, and
        /// each side view increments it after it is drawn. Only the view drawn while it is 0 adds
        /// the side height and top dimensions.
        /// </summary>
        public int IndexElevationC;

        /// <summary>
        /// Ordered rows of carriages and aisles. Row order drives the x offsets in
        /// DrawElevationFull, the right-row test in ClosingSideFilter, the corridor sums in
        /// WidestAisle and the row order of CreateMobileSystem.
        /// </summary>
        [ExcludeField]
        public GenericSystemRows ManagerRows;


        /// <summary>
        /// The delegates are bound to instance methods so callers get the current list each time
        /// they invoke them. PanelSpacing is seeded here and reseeded in ConfigurePanelSpacing
        /// whenever it reads as zero.
        /// </summary>
        public BaseSystem()
        {
            // Built with a back reference. The drawing helpers later reach the current section
            // through GetElevationUtility().GetCurrentSection(), and DrawElevationFull sets its
            // CurrentContext.
            ElevationUtility = new BaseElevationUtility(this);
            AvailableBumpers = system => GetAvailableBumpers();
            AvailableShelvings = system => GetAvailableShelvings();
            CarriageDragging = new CarriageDragging(this);
            ManagerRows = new GenericSystemRows();
            // Field initializers run before the constructor body, so GeneralOption already exists
            // when its spacing is seeded here. A derived override of GetDefaultPanelSpacing is
            // already the one called here.
            GeneralOption.PanelSpacing.Value = GetDefaultPanelSpacing();
        }

        /// <summary>
        /// User-defined shelf groups, looked up by ID in GetCustomGroupShelf. CreateGroupShelf
        /// appends to it, CopyConfig replaces its contents with clones, and Rebind reattaches the
        /// parents after loading.
        /// </summary>
        public GenericCollection<GroupShelf> CustomGroupShelfs = new GenericCollection<GroupShelf>();

        /// <summary>
        /// Fallback group returned by GetCustomGroupShelf when no custom ID matches.
        /// InitializeDefaultGroupShelf clears it, refills it and gives it ID 0.
        /// </summary>
        public GroupShelf DefaultGroupShelf = new GroupShelf();

        /// <summary>
        /// Default shelf, panel and size settings. SetDefaultShelfOption copies its option blocks
        /// onto a shelf, CopyConfig replaces it with a serializer clone, and RemoveWoodPanels
        /// clears its three wood flags.
        /// </summary>
        public DefaultOption DefaultOption = new DefaultOption();

        public ShelfOptions TopShelfOptions = new ShelfOptions();

        public CustomOption<float> DoubleFaceSpacer = new CustomOption<float>();

        /// <summary>
        /// System-wide choices such as shelving line, carriage length, dual access, panels, floor,
        /// ramps and bumper. Most methods read it live rather than caching values, and
        /// ConfigureOptions and ConfigurePanelSpacing rewrite some of its values on each Configure.
        /// </summary>
        public GeneralOption GeneralOption = new GeneralOption();

        /// <summary>
        /// Key set read through RegistryOptionsCommand by GetBoolean.
        /// </summary>
        public RegistryOptions Options = new RegistryOptions();

        public CustomOption<float> SpaceAroundCarriages = new CustomOption<float>();

        public CustomOption<string> StoredObject = new CustomOption<string>();


        /// <summary>
        /// Each read builds a new shelving object through Shelving(), so it always names the line
        /// currently set in GeneralOption.Shelving.
        /// </summary>
        public string ShelvingId => Shelving()?.GetName();

        /// <summary>
        /// Each shelf is configured against its section before it is read, so counts reflect the
        /// current section sizes. Only shelves storing boxes add to the total; the positions are
        /// counted for that stored object.
        /// </summary>
        public int BoxesCount
        {
            get
            {
                var res = 0;
                foreach (var fSection in GetAllSections())
                foreach (var fShelf in fSection.GetGroupShelf().GetAllShelfs(fSection))
                {
                    fShelf.Configure(fSection);
                    var fAbstractShelf = fShelf.GetAbstractShelf();
                    var fStoredObject = fShelf.GetStoredObject();
                    if (fStoredObject == StoredObjects.Boxes)
                        res += fAbstractShelf.GetStoredObjectPositions(fStoredObject).Count();
                }

                return res;
            }
        }

        /// <summary>
        /// A shelf adds bags only when its abstract shelf is one of the two golf shelf types; every
        /// other shelf adds nothing.
        /// </summary>
        public int GolfBagCount
        {
            get
            {
                var res = 0;
                foreach (var fSection in GetAllSections())
                foreach (var fShelf in fSection.GetGroupShelf().GetAllShelfs(fSection))
                {
                    fShelf.Configure(fSection);
                    // Both casts are tried on every shelf, but the GolfBaseShelf branch is tested
                    // first. A shelf that matches both types is counted once, through the
                    // GolfBaseShelf count.
                    var fGolf = fShelf.GetAbstractShelf() as GolfBaseShelf;
                    var fBulkGolf = fShelf.GetAbstractShelf() as BKGolfBaseShelf;
                    if (fGolf != null)
                        res += fGolf.GolfBagCount;
                    else if (fBulkGolf != null)
                        res += fBulkGolf.GolfBagCount;
                }

                return res;
            }
        }

        /// <summary>
        /// Only channel beam shelves of the one type tested here add tires; the sum is zero when
        /// there are none.
        /// </summary>
        public int TiredCount
        {
            get
            {
                var res = 0;
                foreach (var fSection in GetAllSections())
                foreach (var fShelf in fSection.GetGroupShelf().GetAllShelfs(fSection))
                {
                    fShelf.Configure(fSection);
                    var fDalmeto = fShelf.GetAbstractShelf() as DalmetoChannelBeamShelf;
                    if (fDalmeto != null)
                        res += fDalmeto.TireCount;
                }

                return res;
            }
        }

        /// <summary>
        /// Shortcut for derived classes. Methods in this class read GeneralOption.DualAccess
        /// directly instead.
        /// </summary>
        protected bool DualAccess => GeneralOption.DualAccess;

        /// <summary>
        /// Walks rows through carriages to sections and adds legend items per section, so call it
        /// after the legend has been cleared for the drawing.
        /// </summary>
        public void AddAdditionnalItems()
        {
            foreach (var fRow in ManagerRows.Rows)
            foreach (var fCarriage in fRow.Carriages)
            foreach (var fSection in fCarriage.Sections)
                AddAdditionnalItems(fSection, fSection.GetGroupShelf());
        }

        /// <summary>
        /// Always adds exactly one aisle of the given width. Where it goes among the rows is
        /// decided by ManagerRows.AddAisles.
        /// </summary>
        public void AddAisle(float width)
        {
            ManagerRows.AddAisles(1, width);
        }

        /// <summary>
        /// Unlike AddCarriage(), no clone of the default carriage and no parent link are made here.
        /// The given carriage and count go to ManagerRows.AddRows as they are.
        /// </summary>
        public void AddCarriages(int count, Carriage carriage)
        {
            ManagerRows.AddRows(count, carriage);
        }

        /// <summary>
        /// The flags are set after the row is added. This works because AddCarriage returns the
        /// same instance that the new row holds.
        /// </summary>
        public void AddCarriage(bool doubleFace, bool mobile)
        {
            var fCarriage = AddCarriage();
            fCarriage.IsDoubleFace = doubleFace;
            fCarriage.IsMobile = mobile;
        }

        /// <summary>
        /// The carriage is cloned from the default so each new row gets its own instance. The
        /// parent link is set only when this system is a GenericSystem.
        /// </summary>
        public Carriage AddCarriage()
        {
            var fNewCarriage = CreateDefaultCarriage().Clone();
            var fRow = Row.CreateFromCarriage(fNewCarriage);
            ManagerRows.AddRow(fRow);
            var fSystem = this as GenericSystem;
            if (fSystem != null) fRow.SetParent(fSystem);
            return fNewCarriage;
        }

        /// <summary>
        /// Zone is set first because the annotation children are rebuilt against it; the list is
        /// cleared so repeated calls do not add duplicates, and visibility is applied last.
        /// </summary>
        public override void BuildSubObjects()
        {
            InitializeZone();
            SubObjects.Clear();
            BuildSubObjects(SubObjects);
            ShowHideSubObjects();
        }

        /// <summary>
        /// Base systems do not allow per-section door customizing; derived systems can override
        /// this.
        /// </summary>
        public virtual bool CanCustomizeSectionDoors()
        {
            return false;
        }

        /// <summary>
        /// A carriage in the rightmost carriage row closes on the right; every other carriage,
        /// including one found in no row, closes on the left.
        /// </summary>
        public virtual ClosingSide.Side ClosingSideFilter(Carriage currentCarriage)
        {
            // Compares by reference, so only the exact instance held by the rightmost carriage row
            // matches. A copy with equal values falls through to Left.
            foreach (var fCarriage in ManagerRows.GetCarriageRowRight().Carriages)
                if (fCarriage == currentCarriage)
                    return ClosingSide.Side.Right;
            return ClosingSide.Side.Left;
        }

        /// <summary>
        /// Wood panels are removed before the options are configured, so the option rules below see
        /// them already cleared.
        /// </summary>
        public virtual void Configure()
        {
            if (MoClientAccess.NoWoodPanelsAndTopsOption) RemoveWoodPanels();
            ConfigureOptions();
            // Runs after the option rules on every Configure, so a spacing read as zero is put
            // back to GetDefaultPanelSpacing before the panel widths use it.
            ConfigurePanelSpacing();
        }

        /// <summary>
        /// The defaults are cleared first, so carriages created later start without wood. Then
        /// every existing carriage removes its own wood panels.
        /// </summary>
        protected virtual void RemoveWoodPanels()
        {
            DefaultOption.WoodPanelFront.Value = false;
            DefaultOption.WoodPanelRear.Value = false;
            DefaultOption.WoodPanelSide.Value = false;
            foreach (var fCarriage in GetAllCarriages()) fCarriage.RemoveWoodPanels();
        }

        /// <summary>
        /// A panel is kept only if the shelving offers panels. The rear handle also needs dual
        /// access. A carriage with columns gets a fixed 11 x 51 x 2 panel, but only on a mobile
        /// carriage that is not tandem, and only on the front, or on the rear with dual access; any
        /// other column case is sized to zero and skips the normal sizing.
        /// </summary>
        public virtual void ConfigurePanel(FrontRearPanel panel, Carriage carriage)
        {
            // HasPanel is read before SetPanel. A panel that is already off stays off. A panel
            // that is on is turned off when the current shelving lacks the Panels option.
            panel.SetPanel(panel.HasPanel() && Shelving().HasOption("Panels"));
            if (panel.IsFront)
                panel.Handle.Exists = carriage.IsMobileWithHandle();
            else
                panel.Handle.Exists = GeneralOption.DualAccess && carriage.IsMobileWithHandle();
            if (carriage.HasColumn())
            {
                // Example: a mobile, non-tandem carriage with columns, a rear panel and no dual
                // access fails the condition, so its rear panel gets zero width, height and depth.
                // The same carriage with dual access gets 11 x 51 x 2.
                if (carriage.IsMobile && (panel.IsFront || !panel.IsFront && GeneralOption.DualAccess) &&
                    !carriage.IsTandem)
                {
                    panel.SetWidth(11);
                    panel.Height = 51;
                    panel.Depth = 2;
                }
                else
                {
                    panel.SetWidth(0);
                    panel.Height = 0;
                    panel.Depth = 0;
                }

                return;
            }

            // Reached only for carriages without columns. Width, height and depth are each chosen
            // by their own virtual method, so a derived system can change one without the others.
            ConfigurePanelWidth(panel, carriage);
            ConfigurePanelHeight(panel, carriage);
            ConfigurePanelDepth(panel, carriage);
        }

        /// <summary>
        /// Options and group shelves are deep-cloned through the serializer, so later edits to
        /// either system do not reach the other. The custom group shelves replace the existing
        /// ones.
        /// </summary>
        public virtual void CopyConfig(BaseSystem system)
        {
            // The option fields are replaced by new objects rather than filled in. Any reference
            // someone else still holds to the old GeneralOption or DefaultOption stops tracking
            // this system.
            GeneralOption = MoDrawSerializer.Instance.Clone(system.GeneralOption);
            DefaultOption = MoDrawSerializer.Instance.Clone(system.DefaultOption);
            // Derived systems clone their color settings here; the base does nothing.
            CloneColorOption();
            // The source system's wood panel settings are cloned and stored on this system through
            // WoodPanelCommand.
            WoodPanelCommand.SetTo(this, MoDrawSerializer.Instance.Clone(WoodPanelCommand.GetFrom(system)));
            CustomGroupShelfs.Clear();
            foreach (var fGroupShelf in system.CustomGroupShelfs)
                CustomGroupShelfs.Add(MoDrawSerializer.Instance.Clone(fGroupShelf));
        }

        /// <summary>
        /// The section sizes are corrected by the current shelving after the length is initialized,
        /// so they follow that shelving's rules.
        /// </summary>
        public Carriage CreateDefaultCarriage()
        {
            var carriage = new Carriage {CarriageLength = GeneralOption.CarriageLength};
            carriage.InitCarriageLength();
            Shelving().CorrectSectionSize(carriage);
            return carriage;
        }

        /// <summary>
        /// New custom groups start as a copy of the default group, with a fresh ID.
        /// </summary>
        public GroupShelf CreateGroupShelf()
        {
            return CreateGroupShelf(DefaultGroupShelf);
        }

        /// <summary>
        /// Every shelf is cloned and the group gets a fresh ID. The group is registered in
        /// CustomGroupShelfs before it is returned.
        /// </summary>
        public GroupShelf CreateGroupShelf(GroupShelf source)
        {
            // Only IsDoubleFace and the cloned shelves come from the source. Every other group
            // property starts at its new-object value.
            var fGroupShelf = new GroupShelf {ID = GetNextGroupShelfId(), IsDoubleFace = source.IsDoubleFace};
            foreach (var fShelf in source.GetAllShelfs()) fGroupShelf.Shelfs.Add(fShelf.Clone());
            CustomGroupShelfs.Add(fGroupShelf);
            return fGroupShelf;
        }

        /// <summary>
        /// Builds a MobileSystem that mirrors the rows in order: aisles become aisles, carriages
        /// keep their width, their mobile and master flags and their power box. Its height is the
        /// tallest shelving across all carriages.
        /// </summary>
        public MobileSystem CreateMobileSystem()
        {
            var fMobileSystem = new MobileSystem(this);
            // Collected once before the loop. Each carriage is then tested with Contains, which
            // compares the carriage objects themselves.
            var fPowerBoxCarriages = PowerBox.GetPowerBoxCarriages(this);
            fMobileSystem.Length = GetCarriageLength();
            fMobileSystem.DualAccess = GeneralOption.DualAccess;
            foreach (var fRow in GetAllRows())
                if (fRow.IsAisle)
                {
                    fMobileSystem.AddAisle(fRow.Width);
                }
                else
                {
                    foreach (var fCarriage in fRow.Carriages)
                    {
                        // Height only grows, so the mobile system ends as tall as the highest
                        // shelving of any carriage. Example: carriages at 84 and 96 give 96.
                        fMobileSystem.Height = Math.Max(fMobileSystem.Height, fCarriage.GetHighestShelvingHeight());
                        var fMobileCarriage = fMobileSystem.AddCarriage(fCarriage.GetCarriageWidth());
                        fMobileCarriage.IsMobile = fCarriage.IsMobile;
                        fMobileCarriage.IsMaster = fCarriage.IsMaster;
                        fMobileCarriage.HasPowerBox = fPowerBoxCarriages.Contains(fCarriage);
                    }
                }

            // Configured after all aisles and carriages are added, so it sees the complete layout.
            fMobileSystem.Configure();
            return fMobileSystem;
        }

        /// <summary>
        /// The origin matrix is reset before the context draws. With a null context, only the reset
        /// happens.
        /// </summary>
        public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
            drawer.SetOriginMatrix();
            if (context != null) context.DrawElevation(drawer);
        }

        public void DrawElevationA(IGraphics2D drawer, float x, bool hasComments)
        {
            // Always passes the front panel of the current section's carriage, even when the
            // current section is a back section.
            var fSection = GetElevationUtility().GetCurrentSection();
            DrawElevationA(drawer, x, hasComments, fSection.Carriage.FrontPanel);
        }

        private void DrawElevationA(IGraphics2D drawer, float x, bool hasComments, FrontRearPanel panel)
        {
            var fSection = GetElevationUtility().GetCurrentSection();
            // The title is centred over the panel and placed 15 above GetSystemTop, which is the
            // higher of the panel tops and the shelving top above the carriage.
            if (hasComments) DrawElevationA_Title(drawer, x + panel.GetWidth() / 2, GetSystemTop(fSection) + 15, panel);
            drawer.Save();
            // The carriage is drawn in local coordinates starting at x. Restore removes the
            // translate before the panel drawing, which works in absolute x.
            drawer.Translate(x, 0);
            DrawFrontCarriage(drawer, fSection.Carriage);
            drawer.Restore();
            DrawElevationA_FrontPanelColumn(drawer, fSection, panel, x, hasComments);
        }

        /// <summary>
        /// Draws the side elevation for the second side and returns the next x. Example: with
        /// section height 36, SIDE_A, a 2 deep panel and a sprinkler, x advances by 0 + 20 + 10 +
        /// 36 + 2 + 20 + 10 = 98.
        /// </summary>
        public virtual float DrawElevationC(IGraphics2D drawer, ElevationContext context, float x)
        {
            var fGroupShelf = context.Section.GetGroupShelf();
            var fSprinkler = context.Section.GetSystem().Sprinkler;
            x += GetPanelDepthLeft(context.Section);
            x += 20;
            if (fSprinkler.HasSprinkler.Value) x += 10;
            // With different sides on a double-face section, this second view shows the right
            // side, because DrawElevationA already drew the left side.
            if (fGroupShelf.HasDifferentSide() && context.Section.IsDoubleFace())
                DrawElevationC(drawer, x, true, context.Section, GroupShelf.Side.Right);
            else
                DrawElevationC(drawer, x, true, context.Section, GroupShelf.Side.Left);
            // Incremented after the view is drawn, so a view drawn while the counter is 0 still
            // gets the side dimensions.
            IndexElevationC++;
            x += context.Section.Height;
            x += GetPanelDepthRight(context.Section);
            x += 20;
            if (fSprinkler.HasSprinkler.Value) x += 10;
            return x;
        }

        /// <summary>
        /// A section that is only on the back swaps the sides; the first view is A and the second
        /// is B otherwise.
        /// </summary>
        private BaseSystem.SideEnum GetSide(Section section, bool isFirst)
        {
            if (isFirst)
            {
                if (section.IsBack() && !section.IsFront())
                    return BaseSystem.SideEnum.SIDE_B;
                return BaseSystem.SideEnum.SIDE_A;
            }

            if (section.IsBack() && !section.IsFront())
                return BaseSystem.SideEnum.SIDE_A;
            return BaseSystem.SideEnum.SIDE_B;
        }

        /// <summary>
        /// The panel depth sits on the left only for SIDE_B and on the right only for SIDE_A,
        /// matching the mirrored side views.
        /// </summary>
        public static float GetPanelDepthLeft(Section section)
        {
            switch (section.GetSystem().ElevationSide)
            {
                case BaseSystem.SideEnum.SIDE_A:
                    return 0;
                case BaseSystem.SideEnum.SIDE_B:
                    return GetPanelDepth(section);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Mirror of GetPanelDepthLeft. For either side, at most one of the two returns a nonzero
        /// depth, so the panel depth is added once around the section.
        /// </summary>
        private static float GetPanelDepthRight(Section section)
        {
            switch (section.GetSystem().ElevationSide)
            {
                case BaseSystem.SideEnum.SIDE_A:
                    return GetPanelDepth(section);
                case BaseSystem.SideEnum.SIDE_B:
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The title comes from GetElevationTitle, so it also depends on the ElevationSide value in
        /// effect when this is called.
        /// </summary>
        public void DrawElevationC(IGraphics2D drawer, float x, bool isZone, Section section, GroupShelf.Side side)
        {
            DrawElevationC(drawer, x, GetElevationTitle(section), isZone, section, side);
        }

        /// <summary>
        /// Side dimensions are drawn only for the first side view (IndexElevationC == 0), so a
        /// double-face section does not repeat them.
        /// </summary>
        protected void DrawElevationC(IGraphics2D drawer, float x, string title, bool isZone, Section section,
            GroupShelf.Side side)
        {
            var fCarriageHeight = section.Carriage.CarriageHeight();
            // The view title sits 20 above the system top, 5 above the group title that is drawn
            // at the end of this method.
            drawer.DrawText(x + section.Height / 2, GetSystemTop(section) + 20, title, true);
            DrawElevationC_Base(drawer, x, section);
            DrawElevationC_Shelving(drawer, x, isZone, section);
            DrawElevationC_FrontRear(drawer, x, section);
            if (IndexElevationC == 0)
            {
                DrawSideDimensionsHeight(drawer, x, section);
                DrawSideDimensionsTop(drawer, x, GetFloorHeight() + fCarriageHeight, section);
            }

            // Both markers use the same anchor: centred on the section, 2 below the top of the
            // shelving above the floor and carriage.
            if (section.HasFullBackPanel)
                Parts.Instance.DrawCircleCommentLegend(drawer, x + section.Height / 2,
                    GetFloorHeight() + fCarriageHeight + section.ShelvingHeight.Value - 1 - 1,
                    GetDocumentText("FULL BACK PANEL"), false, false, true, true);
            if (section.HasCenterBackPanel)
                Parts.Instance.DrawCircleCommentLegend(drawer, x + section.Height / 2,
                    GetFloorHeight() + fCarriageHeight + section.ShelvingHeight.Value - 1 - 1,
                    GetDocumentText("CENTER BACK PANEL"), false, false, true, true);
            // Derived systems add side-view extras here, given the section's start, the carriage
            // top, the section length and the shelving height. The base does nothing.
            DrawElevationC_Extra(drawer, section, x, GetFloorHeight() + fCarriageHeight, section.Height,
                section.ShelvingHeight.Value);
            drawer.Save();
            // The group title is drawn around an origin centred on the section, 15 above the
            // system top. The translate is undone right after.
            drawer.Translate(x + section.Height / 2, GetSystemTop(section) + 15);
            section.GetGroupShelf().DrawTitleWithColor(drawer, side);
            drawer.Restore();
        }

        /// <summary>
        /// With columns, end panels appear in the side view only for mobile sections. Without
        /// columns, DrawSidePanel is always called and does its own front and back checks.
        /// </summary>
        protected virtual void DrawElevationC_FrontRear(IGraphics2D drawer, float x, Section section)
        {
            if (section.Carriage.HasColumn())
            {
                if (section.IsMobile())
                    DrawSidePanel(drawer, x, section);
            }
            else
            {
                DrawSidePanel(drawer, x, section);
            }
        }

        /// <summary>
        /// SIDE_A draws the panels past the section's right end. SIDE_B draws them before x and
        /// also backs off by the rear panel depth. On SIDE_B the rear panel is drawn only when
        /// there is no front panel.
        /// </summary>
        private void DrawSidePanel(IGraphics2D drawer, float x, Section section)
        {
            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    if (section.IsFront())
                        section.Carriage.FrontPanel.DrawSide(drawer, section.Carriage,
                            x + section.Height + section.Carriage.ExtraFront, GetFloorHeight(), true,
                            section.IsDoubleFace(), true);
                    // Unlike the front panel, the back panel is drawn only when the back panel
                    // itself has a panel.
                    if (section.IsBack() && section.Carriage.BackPanel.HasPanel())
                        section.Carriage.BackPanel.DrawSide(drawer, section.Carriage,
                            x + section.Height + section.Carriage.ExtraBack, GetFloorHeight(), false,
                            section.IsDoubleFace(), true);
                    break;
                case SideEnum.SIDE_B:
                    if (section.IsFront())
                        section.Carriage.FrontPanel.DrawSide(drawer, section.Carriage,
                            x - section.Carriage.ExtraFront, GetFloorHeight(), true, section.IsDoubleFace(), false);
                    else if (section.IsBack() && section.Carriage.BackPanel.HasPanel())
                        section.Carriage.BackPanel.DrawSide(drawer, section.Carriage,
                            x - section.Carriage.ExtraBack - section.Carriage.BackPanel.Depth, GetFloorHeight(),
                            false, section.IsDoubleFace(), false);
                    break;
            }
        }

        /// <summary>
        /// Passes the floor height as y and the current elevation section. The base overload it
        /// reaches does nothing.
        /// </summary>
        public void DrawElevationC_Carriage_Options(IGraphics2D drawer, float x)
        {
            DrawElevationC_Extra(drawer, x, GetFloorHeight(), GetElevationUtility().GetCurrentSection());
        }

        /// <summary>
        /// On SIDE_A the dimensions are skipped when a double-face section has different sides;
        /// SIDE_B always draws them. The floor dimension is drawn only when there is a floor.
        /// </summary>
        public virtual void DrawElevationC_Dimensions(IGraphics2D drawer, Carriage carriage, float x)
        {
            var fDimension = new Dimension2D();
            var fSection = GetElevationUtility().GetCurrentSection();
            var fCarriageHeight = fSection.Carriage.CarriageHeight();
            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    // Example: a section of length 36 with a 2 deep panel puts both dimension
                    // lines at x + 38. The floor text goes at x + 48 and the carriage text at x +
                    // 53.
                    float fOffsetA = fSection.Height + GetPanelDepth(fSection);
                    if (!(fSection.GetGroupShelf().HasDifferentSide() && fSection.IsDoubleFace()))
                    {
                        if (HasFloor())
                        {
                            fDimension.eDimension = Dimension2D.EnumDimension.Vertical;
                            fDimension.PtA.Create(x + fOffsetA, 0);
                            fDimension.PtB.Create(x + fOffsetA, GetFloorHeight());
                            fDimension.PtText.Create(x + fOffsetA + 10, -3);
                            fDimension.HorzAlign = TextAlign.NearRight;
                            fDimension.Draw(drawer);
                        }

                        fDimension.eDimension = Dimension2D.EnumDimension.Vertical;
                        fDimension.PtA.Create(x + fOffsetA, GetFloorHeight());
                        fDimension.PtB.Create(x + fOffsetA, GetFloorHeight() + fCarriageHeight);
                        fDimension.PtText.Create(x + fOffsetA + 15, GetFloorHeight() + fCarriageHeight / 2 + 10);
                        fDimension.Draw(drawer);
                    }

                    break;
                case SideEnum.SIDE_B:
                    // Example: a 2 deep panel puts the lines at x - 2, the floor text at x - 17
                    // and the carriage text at x - 12, left aligned.
                    float fOffsetB = GetPanelDepth(fSection);
                    if (HasFloor())
                    {
                        fDimension.eDimension = Dimension2D.EnumDimension.Vertical;
                        fDimension.PtA.Create(x - fOffsetB, 0);
                        fDimension.PtB.Create(x - fOffsetB, GetFloorHeight());
                        fDimension.PtText.Create(x - fOffsetB - 15, -3);
                        fDimension.Draw(drawer);
                    }

                    fDimension.eDimension = Dimension2D.EnumDimension.Vertical;
                    fDimension.PtA.Create(x - fOffsetB, GetFloorHeight());
                    fDimension.PtB.Create(x - fOffsetB, GetFloorHeight() + fCarriageHeight);
                    fDimension.PtText.Create(x - fOffsetB - 10, GetFloorHeight() + fCarriageHeight / 2 + 7.3f);
                    fDimension.HorzAlign = TextAlign.NearLeft;
                    fDimension.Draw(drawer);
                    break;
                default:
                    // The enum has two values, so this case is reached only when a value outside
                    // them has been cast into ElevationSide.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A front or back section draws the carriage end for the current side. Any other section
        /// draws a full block extended by ExtraCarriageLength on both ends.
        /// </summary>
        public void DrawElevationC_Carrier(IGraphics2D drawer, float x, Section section)
        {
            var fCarriageHeight = section.Carriage.CarriageHeight();
            if (section.IsFront() || section.IsBack())
            {
                switch (ElevationSide)
                {
                    case SideEnum.SIDE_A:
                        DrawElevationC_Carrier_SideA(drawer, x, GetFloorHeight(), section.Height, fCarriageHeight);
                        break;
                    case SideEnum.SIDE_B:
                        DrawElevationC_Carrier_SideB(drawer, x, GetFloorHeight(), section.Height, fCarriageHeight);
                        break;
                }

                // The bumper method is called when either bumper is nonzero. DrawElevationC_Bumper
                // then draws only for a positive right bumper. Example: left 1 and right 0 make
                // the call, but nothing is drawn.
                if (MathService.NotEquals(section.Carriage.BumperLeft.Value + section.Carriage.BumperRight.Value, 0))
                    DrawElevationC_Bumper(drawer, x, section);
            }
            else
            {
                // Example: a section of length 36 draws a block starting at x - 2.625 and 41.25
                // wide, with break marks on both ends.
                DrawElevationC_CarrierBlock(drawer, x - ExtraCarriageLength(), GetFloorHeight(),
                    section.Height + ExtraCarriageLength() * 2, section.Carriage.CarriageHeight(), true, true);
            }
        }

        /// <summary>
        /// On SIDE_A, a front section's panel extras are shifted right by the panel depth. Every
        /// other case passes x as given.
        /// </summary>
        public void DrawElevationC_Panel_Options(IGraphics2D drawer, float x, float y,
            FrontRearPanel panel, Section section)
        {
            if (ElevationSide == SideEnum.SIDE_A)
            {
                if (section.IsFront())
                    DrawElevationC_Extra(drawer, x + panel.Depth, y, panel);
                else
                    DrawElevationC_Extra(drawer, x, y, panel);
            }
            else
            {
                if (section.IsFront())
                    DrawElevationC_Extra(drawer, x, y, panel);
                else
                    DrawElevationC_Extra(drawer, x, y, panel);
            }
        }

        /// <summary>
        /// Order matters. Configure runs before drawing, and the legend is cleared before items are
        /// added. A then B then C each take and return the running x. B sets ElevationSide, which C
        /// reads. The floor and legend are placed using the final x.
        /// </summary>
        public virtual void DrawElevationContext(IGraphics2D drawer, ElevationContext context)
        {
            // Without a section there is nothing to size, so nothing is drawn, Configure is not
            // run and the legend keeps its earlier items.
            if (context.Section == null) return;
            var fX = 0f;
            Configure();
            Legend.Instance.Clear();
            AddNoWoodLegend();
            fX = DrawElevationA(drawer, context, fX);
            fX = DrawElevationB(drawer, context, fX);
            fX = DrawElevationC(drawer, context, fX);
            // Extra width from derived views is added before the floor is drawn, so the floor line
            // spans it too.
            fX += DrawElevation_Extra(drawer, fX, context.Section);
            // The floor line runs from 0 to the final running x, under every view drawn above.
            DrawElevation_Floor(drawer, 0, fX);
            AddAdditionnalItems();
            // The legend goes 15 to the right of the last view, level with the shelving top above
            // the floor and carriage.
            Legend.Instance.Draw(drawer, fX + 15,
                GetFloorHeight() + context.Section.Carriage.CarriageHeight() + context.Section.ShelvingHeight.Value);
        }

        /// <summary>
        /// The front view is the full row-by-row elevation, not the per-section context drawing.
        /// </summary>
        public virtual void DrawFrontView(IGraphics2D drawer)
        {
            DrawElevationFull(drawer);
        }

        /// <summary>
        /// Both bumper filters pass the value through unchanged in the base; derived systems can
        /// override them to adjust bumper values.
        /// </summary>
        public virtual float FilterBumperLeft(float value)
        {
            return value;
        }

        public virtual float FilterBumperRight(float value)
        {
            return value;
        }

        /// <summary>
        /// The base height is the kick strip's height. InitializeDefaultGroupShelf passes it on
        /// when it fills the default group.
        /// </summary>
        public virtual float GetBaseHeight()
        {
            return GetKickStripOption().GetHeight();
        }

        /// <summary>
        /// The base ignores the shelving and keeps the given depth; HasBaseShelfDepth returns false
        /// here as well.
        /// </summary>
        public virtual float GetBaseShelfDepth(AbstractShelving shelving, float shelfDepth)
        {
            return shelfDepth;
        }

        /// <summary>
        /// The choices are cumulative: Steel needs the TopShelf option, and Wood and bracket-only
        /// choices also need WoodTop. None is always offered.
        /// </summary>
        public Dictionary<CanopyTop.TypeEnum, string> GetCanopyTopChoices()
        {
            var fShelving = Shelving();
            var fChoices = new Dictionary<CanopyTop.TypeEnum, string> {{CanopyTop.TypeEnum.None, "None"}};
            if (!fShelving.HasOption("TopShelf")) return fChoices;
            fChoices.Add(CanopyTop.TypeEnum.Steel, "Steel");
            if (!fShelving.HasOption("WoodTop")) return fChoices;
            fChoices.Add(CanopyTop.TypeEnum.Wood, "Wood");
            fChoices.Add(CanopyTop.TypeEnum.BracketOnly, "Wood Brackets Only");
            return fChoices;
        }

        /// <summary>
        /// A fixed 5 in the base. DrawSideDimensionsSprinkler uses this value, while most elevation
        /// code asks the section's carriage for CarriageHeight instead.
        /// </summary>
        public virtual float GetCarriageHeight()
        {
            return 5;
        }

        public float GetCarriageLength()
        {
            // Read live from the carriage length option on each call, so it follows SetSections
            // and CopyConfig at once.
            return GeneralOption.CarriageLength.Value.Length;
        }

        /// <summary>
        /// Unlimited length applies only when the client allows it and the caller enables it;
        /// otherwise the range is 36 to 432.
        /// </summary>
        public virtual VRange GetCarriageLengthRange(bool enableUnlimited)
        {
            // The non-short-circuit & evaluates both operands, so HasUnlimitedCarriageLength is
            // called even when enableUnlimited is false. The result is the same as with &&.
            if (MoClientAccess.HasUnlimitedCarriageLength() & enableUnlimited)
                return new VRange(36.0f, float.MaxValue);
            return new VRange(36.0f, 432.0f);
        }

        public Material3D GetCarriageMaterial()
        {
            // The material is looked up in the color chart by the carriage color name from
            // GetColorOption.
            return ColorChart.GetMaterial(GetCarriageColor());
        }

        /// <summary>
        /// The zone is extended in front by the extra front, the front panel and the handle depth,
        /// and at the back by the extra back and GetCarriageBackDistance.
        /// </summary>
        public virtual RectangleF GetCarriageZone(Carriage carriage)
        {
            RectangleF fRect = new RectangleF();
            fRect.X = carriage.Zone.X;
            // Example: zone Y 100, ExtraFront 1, front panel depth 2 and handle depth 3 give Y 94.
            // With a carriage height of 60, ExtraBack 1 and no back distance, the height is 3 + 2
            // + 1 + 60 + 1 + 0 = 67.
            fRect.Y = carriage.Zone.Y - carriage.ExtraFront - carriage.FrontPanel.GetDepth() -
                      carriage.FrontPanel.Handle.GetDepth();
            fRect.Width = carriage.Zone.Width;
            fRect.Height = carriage.FrontPanel.Handle.GetDepth() + carriage.FrontPanel.GetDepth() +
                           carriage.ExtraFront + carriage.GetHeight() + carriage.ExtraBack +
                           GetCarriageBackDistance();
            return fRect;
        }

        public override SystemChoices GetChoices()
        {
            // The choice lists come from BaseSystemChoicesCommand. GetFloor and GetRamp search
            // these lists by name.
            return BaseSystemChoicesCommand.GetChoices(this);
        }

        public virtual ItemComment GetClosurePanel()
        {
            // Both code fields are empty; only the localized text is filled in.
            return new ItemComment("", "", GetDocumentText("UPRIGHT CLOSING PARTITIONS"));
        }

        /// <summary>
        /// If no custom group has the id, the default group is returned without being configured.
        /// </summary>
        public virtual GroupShelf GetCustomGroupShelf(int id)
        {
            // The first match wins, so if two custom groups share an ID, the earlier one in the
            // collection is returned.
            foreach (var fGroupShelf in CustomGroupShelfs)
                if (fGroupShelf.ID == id)
                {
                    // ConfigureGroupShelf runs on each lookup, so any rules a derived system adds
                    // are applied to the returned group.
                    ConfigureGroupShelf(fGroupShelf);
                    return fGroupShelf;
                }

            return DefaultGroupShelf;
        }

        public GroupShelf GetDefaultGroupShelf()
        {
            return DefaultGroupShelf;
        }

        /// <summary>
        /// Configure runs first so the zone reflects the current options. The height is the
        /// shelving height plus 5, taken from the section, or from the default option when the
        /// section is null.
        /// </summary>
        public virtual RectangleF GetElevationFullSize(Section section)
        {
            Configure();
            if (section != null)
                return new RectangleF(0, 0, GenericService.Get(GetZone()).Width, section.ShelvingHeight.Value + 5);
            return new RectangleF(0, 0, GenericService.Get(GetZone()).Width, DefaultOption.Height.Value + 5);
        }

        public override RectangleF GetElevationSize(ElevationContext context)
        {
            // A null context yields an empty rectangle, which matches DrawElevation drawing
            // nothing for it.
            if (context != null) return GetElevationSize(context.Section);
            return new RectangleF(0, 0, 0, 0);
        }

        /// <summary>
        /// Width sums every drawn part with its margins, in the same order as DrawElevationContext.
        /// Example: one panel 40 wide on a 36 carriage and a section height of 36 give 60 + 70 + 86
        /// + 50 = 266 before the extra side view is added.
        /// </summary>
        public virtual RectangleF GetElevationSize(Section section)
        {
            RectangleF fSize = new RectangleF();
            Configure();
            if (section == null) return fSize;
            foreach (var fPanel in GetElevationPanels(section))
            {
                fSize.Width = 10 + fSize.Width + Math.Max(fPanel.GetWidth(), section.Carriage.GetCarriageWidth()) +
                              10;
            }

            // Double-face sections with different sides reserve room for the extra side view drawn
            // by DrawElevationA: 20 before, the section length, and 30 after.
            if (section.GetGroupShelf().HasDifferentSide() && section.IsDoubleFace())
                fSize.Width = 20 + fSize.Width + section.Height + 30;
            fSize.Width = 10 + fSize.Width + section.Carriage.FrontPanel.GetWidth() + 20;
            fSize.Width = 20 + fSize.Width + section.Height + 30;
            fSize.Width = fSize.Width + 50;
            // The height leaves out floor and carriage: it is the shelving height with a margin of
            // 10 above and below.
            fSize.Height = 10 + section.ShelvingHeight.Value + 10;
            return fSize;
        }

        /// <summary>
        /// Front takes precedence, so a section that is both front and back reports the front panel
        /// depth. A section that is neither has no panel depth.
        /// </summary>
        public static float GetPanelDepth(Section section)
        {
            if (section.IsFront()) return section.Carriage.FrontPanel.GetDepth();
            return section.IsBack() ? section.Carriage.BackPanel.GetDepth() : 0;
        }

        /// <summary>
        /// Yields the front panel first, then the back panel, each only when present. A section
        /// that is both front and back can yield two panels, so two front views are drawn and
        /// sized.
        /// </summary>
        public static IEnumerable<FrontRearPanel> GetElevationPanels(Section section)
        {
            Carriage carriage = section?.Carriage;
            if (carriage == null) yield break;
            if (section.IsFront() && carriage.FrontPanel.HasPanel())
                yield return carriage.FrontPanel;
            if (section.IsBack() && carriage.BackPanel.HasPanel())
                yield return carriage.BackPanel;
        }

        public Material3D GetPanelMaterial()
        {
            return ColorChart.GetMaterial(GetPanelColor());
        }

        /// <summary>
        /// Each option block on the shelf keeps its own object and takes its values from the
        /// default through Copy. The hook count is assigned as a plain value.
        /// </summary>
        public virtual void SetDefaultShelfOption(Shelf shelf)
        {
            shelf.LabelHolderOption.Copy(DefaultOption.LabelHolderOption);
            shelf.ReferenceShelfOption.Copy(DefaultOption.ReferenceShelfOption);
            shelf.BookSupportOption.Copy(DefaultOption.BookSupportOption);
            shelf.WireBookSupportOption.Copy(DefaultOption.WireBookSupportOption);
            shelf.DividerOption.Copy(DefaultOption.DividerOption);
            shelf.FrontStopOption.Copy(DefaultOption.FrontStopOption);
            shelf.CenterBackStopOption.Copy(DefaultOption.CenterBackStopOption);
            shelf.LightingOption.Copy(DefaultOption.LightingOption);
            shelf.PotOption.Copy(DefaultOption.PotOption);
            shelf.PlantOption.Copy(DefaultOption.PlantOption);
            shelf.WireMeshDeckingOption.Copy(DefaultOption.WireMeshDeckingOption);
            shelf.DropPanelOption.Copy(DefaultOption.DropPanelOption);
            shelf.TextileHookCount = DefaultOption.TextileHookCount;
        }

        /// <summary>
        /// A fixed 2 in the base. The floor strip in DrawElevation_Floor is also 2 high and sits
        /// just below y 0.
        /// </summary>
        public virtual float GetFloorHeight()
        {
            return 2;
        }

        public Ramp GetFrontRamp()
        {
            // Null when the front ramp option is off or when no available ramp has the chosen
            // name; see GetRamp.
            return GetRamp(GeneralOption.RampOption);
        }

        public Material3D GetHandleMaterial(Carriage carriage)
        {
            // Handle material follows the carriage's own handle color, not the system color
            // option.
            return ColorChart.GetMaterial(carriage.HandleOption.Value.Color);
        }

        public virtual float GetHandleY()
        {
            // Fixed handle height in the base; derived systems can override it.
            return 39.5f;
        }

        public override GenericCollection<string> GetLegendItems()
        {
            // AddUnique keeps the handle mechanism key from appearing twice if the collection is
            // extended.
            GenericCollection<string> legend = new GenericCollection<string>();
            legend.AddUnique("LegendHandleMech");
            return legend;
        }

        /// <summary>
        /// Each shelf works out its linear feet from the section's length, which is kept in Height,
        /// and the results are summed over all sections.
        /// </summary>
        public float GetLinearFeet()
        {
            var res = 0f;
            foreach (var fSection in GetAllSections())
            foreach (var fShelf in fSection.GetIndividualShelfs())
                res += fShelf.GetLinearFeet(fSection.Height);
            return res;
        }

        /// <summary>
        /// Each shelf computes its own area from its whole section, and the areas are added up.
        /// </summary>
        public float GetSquareFeet()
        {
            var res = 0f;
            foreach (var fSection in GetAllSections())
            foreach (var fShelf in fSection.GetIndividualShelfs())
                res += fShelf.GetSquareFeet(fSection);
            return res;
        }

        public virtual ItemComment GetLockKey()
        {
            return new ItemComment("", "", GetDocumentText("LOCK\r\nKEY"));
        }

        /// <summary>
        /// The base sets no minimum carriage width.
        /// </summary>
        public virtual float GetMinimumCarriageWidth(Carriage carriage)
        {
            return 0;
        }

        /// <summary>
        /// IDs are the current maximum plus one, so they start at 1; 0 is left for the default
        /// group.
        /// </summary>
        public int GetNextGroupShelfId()
        {
            var lID = 0;
            // Example: groups with IDs 2 and 5 give 6. Gaps are not reused, and an empty
            // collection gives 1.
            foreach (var fGroupShelf in CustomGroupShelfs) lID = Math.Max(lID, fGroupShelf.ID);
            return lID + 1;
        }

        public Object2D GetParent()
        {
            return System;
        }

        /// <summary>
        /// Without a handle carriage, the rear point falls back to the bottom edge of the zone.
        /// </summary>
        public override PointF GetRearPoint()
        {
            var fCarriage = ManagerRows.GetCarriageWithHandle();
            if (fCarriage == null) return new PointF(0, Zone.Y + Zone.Height);
            // Example: ExtraBack 1, back panel depth 2 and handle depth 3 put the point 6 past the
            // far edge of the handle carriage's zone.
            float fDistance = fCarriage.ExtraBack + fCarriage.BackPanel.GetDepth() +
                              fCarriage.BackPanel.GetHandleDepth();
            return new PointF(0, fCarriage.Zone.Y + fCarriage.Zone.Height + fDistance);
        }

        public Ramp GetRearRamp()
        {
            return GetRamp(GeneralOption.RearRampOption);
        }

        public override Region GetRegion(Object2D system)
        {
            // A new Region covers the whole plane, so it is emptied before the carriage areas are
            // joined into it.
            var region = new Region();
            region.MakeEmpty();
            foreach (var fRow in ManagerRows.Rows)
            foreach (var fCarriage in fRow.Carriages)
            {
                var fZone = GetCarriageZone(fCarriage);
                // Y is made relative to the system zone before the owner builds the path. Carriage
                // zones include panels and handles through GetCarriageZone.
                region.Union(system.GetPath(fZone.X, fZone.Y - Zone.Y, fZone.Width, fZone.Height));
            }

            return region;
        }

        public float GetShelfDepth()
        {
            return DefaultOption.ShelfDepth.Value;
        }

        public float GetShelvingHeight()
        {
            return DefaultOption.Height.Value;
        }

        public virtual SizeF GetSize()
        {
            // InitializeZone(true) runs Configure, so asking for the size also normalizes the
            // options.
            InitializeZone();
            return new SizeF(Zone.Width, Zone.Height);
        }

        public string GetRampColor()
        {
            // Ramps share the carriage color entry of the color option.
            return GetColorOption().Carriage;
        }

        public string GetCarriageColor()
        {
            return GetColorOption().Carriage;
        }

        public Material3D GetRampMaterial()
        {
            return ColorChart.GetMaterial(GetRampColor());
        }

        public string GetPanelColor()
        {
            return GetColorOption().Panel;
        }

        public string GetShelvingColor()
        {
            // The shelving color is the System entry of the color option; panels use the Panel
            // entry.
            return GetColorOption().System;
        }

        public Material3D GetSystemMaterial()
        {
            return ColorChart.GetMaterial(GetShelvingColor());
        }

        public Shelf GetTopShelf()
        {
            // Uses the first section in row order. With no sections, null is passed to the
            // overload.
            return GetTopShelf(GetFirstSection());
        }

        public virtual Shelf GetTopShelf(Section section)
        {
            return Shelving().GetTopShelf(section);
        }

        public WoodPanelDescription GetWoodPanelTexture()
        {
            return WoodPanelChart.GetWoodPanelDescription(WoodPanelCommand.GetFrom(this).Color.Value);
        }

        public bool HasBaseShelfDepth()
        {
            // Passes a freshly built shelving to the overload, which returns false in the base.
            return HasBaseShelfDepth(Shelving());
        }

        /// <summary>
        /// ALL partitions force true. Otherwise seismic zone 3 and above requires them unless the
        /// partitions are disabled.
        /// </summary>
        public virtual bool HasClosurePanel()
        {
            // Example: seismic zone 4 with partitions disabled gives false, unless the ALL kind is
            // set, in which case the first check already returned true.
            if (HasClosurePanelAll()) return true;
            if (GeneralOption.DisableClosingPartitionSeismicZone) return false;
            return SeismicZone.Value >= 3;
        }

        public bool HasDifferentKeys()
        {
            // Stops at the first shelf with a different key. Shelves are read from each section's
            // group without a section argument here.
            foreach (var fRow in ManagerRows.Rows)
            foreach (var fCarriage in fRow.Carriages)
            foreach (var fSection in fCarriage.Sections)
            foreach (var fShelf in fSection.GetGroupShelf().GetAllShelfs())
                if (fShelf.HasDifferentKey())
                    return true;
            return false;
        }

        public virtual bool HasFloor()
        {
            return GeneralOption.FloorOption.Exists;
        }

        public virtual bool HasRamp(SystemOption rampOption)
        {
            return rampOption.Exists;
        }

        /// <summary>
        /// True only when wire book supports are checked, the count is positive, and the choice is
        /// W or V.
        /// </summary>
        public bool HasWireBookWorV()
        {
            if (!DefaultOption.WireBookSupportOption.Checked) return false;
            if (DefaultOption.WireBookSupportOption.Count <= 0) return false;
            var fStr = DefaultOption.WireBookSupportOption.Choice;
            return fStr == "W" || fStr == "V";
        }

        public bool HasXRay()
        {
            // Builds a throwaway shelf of the default type only to ask whether it supports X-ray
            // dividers. XRayFilterBumpers depends on the answer.
            return Shelf.NewShelf(DefaultOption.ShelfType).HasXRayDividerOption();
        }

        /// <summary>
        /// Order matters: Rebind restores the parent links before the rows, lengths, group shelves
        /// and rails are set up, and Configure runs last.
        /// </summary>
        public override void Initialize()
        {
            Rebind();
            // Resets the owning System's angle offset to 0; when there is no owner, nothing
            // changes.
            SetAngleOffset(0);
            ManagerRows.Config();
            InitializeCarriageLength();
            InitializeDefaultGroupShelf();
            ManagerRows.InitializeCarriagesExtraFrontBack();
            InitializeRails();
            Configure();
        }

        /// <summary>
        /// Hook for rail setup during Initialize, called after the carriages' extra front and back
        /// are set. It is empty in the base.
        /// </summary>
        public virtual void InitializeRails()
        {
        }

        /// <summary>
        /// Sets the drawer's text height and the arrow size through a static call, so the values
        /// carry over to later drawing with these objects.
        /// </summary>
        public static void InitializeGraphics(IGraphics2D drawer)
        {
            drawer.TextHeight = 3.25f;
            Arrow.SetSize(0.75f, 0.75f);
        }

        public override void InitializeZone()
        {
            // The public entry always configures before it computes the zone.
            InitializeZone(true);
        }

        public virtual bool IsFixedOnFloor()
        {
            return false;
        }

        /// <summary>
        /// A system counts as mobile whenever it is not fixed on the floor, so overriding
        /// IsFixedOnFloor changes both answers.
        /// </summary>
        public virtual bool IsMobileSystem()
        {
            return !IsFixedOnFloor();
        }

        public virtual bool IsSwayBrace(Section section)
        {
            // Passes the section's index within its carriage and the section count, together with
            // the seismic zone, to SwayBrace.
            return SwayBrace.IsSwayBrace(SeismicZone.Value,
                section.Carriage.Sections.IndexOf(section), section.Carriage.Sections.Count);
        }

        /// <summary>
        /// True only for small or extra-small parts with a carriage length equal to 108.
        /// </summary>
        public bool IsTwoPartsCarriage(Carriage carriage)
        {
            // Options are read through the carriage's own system. Example: OnlySmallParts on with
            // length 108 gives true; the same option with length 96 gives false.
            return (carriage.System.GeneralOption.OnlySmallParts.Value ||
                    carriage.System.GeneralOption.OnlyExtraSmallParts.Value) &&
                   MathService.Equals(carriage.CarriageLength.Value.Length, 108);
        }

        public virtual bool NewCarriage()
        {
            return false;
        }

        public override void Render(IDrawer3D drawer)
        {
            // Carriages render first, then the derived extras.
            RenderCarriages(drawer);
            RenderExtra(drawer);
        }

        public void SetBumperSize(float value)
        {
            GeneralOption.Bumper.Value = value;
        }

        public void SetSections(int nbSec1, float sec1, int nbSec2 = 0, float sec2 = 0, int nbSec3 = 0,
            float sec3 = 0)
        {
            // Up to three groups of equal sections, each given as a count and a size. Unused
            // groups default to zero.
            GeneralOption.CarriageLength.Value.Initialize(nbSec1, sec1, nbSec2, sec2, nbSec3, sec3);
        }

        public void SetShelfDepth(float depth)
        {
            DefaultOption.ShelfDepth.Value = depth;
        }

        public void SetShelving(string shelving)
        {
            GeneralOption.Shelving = shelving;
        }

        public void SetShelvingHeight(float height)
        {
            DefaultOption.Height.Value = height;
        }

        /// <summary>
        /// A new shelving object is built and bound to this system on every call, so the result
        /// reflects the current GeneralOption.Shelving.
        /// </summary>
        public AbstractShelving Shelving()
        {
            var fShelving = AbstractShelving.CreateShelving(this, GeneralOption.Shelving);
            fShelving.InitializeSystem(this);
            return fShelving;
        }

        /// <summary>
        /// Base systems hide the carriage and section property panels; derived systems can show
        /// them.
        /// </summary>
        public virtual bool ShowCarriageProperties()
        {
            return false;
        }

        public virtual bool ShowSectionProperties()
        {
            return false;
        }

        public override void Validate()
        {
            // Each check adds its messages to the shared MessageManager, and none of them stops
            // the later checks.
            ManagerRows.Validate();
            ValidateDisableClosingPartition();
            ValidateNoShelving();
            ValidateDoorsVsDrawers();
            ValidateAnyWoodPanels();
        }

        protected void ValidateAnyWoodPanels()
        {
            // Warns only when the client provides no wood panels and some carriage still has wood.
            // The warning starts with the system name.
            if (!MoClientAccess.NoWoodPanels)
                return;
            if (!HasAnyWoodPanels())
                return;
            var fPrefix = "[System " + GetName() + "]";

            MessageManager.Instance.AddWarning(fPrefix + " " + MoDrawMessages.WoodNotProvidedWarning);
        }

        private void ValidateDoorsVsDrawers()
        {
            // Reports one error for each section that has cabinet doors and at least one drawer in
            // its group.
            foreach (var fSection in GetAllSections().Where(x => x.HasCabinetDoors))
                if (fSection.GetGroupShelf().Shelfs.Any(x => x.IsDrawer))
                    MessageManager.Instance.AddError(fSection.GetGroupShelf().GetTitle(fSection) +
                                                     ": Cabinet Doors are currently not allowed with drawers in the same section.");
        }

        /// <summary>
        /// Returns 0 for a null carriage instead of throwing.
        /// </summary>
        public virtual float FilterCarriageWidth(Carriage carriage)
        {
            if (carriage == null) return 0;
            return carriage.Width;
        }

        public virtual void DrawRail(IGraphics2D drawer)
        {
            // Options and zone are refreshed before drawing. The x origin is shifted by the zone's
            // X, and y is moved back by the shelving's extra front and back.
            Configure();
            InitializeZone();
            var fX = X - GetZone().X;
            var fY = Y - Shelving().GetExtraFrontBack();
            DrawRail(drawer, fX, fY, true);
            DrawSystemName(drawer);
            DrawWarning(drawer);
        }

        /// <summary>
        /// The default group always has ID 0 and cannot be modified. Any failure while filling it
        /// is ignored, which leaves the group empty; drawer height and industrial dividers are
        /// still applied to whatever shelves it holds.
        /// </summary>
        public void InitializeDefaultGroupShelf()
        {
            var fGroupShelf = DefaultGroupShelf;
            fGroupShelf.ID = 0;
            fGroupShelf.IsModifiable = false;
            fGroupShelf.SetParent(this);
            // Cleared before refilling, so repeated calls do not stack shelves.
            fGroupShelf.Clear();
            try
            {
                // Filled only when the shelving lacks the SectionShelving option and a shelf
                // support is chosen. Otherwise the group stays empty.
                if (!Shelving().HasOption("SectionShelving") && DefaultOption.ShelfSupportOption.Value != null)
                    GroupShelfDefault.InitializeDefault(this, fGroupShelf, "", false,
                        DefaultOption.ShelfSupportOption.Value.SlotSize, DefaultOption.Tiers, DefaultOption.Height.Value,
                        GetBaseHeight());
            }
            catch (Exception)
            {
            }

            // Applied after filling, so each shelf now in the default group takes the current
            // drawer height and industrial dividers.
            foreach (var fShelf in fGroupShelf.Shelfs)
            {
                fShelf.DrawerHeight = DefaultOption.DrawerHeight;
                fShelf.IndustrialDividers = DefaultOption.IndustrialDividers;
            }

            ConfigureGroupShelf(fGroupShelf);
        }


        public IEnumerable<Row> GetAllAisles()
        {
            // ToList takes a snapshot, so later row changes do not show through the result.
            return GetAllRows().Where(row => row.IsAisle).ToList();
        }

        public IEnumerable<Row> GetAllSelectedAisles()
        {
            // Lazy filter over that snapshot; selection is read when the result is enumerated.
            return GetAllAisles().Where(x => x.IsSelected);
        }

        public List<Row> GetAllCarriageRows()
        {
            return GetAllRows().Where(row => !row.IsAisle).ToList();
        }

        public List<Carriage> GetAllMobileCarriages()
        {
            return GetAllCarriages().Where(carriage => carriage.IsMobile).ToList();
        }

        public List<Carriage> GetAllFixedCarriages()
        {
            return GetAllCarriages().Where(carriage => carriage.IsFixe).ToList();
        }

        public virtual IEnumerable<Row> GetAllRows()
        {
            // Returns a read-only copy of the rows, so callers cannot add or remove rows through
            // it.
            return Array.AsReadOnly(ManagerRows.Rows.ToArray());
        }

        public IEnumerable<Section> GetAllSections()
        {
            // Sections are copied into a new list before it is wrapped, so later carriage changes
            // do not show through the result.
            List<Section> sections = new List<Section>();
            sections.AddRange(GetAllCarriages().SelectMany(carriage => carriage.Sections));
            return sections.AsReadOnly();
        }

        /// <summary>
        /// Returns null when there are only aisles or no rows at all.
        /// </summary>
        public Row GetLastCarriageRow()
        {
            List<Row> rows = GetAllCarriageRows();
            if (rows.Count > 0)
                return rows[rows.Count - 1];
            return null;
        }

        public IEnumerable<Carriage> GetAllCarriages()
        {
            List<Carriage> carriages = new List<Carriage>();
            carriages.AddRange(GetAllRows().SelectMany(row => row.Carriages));
            return carriages.AsReadOnly();
        }

        public IEnumerable<Carriage> GetAllSelectedCarriages()
        {
            // Lazy filter; each carriage's selection is read when the result is enumerated.
            return GetAllCarriages().Where(x => x.IsSelected);
        }

        public List<float> GetAvailableBumpers()
        {
            // The full size list is built first and then narrowed when X-ray dividers apply.
            var bumpers = CreateAvailableBumpers();
            bumpers = XRayFilterBumpers(bumpers);
            return bumpers;
        }

        public bool GetBoolean(string key)
        {
            return RegistryOptionsCommand.GetBoolean(Options, key);
        }

        public float GetCarriageLengthFeet()
        {
            return GeneralOption.CarriageLength.Value.FeetLength;
        }

        /// <summary>
        /// Aisle widths add up until the next fixed carriage. Mobile carriages do not split a
        /// corridor, so aisles on both sides of one count as one.
        /// </summary>
        public float WidestAisle()
        {
            // Example: aisle 30, mobile carriage, aisle 36, fixed carriage, aisle 40 gives a
            // corridor of 66 closed by the fixed carriage, then 40 at the end, so the widest is
            // 66.
            float fWidest = 0, fCurrentCorridor = 0;
            foreach (var fRow in GetAllRows())
                if (fRow.IsAisle)
                {
                    fCurrentCorridor += fRow.Width;
                }
                else
                {
                    // Only the row's first carriage decides whether the row splits the corridor.
                    if (fRow.Carriages[0].IsMobile)
                        continue;
                    fWidest = Math.Max(fWidest, fCurrentCorridor);
                    fCurrentCorridor = 0;
                }

            // Counts a corridor that runs to the end of the rows with no fixed carriage after it.
            fWidest = Math.Max(fWidest, fCurrentCorridor);
            return fWidest;
        }

        /// <summary>
        /// The trailing 0 keeps Max from throwing when there are no carriages.
        /// </summary>
        protected float GetMaxCarriageLength()
        {
            return GetAllRows().SelectMany(row => row.Carriages, (row, carriage) => carriage.GetHeight())
                .Concat(new[] {0f}).Max();
        }

        /// <summary>
        /// Hook called by CopyConfig so derived systems can clone their color settings; empty in
        /// the base.
        /// </summary>
        protected virtual void CloneColorOption()
        {
        }

        /// <summary>
        /// Extra zone depth behind each carriage, added in GetCarriageZone; 0 in the base.
        /// </summary>
        protected virtual float GetCarriageBackDistance()
        {
            return 0;
        }

        /// <summary>
        /// Aisles add only their X span, with a height of 1. An empty layout falls back to 100 x 50
        /// so the zone is never zero sized.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
            var fRect = new RectangleF();
            if (doConfigure) Configure();
            // Example: an aisle at X 50 that is 36 wide adds the span 50 to 86 over Y 0 to 1,
            // while each carriage adds its full zone from GetCarriageZone.
            foreach (var fRow in ManagerRows.Rows)
                if (fRow.IsAisle)
                    fRect = RectangleF.Union(fRect, new RectangleF(fRow.Zone.X, 0, fRow.Zone.Width, 1));
                else
                    fRect = fRow.Carriages.Aggregate(fRect,
                        (current, carriage) => RectangleF.Union(current, GetCarriageZone(carriage)));

            // Only fRect.Y is used as an offset. The union's X is dropped, so the zone starts at
            // the system's own X.
            Zone = new RectangleF(X, Y + fRect.Y, fRect.Width, fRect.Height);
            if (MathService.Equals(Zone.Width, 0)) Zone.Width = 100;
            if (MathService.Equals(Zone.Height, 0)) Zone.Height = 50;
            // Width is set after the fallback, so an empty system reports a width of 100.
            Width = Zone.Width;
        }

        /// <summary>
        /// Restores parent links and the shelf type from aShelfType after loading; fields marked
        /// ExcludeField are not restored here.
        /// </summary>
        protected override void Rebind()
        {
            DefaultGroupShelf.SetParent(this);
            foreach (var fShelf in DefaultGroupShelf.GetShelfs())
            {
                fShelf.ShelfType = fShelf.aShelfType;
                fShelf.SetParent(DefaultGroupShelf);
            }

            foreach (var fGroupShelf in CustomGroupShelfs)
            {
                fGroupShelf.SetParent(this);
                foreach (var fShelf in fGroupShelf.GetShelfs())
                {
                    fShelf.ShelfType = fShelf.aShelfType;
                    fShelf.SetParent(fGroupShelf);
                }
            }
        }

        #region Shelvings

        private static GenericCollection<string> GetAvailableShelvings()
        {
            // Base systems offer no shelving choices; AvailableShelvings calls this.
            return new GenericCollection<string>();
        }

        /// <summary>
        /// The zero bumper is offered only to one client; the other sizes are always offered.
        /// </summary>
        private static List<float> CreateAvailableBumpers()
        {
            var bumpers = new List<float>();
            if (MoClientAccess.IsTortatia()) bumpers.Add(0);
            bumpers.Add(0.5f);
            bumpers.Add(0.75f);
            bumpers.Add(1);
            bumpers.Add(1.25f);
            bumpers.Add(1.5f);
            bumpers.Add(2);
            bumpers.Add(3);
            return bumpers;
        }

        /// <summary>
        /// With X-ray dividers, the known folder sizes narrow the choice to a single bumper.
        /// Example: a folder size of 18.5 leaves only 1. Unknown sizes keep the full list.
        /// </summary>
        private List<float> XRayFilterBumpers(List<float> bumpers)
        {
            if (!HasXRay()) return bumpers;
            // The checks are separate ifs, but with exact sizes at most one matches. Sizes 19 and
            // 19.25 both give 1.5.
            if (MathService.Equals(DefaultOption.FolderSize, 17.5f)) bumpers = Utility.CreateOneValueList(0.5f);
            if (MathService.Equals(DefaultOption.FolderSize, 18.5f)) bumpers = Utility.CreateOneValueList(1f);
            if (MathService.Equals(DefaultOption.FolderSize, 19f)) bumpers = Utility.CreateOneValueList(1.5f);
            if (MathService.Equals(DefaultOption.FolderSize, 19.25f)) bumpers = Utility.CreateOneValueList(1.5f);
            return bumpers;
        }

        #endregion

        #region Manage annotations

        private void BuildSubObjects(GenericCollection<Object2D> children)
        {
            // Annotations are fetched once, so every child added below comes from the same
            // annotation set.
            var annotations = Annotations();
            children.Add(annotations.CmtLockingPin);
            children.Add(annotations.CmtRamp);
            children.Add(annotations.CmtRearRamp);
            children.Add(annotations.CmtFullBackPanelRight);
            children.Add(annotations.CmtFullBackPanelLeft);
            children.Add(annotations.DimCarriageLength);
            children.Add(annotations.DimFullLength);
            children.Add(annotations.DimFullWidth);
            children.Add(annotations.DimFloorWidth);
            children.Add(annotations.DimHandleLength);
            children.Add(annotations.DimBetweenWallCarriage);
            children.Add(annotations.DimRearRail);
            children.Add(annotations.DimFrontRail);
            // Rail dimension lists are added whole; HideRailsDim later turns them off.
            children.AddRange(annotations.DimRailX);
            children.Add(annotations.DimLastRail);
            children.Add(annotations.DimTopRail);
            children.AddRange(annotations.DimLesRails);
            children.AddRange(annotations.NamedAnnotations.Select(annotation => annotation.Dimension));
            children.AddRange(annotations.NamedCommentAnnotations.Select(annotation => annotation.Comment));
            children.AddRange(annotations.RowAnnotations.Select(annotation => annotation.DimWidth));
            children.AddRange(annotations.CarriageAnnotations.Select(annotation => annotation.CmtLockKey));
            children.Add(annotations.CmtDetails);
            // The power comment is added only when the system has electrical options.
            if (ElectricalOptionsCommand.HasElectricalOptions(this))
                children.Add(annotations.CmtPower);
        }

        protected Annotations Annotations()
        {
            return GetAnnotationManager().Annotations();
        }

        /// <summary>
        /// Derived systems can override this to keep some of the five plan comments visible.
        /// </summary>
        protected virtual void HideComments()
        {
            Annotations().CmtLockingPin.IsActive = false;
            Annotations().CmtRamp.IsActive = false;
            Annotations().CmtRearRamp.IsActive = false;
            Annotations().CmtFullBackPanelRight.IsActive = false;
            Annotations().CmtFullBackPanelLeft.IsActive = false;
        }

        /// <summary>
        /// Dimensions show only in the Layout view; comments and rail dimensions are always hidden
        /// here.
        /// </summary>
        protected virtual void ShowHideSubObjects()
        {
            var fActive = GetActiveState();
            HideComments();
            AnnotationManager.Annotations().DimCarriageLength.IsActive = fActive;
            AnnotationManager.Annotations().DimFullLength.IsActive = fActive;
            AnnotationManager.Annotations().DimFullWidth.IsActive = fActive;
            AnnotationManager.Annotations().DimHandleLength.IsActive = fActive;
            AnnotationManager.Annotations().DimBetweenWallCarriage.IsActive = fActive;
            // Carriage dimensions follow the same view rule as the overall dimensions.
            ManagerRows.ShowHideCarriageDim(fActive);
            HideRailsDim();
        }

        private void HideRailsDim()
        {
            foreach (var fDimension in Annotations().DimRailX) fDimension.IsActive = false;
            Annotations().DimLastRail.IsActive = false;
            Annotations().DimTopRail.IsActive = false;
            foreach (var fDimension in Annotations().DimLesRails) fDimension.IsActive = false;
        }

        private bool GetActiveState()
        {
            // Only the Layout view returns true. Any other or unknown view hides the dimensions.
            switch (RoomView.Current)
            {
                case RoomView.View.Room:
                    return false;
                case RoomView.View.Layout:
                    return true;
                case RoomView.View.Rails:
                    return false;
                case RoomView.View.Plywood:
                    return false;
                default:
                    return false;
            }
        }

        private void AddAdditionnalItems(Section section, GroupShelf groupShelf)
        {
            // ToList copies the shelves before any legend items are added.
            foreach (var fShelf in section.GetIndividualShelfs().ToList())
            {
                if (fShelf.HasBookSupportOption() && fShelf.BookSupportOption.Checked)
                {
                    // Each checked shelf adds its own legend entry with its count, so equal
                    // choices on several shelves are passed to the legend one by one.
                    var fBookSupport = new BookSupport(fShelf.BookSupportOption.Choice);
                    Legend.Instance.AddItem(fBookSupport.Image, fBookSupport.Description,
                        fShelf.BookSupportOption.Count);
                }

                if (fShelf.HasWireBookSupportOption() && fShelf.WireBookSupportOption.Checked)
                {
                    // Wire book supports also take the carriage's shelf depth, and their legend
                    // text comes from Format.
                    var fWireBookSupport = new WireBookSupport(fShelf.WireBookSupportOption.Choice,
                        section.Carriage.GetShelfDepth(), fShelf.WireBookSupportOption.Count);
                    Legend.Instance.AddItem(fWireBookSupport.Image, fWireBookSupport.Format(),
                        fShelf.WireBookSupportOption.Count);
                }
            }
        }

        #endregion

        #region Configure

        /// <summary>
        /// Hook called from GetCustomGroupShelf and InitializeDefaultGroupShelf; empty in the base.
        /// </summary>
        protected virtual void ConfigureGroupShelf(GroupShelf groupShelf)
        {
        }

        /// <summary>
        /// Dual access forces end panels on; panel flags are then masked by the shelving's Panels
        /// option, so the forced value can still become false.
        /// </summary>
        protected void ConfigureOptions()
        {
            // The line tested by name here never keeps a kick strip, whatever the user chose.
            if (Shelving().GetName() == "Galrotor") GeneralOption.KickStrip.Value.Exists = false;
            if (GeneralOption.DualAccess) GeneralOption.EndPanels.Value = true;
            // &= can only clear a flag, never set one, so panels the user turned off stay off.
            GeneralOption.FrontPanels.Value &= Shelving().HasOption("Panels");
            GeneralOption.EndPanels.Value &= Shelving().HasOption("Panels");
            // Canopy top setup runs after the panel flags are settled.
            CanopyTop.Initialize(GeneralOption.CanopyTopType, GeneralOption.Tops);
        }

        /// <summary>
        /// The depth is chosen per shelving line; the 1.375 depth is the default and the old-panel
        /// value.
        /// </summary>
        protected virtual void ConfigurePanelDepth(FrontRearPanel panel, Carriage carriage)
        {
            // Example: on the first line in the switch, a system or carriage fixed on the floor
            // gets 1.5 and any other gets 2. An unlisted line gets 1.375 whatever HasOldPanel
            // says.
            switch (carriage.ShelvingId)
            {
                case "Galrotor":
                    if (carriage.System.IsFixedOnFloor() || carriage.IsFixedOnFloor)
                        panel.Depth = 1.5f;
                    else
                        panel.Depth = 2;
                    break;
                case "SmartShelf":
                case "Hybria":
                    panel.Depth = HasOldPanel ? 1.375f : 2;
                    break;
                case "Lockers":
                    panel.Depth = 2;
                    break;
                case "4DWideSpan":
                case "4DWideSpanOld":
                    panel.Depth = 2;
                    break;
                case "GreenRak":
                    panel.Depth = HasOldPanel ? 1.375f : 2;
                    break;
                default:
                    panel.Depth = 1.375f;
                    break;
            }
        }

        /// <summary>
        /// Electrical options add 2 to the panel height, and one shelving line adds 0.375 more.
        /// </summary>
        protected virtual void ConfigurePanelHeight(FrontRearPanel panel, Carriage carriage)
        {
            // Example: carriage height 5 and highest shelving 84 give 89. With electrical options
            // it becomes 91, and on the named line it becomes 91.375.
            panel.Height = carriage.CarriageHeight() + carriage.GetHighestShelvingHeight();
            if (ElectricalOptionsCommand.HasElectricalOptions(this)) panel.Height += 2;
            if (Shelving().GetName() == "Galrotor") panel.Height += 0.375f;
        }

        protected void ConfigurePanelSpacing()
        {
            // Only a zero spacing is replaced; any other value the user set stays.
            if (MathService.Equals(GeneralOption.PanelSpacing.Value, 0))
                GeneralOption.PanelSpacing.Value = GetDefaultPanelSpacing();
        }

        /// <summary>
        /// Each bumper reaches past the carriage by its length less half the panel spacing, never
        /// below zero. Example: a 1.5 bumper with 0.5 spacing adds 1.25 on that side. An outer
        /// single-face end gets at least 0.5. A tandem row replaces one side with the tandem
        /// offset.
        /// </summary>
        protected virtual void ConfigurePanelWidth(FrontRearPanel panel, Carriage carriage)
        {
            var fCarriageWidth = carriage.GetCarriageWidth();
            var fHalfSpacing = GeneralOption.PanelSpacing.Value / 2;
            var fLeft = Math.Max(0f, carriage.BumperLeft.Value - fHalfSpacing);
            var fRight = Math.Max(0f, carriage.BumperRight.Value - fHalfSpacing);
            // Example: a single-face left carriage with a 0.5 bumper and 0.5 spacing first gets
            // 0.25, which is raised to 0.5.
            if (carriage.IsSingleFace && carriage.IsLeft()) fLeft = Math.Max(fLeft, 0.5f);
            if (carriage.IsSingleFace && carriage.IsRight()) fRight = Math.Max(fRight, 0.5f);
            // The tandem override comes after the single-face minimums, so it replaces them on
            // that side.
            if (carriage.Row.IsTandem())
            {
                var fTandemOffset = carriage.Row.GetTandemPanelOffset();
                if (carriage.IsTandem)
                    fRight = fTandemOffset;
                else
                    fLeft = fTandemOffset;
            }

            // Example: left 1.25, carriage 36 and right 0.5 give a panel 37.75 wide.
            panel.SetWidth(fLeft + fCarriageWidth + fRight);
            // Up-front sections get their own configuration after the width is set.
            if (panel.UpFrontSection.Exists) UpFrontConfigurator.Configure(panel);
        }

        protected virtual void InitializeCarriageLength()
        {
            // Only carriage rows are visited; aisles have no carriage length.
            foreach (var fRow in ManagerRows.GetRows(RowFilterEnum.CARRIAGE))
            foreach (var fCarriage in fRow.Carriages)
                fCarriage.InitCarriageLength();
        }

        /// <summary>
        /// Asks for the count only when different keys exist and no count is set yet; it shows a
        /// modal dialog.
        /// </summary>
        protected void InitializeDifferentKeysCount()
        {
            // Once a count has been set, the dialog is not shown again.
            if (!(HasDifferentKeys() && GeneralOption.DifferentKeysCount == 0)) return;
            var fForm = new DifferentKeysCountForm();
            fForm.Initialize(this);
            fForm.ShowDialog();
        }

        protected virtual void RenderCarriages(IDrawer3D drawer)
        {
            foreach (var fRow in ManagerRows.Rows)
            foreach (var fCarriage in fRow.Carriages)
            {
                // Each carriage renders in its own local frame at its zone origin with z 0, and
                // the frame is restored before the next carriage.
                drawer.Save();
                drawer.Translate(fCarriage.Zone.X, fCarriage.Zone.Y, 0);
                fCarriage.Render(drawer);
                drawer.Restore();
            }
        }

        protected virtual void RenderExtra(IDrawer3D drawer)
        {
        }

        protected void SetAngleOffset(float value)
        {
            // Does nothing when there is no owning System.
            if (System != null) System.AngleOffset = value;
        }

        protected virtual void ValidateNoShelving()
        {
            // Shelving by others adds a non-printable pricing note, not an error.
            if (GeneralOption.NoShelvingOption.Value.Exists)
                MessageManager.Instance.AddNoteNotPrintable(GetText("Message.WarningPricing"));
        }

        #endregion

        #region Gets

        /// <summary>
        /// Only the first two section groups are used; nbSec3 and Sec3 are not read here.
        /// </summary>
        protected SectionsDisposition GetDefaultSectionsDisposition()
        {
            SectionsDisposition res = new SectionsDisposition();
            // Example: nbSec1 3 of 36 and nbSec2 1 of 48 give 36, 36, 36, 48. A count of 0 adds
            // nothing for that group.
            for (int i = 1; i <= GeneralOption.CarriageLength.Value.nbSec1; ++i)
                res.Sections.Add(GeneralOption.CarriageLength.Value.Sec1);
            for (int i = 1; i <= GeneralOption.CarriageLength.Value.nbSec2; ++i)
                res.Sections.Add(GeneralOption.CarriageLength.Value.Sec2);
            return res;
        }

        protected virtual ItemComment GetFloor()
        {
            // Null when the floor option is off or when no available floor has the chosen name.
            if (GeneralOption.FloorOption.Exists)
                return GetChoices().AvailableFloors.FirstOrDefault(floor => floor.Name == GeneralOption.FloorOption.Choice);
            return null;
        }

        protected virtual ItemComment GetLockingPin(Handle handle)
        {
            // The comment text comes from a new handle object built from the given handle, then is
            // localized.
            var fLockingPin = handle.CreateHandle().GetCommentText();
            return new ItemComment("", "", GetDocumentText(fLockingPin));
        }

        protected string GetGlobalName()
        {
            if (System == null)
                return "";
            return ((ISystemRef)System).GetGlobalName();
        }

        protected virtual Ramp GetRamp(SystemOption rampOption)
        {
            if (rampOption.Exists)
                return GetChoices().AvailableRamps.FirstOrDefault(ramp => ramp.Name == rampOption.Choice);
            return null;
        }

        protected float GetSurface()
        {
            // GetSize refreshes the zone, and so runs Configure, before the area is measured.
            var fSize = GetSize();
            return Measure.GetSurface(fSize.Width, fSize.Height);
        }

        protected virtual float GetWeight()
        {
            // A fresh bill of materials is calculated, finished and then weighed on each call;
            // nothing is cached.
            BOM bom = new BOM();
            Calculate(bom);
            bom.Finish();
            return bom.Materials.TotalWeight();
        }

        protected float GetWheelsGapHeight()
        {
            // Example with the base values: floor 2 minus false floor 1.375 leaves 0.625 for the
            // wheels.
            return GetFloorHeight() - GetFalseFloorHeight();
        }

        protected virtual bool HasBaseShelfDepth(AbstractShelving shelving)
        {
            return false;
        }

        protected float GetSystemTop(Section section)
        {
            // Example: front panel 91, back panel 0, carriage 5 and shelving 84 give max(91, 89) =
            // 91.
            return Math.Max(Math.Max(section.Carriage.FrontPanel.Height, section.Carriage.BackPanel.Height),
                section.Carriage.CarriageHeight() + section.ShelvingHeight.Value);
        }

        private KickStripOption GetKickStripOption()
        {
            return GeneralOption.KickStrip.Value;
        }

        private bool HasClosurePanelAll()
        {
            return GeneralOption.ClosingPartitions.Exists &&
                   GeneralOption.ClosingPartitions.Kind == ClosingPartitionOption.ClosingPartitionEnum.ALL;
        }

        private void ValidateDisableClosingPartition()
        {
            // Only warns; the partitions stay disabled.
            if (GeneralOption.DisableClosingPartitionSeismicZone && SeismicZone.Value >= 3)
                MessageManager.Instance.AddWarning(
                    "Please validate the closing partitions since you are in a seismic zone >= 3 and have disabled them.");
        }

        #endregion

        #region Protected virtual methods

        /// <summary>
        /// Returns the width it used, which DrawElevationContext adds to the running x; 0 means
        /// nothing was added.
        /// </summary>
        protected virtual float DrawElevation_Extra(IGraphics2D drawer, float x, Section section)
        {
            return 0;
        }

        protected void DrawElevation_Floor(IGraphics2D drawer, float x, float width)
        {
            drawer.Save();
            // The floor strip is 2 high and sits just below y 0.
            drawer.Translate(x, -2);
            drawer.DrawRectangle(0, 0, width, 2, Color.Black, Color.Transparent);
            drawer.Restore();
        }

        /// <summary>
        /// Draws each panel front view, then, for a double-face section with different sides, the
        /// first side view. IndexElevationC is reset here so side dimensions show only on the first
        /// side view.
        /// </summary>
        protected float DrawElevationA(IGraphics2D drawer, ElevationContext context, float x)
        {
            var fCarriageWidth = context.Section.Carriage.GetCarriageWidth();
            foreach (var fPanel in GetElevationPanels(context.Section))
            {
                x += 10;
                DrawElevationA(drawer, x, true, fPanel);
                // Example: a 40 panel on a 36 carriage moves x by 10 + 40 + 10 = 60, because the
                // wider of panel and carriage is used.
                x = x + Math.Max(fPanel.GetWidth(), fCarriageWidth) + 10;
            }

            IndexElevationC = 0;
            if (context.Section.GetGroupShelf().HasDifferentSide() && context.Section.IsDoubleFace())
            {
                ElevationSide = GetSide(context.Section, true);
                // GetPanelDepthLeft reads the ElevationSide that was just set, so the side must be
                // assigned before x is advanced.
                x = x + GetPanelDepthLeft(context.Section) + 20;
                DrawElevationC(drawer, x, true, context.Section, GroupShelf.Side.Left);
                IndexElevationC++;
                x = x + context.Section.Height + GetPanelDepthRight(context.Section) + 20;
            }

            return x;
        }

        private void DrawElevationA_Title(IGraphics2D drawer, float x, float y, FrontRearPanel panel)
        {
            var fTitle = "";
            // The laminated prefix follows the front wood panel option for both the front and the
            // rear title.
            if (HasWoodFrontPanel()) fTitle = GetDocumentText("LAMINATED\r\n");
            if (panel.IsFront)
                fTitle += GetDocumentText("FRONT VIEW\r\nWITH PANEL");
            else
                fTitle += GetDocumentText("REAR VIEW\r\nWITH PANEL");
            drawer.DrawText(x, y, fTitle, true);
        }

        private void DrawElevationA_FrontColumn(IGraphics2D drawer, Section section, FrontRearPanel panel, float x,
            bool hasComments)
        {
            var fSystem = section.GetSystem();
            var fCarriage = section.Carriage;
            var fPanelWidth = panel.GetWidth();
            var fCarriageWidth = fCarriage.GetCarriageWidth();
            // The offset centres a wider panel on the carriage. Example: a 40 panel on a 36
            // carriage gives 2, so the panel starts at x - 2.
            var fOffset = (fPanelWidth - fCarriageWidth) / 2;
            // With columns, fixed sections draw no panel and no height dimension.
            if (!section.IsMobile()) return;
            panel.DrawFront(drawer, fCarriage, x - fOffset, fSystem.GetFloorHeight(), section.IsDoubleFace(), section);
            if (!hasComments) return;
            Dimension2D fDimPanelHeight = new Dimension2D {eDimension = Dimension2D.EnumDimension.Vertical};
            fDimPanelHeight.PtA.Create(x + fCarriageWidth / 2, GetFloorHeight());
            fDimPanelHeight.PtB.Create(x + fCarriageWidth / 2, GetFloorHeight() + panel.Height);
            fDimPanelHeight.PtText.Create(x - 5, fSystem.GetFloorHeight() + panel.Height / 2);
            fDimPanelHeight.Draw(drawer);
        }

        private static void DrawElevationA_FrontPanel(IGraphics2D drawer, Section section, FrontRearPanel panel, float x)
        {
            var fSystem = section.GetSystem();
            var fCarriage = section.Carriage;
            var fPanelWidth = panel.GetWidth();
            var fCarriageWidth = fCarriage.GetCarriageWidth();
            var fOffset = (fPanelWidth - fCarriageWidth) / 2;
            panel.DrawFront(drawer, fCarriage, x - fOffset, fSystem.GetFloorHeight(), section.IsDoubleFace(), section);
            // The extra hook is called on the section's system, which can be a different instance
            // from this one.
            fSystem.DrawElevationA_Extra(drawer, x, fSystem.GetFloorHeight(), panel, fCarriage);
        }

        private void DrawElevationA_FrontPanelColumn(IGraphics2D drawer, Section section, FrontRearPanel panel, float x,
            bool hasComments)
        {
            if (section.Carriage.HasColumn())
                DrawElevationA_FrontColumn(drawer, section, panel, x, hasComments);
            else
                DrawElevationA_FrontPanel(drawer, section, panel, x);
        }

        /// <summary>
        /// Hook for panel front-view extras, given the panel's x and the floor height; empty in the
        /// base.
        /// </summary>
        protected virtual void DrawElevationA_Extra(IGraphics2D drawer, float x, float y, FrontRearPanel panel,
            Carriage carriage)
        {
        }

        /// <summary>
        /// Sets ElevationSide for the later side views: a back-only section uses A; a double-face
        /// carriage uses B when the sides differ; otherwise it follows the closing side. When none
        /// of these applies, the previous value stays.
        /// </summary>
        protected float DrawElevationB(IGraphics2D drawer, ElevationContext context, float x)
        {
            // The view gets 15 before the carriage and 20 after it.
            x += 15;
            DrawElevationB(drawer, x, context.Section, true);
            x = x + context.Section.Carriage.GetCarriageWidth() + 20;
            if (context.Section.IsBack() && !context.Section.IsFront())
            {
                ElevationSide = SideEnum.SIDE_A;
            }
            else if (context.Section.Carriage.IsDoubleFace)
            {
                ElevationSide = context.Section.GetGroupShelf().HasDifferentSide() ? SideEnum.SIDE_B : SideEnum.SIDE_A;
            }
            else
            {
                switch (context.Section.ClosingSide.Value)
                {
                    case ClosingSide.Side.Left:
                        ElevationSide = SideEnum.SIDE_B;
                        break;
                    case ClosingSide.Side.Right:
                        ElevationSide = SideEnum.SIDE_A;
                        break;
                }
            }


            return x;
        }

        protected void DrawElevationB(IGraphics2D drawer, float x, Section section, bool hasComment)
        {
            var fCarriageHeight = section.Carriage.CarriageHeight();
            // One context is built for the section and shared by DrawFront and DrawFrontExtra.
            SectionElevationContext fContext = new SectionElevationContext(section);
            if (hasComment) DrawElevationB_Title(drawer, x, section);
            DrawElevationB_SidePanels(drawer, x, section);
            drawer.Save();
            drawer.Translate(x, 0);
            DrawFrontCarriage(drawer, section.Carriage);
            drawer.Restore();
            if (hasComment)
            {
                DrawElevationB_CarriageDimension(drawer, section, x);
                DrawElevationB_BumperDimensions(drawer, x, section);
            }

            if (!section.Carriage.NoShelvingOption.Value.Exists)
            {
                var fShelving = Section.GetShelving(section);
                drawer.Save();
                // The shelving is drawn in a frame that starts at the carriage top above the
                // floor, then moved by the shelving's own carriage offset.
                drawer.TranslateRotate(x, GetFloorHeight() + fCarriageHeight, 0);
                drawer.Translate(fShelving.GetShelvingCarriageOffset(), 0);
                fShelving.DrawFront(drawer, fContext);
                fShelving.DrawFrontExtra(drawer, fContext);
                drawer.Restore();
                // The depth dimension is skipped for the named line, for single-face sections and
                // for full-depth sections.
                if (hasComment && fShelving.GetName() != "Galrotor" && section.IsDoubleFace() && !section.IsFullDepth)
                    DrawElevationB_ShelvingDimension(drawer, x, section, fCarriageHeight);
            }
            else
            {
                drawer.SetDashMode(true);
                drawer.DrawRectangle(x, GetFloorHeight() + GetElevationUtility().GetCurrentSection().Carriage.CarriageHeight(),
                    section.Carriage.GetCarriageWidth(), section.ShelvingHeight.Value);
                // Dash mode is switched off right after the outline, so later lines are solid.
                drawer.SetDashMode(false);
                if (hasComment)
                    drawer.DrawText(x + section.Carriage.GetCarriageWidth() / 2,
                        section.ShelvingHeight.Value,
                        GetDocumentText("SHELVING\r\nBY\r\nOTHER"),
                        true, TextAlign.Center, TextAlign.Center);
            }


            DrawElevationB_Extra(drawer, x, GetFloorHeight(), section);
        }

        protected virtual void DrawElevationB_ShelvingDimension(IGraphics2D drawer, float x, Section section,
            float carriageHeight)
        {
            Dimension2D fDimension = new Dimension2D {eDimension = Dimension2D.EnumDimension.Horizontal};
            // Example: shelf depth 12 and spacer 3 on a 27 carriage dimension the span from x + 15
            // to x + 27, which is 12.
            var fStart = section.Carriage.ShelfDepth.Value + section.Carriage.DoubleFaceSpacer.Value;
            var fCarriageWidth = section.Carriage.GetCarriageWidth();
            var fY = carriageHeight + section.ShelvingHeight.Value;
            fDimension.PtA.Create(x + fStart, fY);
            fDimension.PtB.Create(x + fCarriageWidth, fY);
            fDimension.SetDefaultTextPosition(0, 6);
            fDimension.Draw(drawer);
        }

        private void DrawElevationB_SidePanels(IGraphics2D drawer, float x, Section section)
        {
            // Only full back panels are drawn here; a closing side other than left or right draws
            // nothing.
            if (!section.HasFullBackPanel) return;
            switch (section.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    DrawElevationB_SidePanelLeft(drawer, x, section);
                    break;
                case ClosingSide.Side.Right:
                    DrawElevationB_SidePanelRight(drawer, x, section);
                    break;
            }
        }

        private void DrawElevationB_SidePanelLeft(IGraphics2D drawer, float x, Section section)
        {
            // A 0.5 thick strip just outside the carriage's left edge, as tall as carriage plus
            // shelving.
            drawer.FillRectangle(x - 0.5f, GetFloorHeight(), 0.5f,
                section.Carriage.CarriageHeight() + section.ShelvingHeight.Value);
            Parts.Instance.DrawCircleCommentLegend(drawer, x - 0.5f,
                section.Carriage.CarriageHeight() + section.ShelvingHeight.Value - 5,
                GetDocumentText("FULL BACK PANEL"), false, true, false, false);
        }

        private void DrawElevationB_SidePanelRight(IGraphics2D drawer, float x, Section section)
        {
            drawer.FillRectangle(x + section.Carriage.GetCarriageWidth(), GetFloorHeight(), 0.5f,
                section.Carriage.CarriageHeight() + section.ShelvingHeight.Value);
            Parts.Instance.DrawCircleCommentLegend(drawer, x + section.Carriage.GetCarriageWidth(),
                section.Carriage.CarriageHeight() + section.ShelvingHeight.Value - 5,
                GetDocumentText("FULL BACK PANEL"), false, true, true, false);
        }

        /// <summary>
        /// A full back panel on the closing side replaces that bumper with the 0.5 panel thickness
        /// in the overall dimension.
        /// </summary>
        protected virtual void DrawElevationB_BumperDimensions(IGraphics2D drawer, float x,
            Section section)
        {
            Dimension2D fDimension = new Dimension2D();
            fDimension.eDimension = Dimension2D.EnumDimension.Horizontal;
            fDimension.PtA.Create(x, 5);
            var fBumperLeft = section.Carriage.BumperLeft.Value;
            var fBumperRight = section.Carriage.BumperRight.Value;
            // No overall dimension is drawn when both bumpers are zero.
            if (MathService.NotEquals(fBumperLeft + fBumperRight, 0))
            {
                if (section.IsDoubleFace())
                {
                    fDimension.PtA.X = fDimension.PtA.X - fBumperLeft;
                    fDimension.PtB.Create(x + section.Carriage.GetCarriageWidth() + fBumperRight, 5);
                }
                else
                {
                    // Example: a single-face section with a full back panel closing left, right
                    // bumper 1 and carriage 36 spans x - 0.5 to x + 37.
                    if (section.FullBack.Value && section.ClosingSide.Value == ClosingSide.Side.Left)
                    {
                        fDimension.PtA.X = fDimension.PtA.X - 0.5f;
                        fDimension.PtB.Create(x + section.Carriage.GetCarriageWidth() + fBumperRight, 5);
                    }

                    if (section.FullBack.Value && section.ClosingSide.Value == ClosingSide.Side.Right)
                    {
                        fDimension.PtA.X = fDimension.PtA.X - fBumperLeft;
                        fDimension.PtB.Create(x + section.Carriage.GetCarriageWidth() + 0.5f, 5);
                    }

                    if (!section.FullBack.Value)
                    {
                        fDimension.PtA.X = fDimension.PtA.X - fBumperLeft;
                        fDimension.PtB.Create(x + section.Carriage.GetCarriageWidth() + fBumperRight, 5);
                    }
                }

                fDimension.SetDefaultTextPosition();
                fDimension.ForceTextToRight();
                fDimension.PtText.Y = -10;
                fDimension.Draw(drawer);
            }
        }

        private void DrawElevationB_Title(IGraphics2D drawer, float x, Section section)
        {
            drawer.DrawText(x + section.Carriage.GetCarriageWidth() / 2, GetSystemTop(section) + 15,
                GetTitleElevationB(section), true);
        }

        protected virtual void DrawElevationB_CarriageDimension(IGraphics2D drawer, Section section,
            float x)
        {
            Dimension2D fDimCarriageLength = new Dimension2D {eDimension = Dimension2D.EnumDimension.Horizontal};
            // Drawn at y 2, with the text below the floor at -5.
            fDimCarriageLength.PtA.Create(x, 2);
            fDimCarriageLength.PtB.Create(x + section.Carriage.GetCarriageWidth(), 2);
            fDimCarriageLength.PtText.Create(x + section.Carriage.GetCarriageWidth() / 2, -5);
            fDimCarriageLength.Draw(drawer);
        }

        protected virtual void DrawElevationB_Extra(IGraphics2D drawer, float x, float y, Section section)
        {
        }

        protected virtual void DrawElevationC_Base(IGraphics2D drawer, float x, Section section)
        {
            // The carriage draws its own side base.
            section.Carriage.DrawElevationC(drawer, x, section);
        }

        private void DrawElevationC_Bumper(IGraphics2D drawer, float x, Section section)
        {
            var fX = 0f;
            var fValue = section.Carriage.BumperRight.Value;
            // Only the right bumper's value is shown, in both side views.
            if (fValue <= 0)
                return;
            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    // The marker goes 4 in from the right end on SIDE_A, and 4 in from the left
                    // end on SIDE_B.
                    fX = x + section.Height - 4;
                    break;
                case SideEnum.SIDE_B:
                    fX = x + 4;
                    break;
            }

            var fY = GetFloorHeight() + section.Carriage.CarriageHeight() / 2;
            drawer.DrawCircle(fX, fY, 0.5f, Color.Black, Color.White);
            fY -= 0.5f;
            string fText = GetDocumentText("BUMPER ") + Measure.Format(fValue);
            // The leader runs from the marker down to 5 below y 0.
            Parts.Instance.DrawCommentLegend(drawer, fX, fY, 0, -fY - 5, fText, Arrow.Direction.Top);
        }

        protected virtual void DrawElevationC_Carrier_SideA(IGraphics2D drawer, float x, float y, float width,
            float height)
        {
            // Example: x 20 with no carriage offset draws from 17.375 with width 36 + 2.625 =
            // 38.625, with a break only on the left end.
            DrawElevationC_CarrierBlock(drawer, x - ExtraCarriageLength() + ExtraCarriageOffset(), y,
                width + ExtraCarriageLength(), height, true, false);
            Parts.Instance.DrawCommentLegend(drawer, x + 10, y + height / 2, 0, -(y + height / 2) - 5,
                GetDocumentText("CARRIAGE"), Arrow.Direction.Top);
        }

        protected virtual void DrawElevationC_Carrier_SideB(IGraphics2D drawer, float x, float y, float width,
            float height)
        {
            // The B side starts at x less the carriage offset and breaks only on the right end,
            // mirroring the A side.
            DrawElevationC_CarrierBlock(drawer, x - ExtraCarriageOffset(), y, width + ExtraCarriageLength(),
                height, false, true);
            Parts.Instance.DrawCommentLegend(drawer, x + width * 3 / 4, y + height / 2, 0, -(y + height / 2) - 5,
                GetDocumentText("CARRIAGE"), Arrow.Direction.Top);
        }

        /// <summary>
        /// The carriage outline gets a break zigzag on the requested ends, in steps of a fifth of
        /// the carriage height.
        /// </summary>
        protected void DrawElevationC_CarrierBlock(IGraphics2D drawer, float x, float y, float width, float height,
            bool hasLeft, bool hasRight)
        {
            var fPoints = new GenericCollection<PointF>();
            // The step comes from the current elevation section's carriage, not from the height
            // argument. Example: carriage height 5 gives steps of 1.
            var fStep = GetElevationUtility().GetCurrentSection().Carriage.CarriageHeight() / 5;
            fPoints.Add(new PointF(x, y));
            fPoints.Add(new PointF(x + width, y));
            if (hasRight)
            {
                fPoints.Add(new PointF(x + width, y + 1 * fStep));
                // The zigzag swings 1 inward, then 1 outward, before returning to the edge.
                fPoints.Add(new PointF(x + width - 1, y + 2 * fStep));
                fPoints.Add(new PointF(x + width + 1, y + 3 * fStep));
                fPoints.Add(new PointF(x + width, y + 4 * fStep));
            }

            fPoints.Add(new PointF(x + width, y + height));
            fPoints.Add(new PointF(x, y + height));
            if (hasLeft)
            {
                fPoints.Add(new PointF(x, y + height - 1 * fStep));
                fPoints.Add(new PointF(x - 1, y + height - 2 * fStep));
                fPoints.Add(new PointF(x + 1, y + height - 3 * fStep));
                fPoints.Add(new PointF(x, y + height - 4 * fStep));
            }

            drawer.DrawPolygon(fPoints, Color.Black, Color.SaddleBrown);
        }

        /// <summary>
        /// A fixed 2.625 by which side-view carriage blocks reach past the section.
        /// </summary>
        private float ExtraCarriageLength()
        {
            return 2.625f;
        }

        private float ExtraCarriageOffset()
        {
            if (NewCarriage()) return 0.625f;
            return 0.0f;
        }

        protected virtual void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, FrontRearPanel panel)
        {
        }

        protected virtual void DrawElevationC_Extra(IGraphics2D drawer, float x, float y,
            Section section)
        {
        }

        protected virtual void DrawElevationC_Extra(IGraphics2D drawer, Section section, float x, float y,
            float width, float height)
        {
        }

        private void DrawElevationC_Shelving(IGraphics2D drawer, float x, bool isZone, Section section)
        {
            float fCarriageHeight = section.Carriage.CarriageHeight();
            if (!section.Carriage.NoShelvingOption.Value.Exists)
            {
                DrawElevationC_Shelving(drawer, x, GetFloorHeight() + fCarriageHeight, isZone, section);
            }
            else
            {
                drawer.SetDashMode(true);
                drawer.DrawRectangle(x, GetFloorHeight() + fCarriageHeight, section.Height,
                    section.ShelvingHeight.Value);
                drawer.SetDashMode(false);
                // The text y is the shelving height itself, not offset by floor or carriage.
                drawer.DrawText(x + section.Height / 2, section.ShelvingHeight.Value,
                    GetDocumentText("SHELVING\r\nBY\r\nOTHER"),
                    true, TextAlign.Center, TextAlign.Center);
            }
        }

        protected void DrawElevationC_DimensionTop_Panel(IGraphics2D drawer, float x, float y,
            FrontRearPanel panel, Section section)
        {
            Dimension2D fDimension = new Dimension2D();
            var fCarriageHeight = section.Carriage.CarriageHeight();
            // Nothing is drawn when the panel is missing.
            if (!panel.HasPanel()) return;

            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    if (section.IsFront() || section.IsBack())
                    {
                        fDimension.eDimension = Dimension2D.EnumDimension.Horizontal;
                        // y already includes floor and carriage, and the panel height includes the
                        // carriage, so the carriage height is taken off. Example: floor 2,
                        // carriage 5 and panel 91 put the line at 93.
                        fDimension.PtA.Create(x + section.Height, y + panel.Height - fCarriageHeight);
                        fDimension.PtB.Create(
                            x + section.Height + section.Carriage.ExtraFront + panel.GetDepth(),
                            y + panel.Height - fCarriageHeight);
                        fDimension.PtText.Create(fDimension.PtB.X + 5 + panel.Depth, fDimension.PtA.Y + 5);
                        fDimension.Draw(drawer);
                    }

                    break;
                case SideEnum.SIDE_B:
                    if (section.IsFront() || section.IsBack())
                    {
                        fDimension.eDimension = Dimension2D.EnumDimension.Horizontal;
                        fDimension.PtA.Create(x - section.Carriage.ExtraFront - panel.GetDepth(),
                            y + panel.Height - fCarriageHeight);
                        fDimension.PtB.Create(x, y + panel.Height - fCarriageHeight);
                        fDimension.PtText.Create(fDimension.PtA.X - (4 + panel.Depth), fDimension.PtA.Y + 5);
                        fDimension.Draw(drawer);
                    }


                    break;
            }
        }

        /// <summary>
        /// Each carriage sets the current elevation context before it is drawn, because the A
        /// drawing reads the current section. The x offset grows by each row's width.
        /// </summary>
        public virtual void DrawElevationFull(IGraphics2D drawer)
        {
            // The offset advances by each row's width, including aisles and carriages with no
            // sections.
            var fOffset = 0f;
            Legend.Instance.Clear();
            // Canvas options are hidden while the elevation draws and shown again at the end.
            CanvasOptions.Main.Hide();
            drawer.DrawRectangle(GenericService.Get(GetZone()).X - 10, -0.5f,
                GenericService.Get(GetZone()).Width + 20, 0.5f, Color.Black, Color.Black);
            drawer.DrawRectangle(GenericService.Get(GetZone()).X, 0, GenericService.Get(GetZone()).Width,
                GetFalseFloorHeight());
            DrawElevationFullExtra(drawer);
            foreach (var fRow in ManagerRows.Rows)
            {
                foreach (var fCarriage in fRow.Carriages)
                    if (fCarriage.Sections.First != null)
                    {
                        // Set before Configure and the drawing, because DrawElevationA reads the
                        // current section from this context.
                        GetElevationUtility().CurrentContext = new SectionElevationContext(fCarriage.Sections.First);
                        Configure();
                        // For each carriage, B is drawn before A, both at the row's offset and
                        // without comments.
                        DrawElevationB(drawer, fOffset, fCarriage.Sections.First, false);
                        DrawElevationA(drawer, fOffset, false);
                    }

                fOffset += fRow.GetSize().Width;
            }

            CanvasOptions.Main.Show();
        }

        protected virtual void DrawElevationFullExtra(IGraphics2D drawer)
        {
        }

        protected virtual void DrawFrontCarriage(IGraphics2D drawer, Carriage carriage)
        {
            // Layers stack upward: the floor line, the wheels inside the false floor height, then
            // the base lifted by the wheel gap.
            drawer.Save();
            DrawFrontCarriageFloor(drawer, carriage);
            drawer.Translate(0, GetFalseFloorHeight());
            DrawFrontCarriageWheels(drawer, carriage);
            drawer.Translate(0, GetWheelsGapHeight());
            DrawFrontCarriageBase(drawer, carriage);
            DrawFrontCarriageBumpers(drawer, carriage);
            drawer.Restore();
        }

        protected virtual void DrawFrontCarriageBase(IGraphics2D drawer, Carriage carriage)
        {
            drawer.DrawRectangle(0, 0, carriage.GetCarriageWidth(), carriage.CarriageHeight(), Color.Black,
                Color.SaddleBrown);
        }

        protected virtual void DrawFrontCarriageBumpers(IGraphics2D drawer, Carriage carriage)
        {
            var fWidth = carriage.GetCarriageWidth();
            var fHeight = carriage.CarriageHeight();
            var fBumperLeft = carriage.BumperLeft.Value;
            var fBumperRight = carriage.BumperRight.Value;
            drawer.Save();
            drawer.SetBackGround(Color.Black);
            drawer.Translate(0, fHeight / 2);
            // Each bumper is a 0.5 thick bar centred on the carriage's mid-height; the left one
            // extends into negative x.
            drawer.FillRectangle(-fBumperLeft, -0.25f, fBumperLeft, 0.5f);
            drawer.FillRectangle(fWidth, -0.25f, fBumperRight, 0.5f);
            drawer.Restore();
        }

        protected virtual void DrawFrontCarriageFloor(IGraphics2D drawer, Carriage carriage)
        {
            if (!HasFloor()) return;
            drawer.Save();
            drawer.Translate(0, GetFalseFloorHeight());
            // The floor line overhangs the carriage by 2 on each side.
            drawer.DrawLine(-2, 0, carriage.GetCarriageWidth() + 2, 0);
            drawer.Restore();
        }

        protected virtual void DrawFrontCarriageWheels(IGraphics2D drawer, Carriage carriage)
        {
            if (!carriage.IsMobile) return;
            // Wheels of radius 2.5 sit 3 in from each end of the carriage.
            drawer.DrawCircle(3, 2.5f, 2.5f);
            drawer.DrawCircle(carriage.GetCarriageWidth() - 3, 2.5f, 2.5f);
        }

        /// <summary>
        /// Dimensions and comments are turned off while the plan draws and restored to their prior
        /// state afterward.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            // The static flags are saved and restored, so other drawings keep their own setting.
            var fDim = Dimension2D.DoDraw;
            var fComment = Comment2D.DoDraw;
            Dimension2D.DoDraw = false;
            Comment2D.DoDraw = false;
            DrawPlanOnly(drawer);
            DrawPlanExtra(drawer);
            Dimension2D.DoDraw = fDim;
            Comment2D.DoDraw = fComment;
        }

        protected virtual void DrawPlanOnly(IGraphics2D drawer)
        {
        }

        protected virtual void DrawPlanExtra(IGraphics2D drawer)
        {
        }

        protected virtual float GetAislesWidth()
        {
            var fWidth = 0f;
            foreach (var fRow in ManagerRows.GetRows(RowFilterEnum.AISLE)) fWidth += fRow.Width;
            return fWidth;
        }

        protected virtual float GetDefaultPanelSpacing()
        {
            return 0.5f;
        }

        protected virtual ColorOption GetColorOption()
        {
            // The base returns a new color option on each call, so changes made through the
            // returned object are not kept.
            return new ColorOption();
        }

        /// <summary>
        /// A back section swaps the names: on SIDE_A it is titled right side, and on SIDE_B left
        /// side. Group side names are added in parentheses when they are set.
        /// </summary>
        protected string GetElevationTitle(Section section)
        {
            string fTitle = "";
            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    if (!section.IsBack())
                    {
                        fTitle = GetDocumentText("LEFT SIDE VIEW");
                        if (section.GetGroupShelf().GetLeftName() != "")
                            fTitle += " (" + section.GetGroupShelf().GetLeftName() + ")";
                    }
                    else
                    {
                        fTitle = GetDocumentText("RIGHT SIDE VIEW");
                        if (section.GetGroupShelf().GetRightName() != "")
                            fTitle += " (" + section.GetGroupShelf().GetRightName() + ")";
                    }

                    break;
                case SideEnum.SIDE_B:
                    if (!section.IsBack())
                    {
                        fTitle = GetDocumentText("RIGHT SIDE VIEW");
                        if (section.GetGroupShelf().GetRightName() != "")
                            fTitle += " (" + section.GetGroupShelf().GetRightName() + ")";
                    }
                    else
                    {
                        fTitle = GetDocumentText("LEFT SIDE VIEW");
                        if (section.GetGroupShelf().GetLeftName() != "")
                            fTitle += " (" + section.GetGroupShelf().GetLeftName() + ")";
                    }

                    break;
            }

            return fTitle;
        }

        protected virtual float GetFalseFloorHeight()
        {
            return 1.375f;
        }

        private static string GetTitleElevationB(Section section)
        {
            return GetDocumentText(section.IsBack() ? "REAR VIEW\r\nWITHOUT PANEL" : "FRONT VIEW\r\nWITHOUT PANEL");
        }

        #endregion

        #region Virtuals

        protected virtual void DrawRailExtra(IGraphics2D drawer)
        {
        }

        protected virtual void DrawSystemName(IGraphics2D drawer)
        {
        }

        protected virtual void OnDrawRail(IGraphics2D drawer, float x, float y, bool showDimensions)
        {
        }

        protected virtual void DrawSideDimensionsTop(IGraphics2D drawer, float x, float y,
            Section section)
        {
            Dimension2D fDimensionCarriage = new Dimension2D();
            FrontRearPanel fPanel = null;
            if (section.IsFront())
                fPanel = section.Carriage.FrontPanel;
            else if (section.IsBack()) fPanel = section.Carriage.BackPanel;
            fDimensionCarriage.eDimension = Dimension2D.EnumDimension.Horizontal;
            // The dimension spans the section length at the shelving top; its text sits 5 above
            // the system top.
            fDimensionCarriage.PtA.Create(x, y + section.ShelvingHeight.Value);
            fDimensionCarriage.PtB.Create(x + section.Height, y + section.ShelvingHeight.Value);
            fDimensionCarriage.PtText.Create(x + section.Height / 2,
                y - section.Carriage.CarriageHeight() + GetSystemTop(section) + 5);
            fDimensionCarriage.Draw(drawer);
            if (fPanel == null) return;
            // The panel top dimension is skipped for carriages with columns.
            if (fPanel.HasPanel() && !section.Carriage.HasColumn()) DrawElevationC_DimensionTop_Panel(drawer, x, y, fPanel, section);
        }

        /// <summary>
        /// SIDE_A mirrors the offsets to the left. A dimension is drawn only when its value differs
        /// from those already shown, so equal heights are not repeated.
        /// </summary>
        private void DrawSideDimensionsHeight(IGraphics2D drawer, float x, Section section)
        {
            var fScaling = new ScalingService();
            var fOffsetX = GetPanelDepth(section);
            var fShelving = Shelving();
            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    // On SIDE_A the dimensions move to the section's far end, and the scale of -1
                    // mirrors every offset to the other side.
                    x += fShelving.GetSectionHeight(section);
                    fScaling.SetScale(-1);
                    break;
                case SideEnum.SIDE_B:
                    fScaling.SetScale(1);
                    break;
            }

            // Example: SIDE_B with a 2 deep panel puts the sprinkler texts at offsets -22 and -37.
            DrawSideDimensionsSprinkler(drawer, x, -fScaling.GetValue(fOffsetX + 20), -fScaling.GetValue(fOffsetX + 35),
                section);
            var fDimensionSection = CreateSideDimensionsHeightFromFloor(x, -fScaling.GetValue(fOffsetX + 30), section);
            var fDimensionEffective =
                CreateSideDimensionsHeightFromFalseFloor(x, -fScaling.GetValue(fOffsetX + 20), section);
            var fDimensionCarriage = CreateSideDimensionsHeightFromCarriage(x, -fScaling.GetValue(fOffsetX + 10), section);

            // Dimensions are compared by value, so equal heights are drawn once; the carriage
            // dimension is always drawn.
            if (fDimensionSection.GetDimension() != fDimensionCarriage.GetDimension() &&
                fDimensionSection.GetDimension() != fDimensionEffective.GetDimension())
                fDimensionSection.Draw(drawer);
            if (fDimensionEffective.GetDimension() != fDimensionCarriage.GetDimension())
            {
                fDimensionEffective.Draw(drawer);
            }

            fDimensionCarriage.Draw(drawer);
        }

        protected virtual Dimension2D CreateSideDimensionsHeightFromCarriage(float x, float offsetX,
            Section section)
        {
            var fFloorHeight = GetFloorHeight();
            var fCarriageHeight = section.Carriage.CarriageHeight();
            var fBaseHeight = Shelving().GetBaseHeight();
            // The height includes any top, raised to the panel's height above the carriage when
            // that is larger.
            var fShelvingHeight = Section.GetShelvingHeightWithTop(section);
            var fPanel = section.GetPanel();

            if (fPanel != null)
                fShelvingHeight = MathService.Max(fShelvingHeight, fPanel.Height - fCarriageHeight);

            // Measured from the top of the base that sits on the carriage.
            var fOffsetY = fFloorHeight + fCarriageHeight + fBaseHeight;

            Dimension2D fDimensionCarriage = new Dimension2D {eDimension = Dimension2D.EnumDimension.Vertical};
            fDimensionCarriage.PtA.Create(x, fOffsetY);
            fDimensionCarriage.PtB.Create(x, fOffsetY + fShelvingHeight);
            fDimensionCarriage.PtText.Create(x + offsetX, fOffsetY + (fShelvingHeight + 5) / 2);
            return fDimensionCarriage;
        }

        protected virtual Dimension2D CreateSideDimensionsHeightFromFalseFloor(float x, float offsetX,
            Section section)
        {
            var fHeightFromFloor = section.GetHeightFromCarriageBottom();
            Dimension2D fDimension = new Dimension2D();
            fDimension.eDimension = Dimension2D.EnumDimension.Vertical;
            fDimension.PtA.Create(x, GetFloorHeight());
            fDimension.PtB.Create(x, GetFloorHeight() + fHeightFromFloor);
            fDimension.PtText.Create(x + offsetX, fHeightFromFloor / 2);
            return fDimension;
        }

        protected virtual Dimension2D CreateSideDimensionsHeightFromFloor(float x, float offsetX,
            Section section)
        {
            Dimension2D res;
            float fHeightFromFloor;
            if (ElectricalOptionsCommand.HasElectricalOptions(this))
            {
                res = new Dimension2D {eDimension = Dimension2D.EnumDimension.Vertical};
                // With electrical options the dimension reaches 8 above the carriage's tallest
                // shelving.
                fHeightFromFloor = GetFloorHeight() + section.Carriage.CarriageHeight() +
                                   section.Carriage.GetHighestShelvingHeight() + 8;
                res.PtA.Create(x, 0);
                res.PtB.Create(x, fHeightFromFloor);
                res.PtText.Create(x + offsetX, fHeightFromFloor / 2 - 8 - 2);
            }
            else
            {
                fHeightFromFloor = section.GetHeightFromCarriageBottom();
                res = new Dimension2D {eDimension = Dimension2D.EnumDimension.Vertical};
                res.PtA.Create(x, 0);
                res.PtB.Create(x, GetFloorHeight() + fHeightFromFloor);
                res.PtText.Create(x + offsetX, (fHeightFromFloor + GetFloorHeight()) / 2 - 8);
            }

            return res;
        }

        /// <summary>
        /// Draws the ceiling, the sprinkler head, the clearance above the shelving, the head
        /// thickness and the full ceiling height. A negative clearance is drawn as given.
        /// </summary>
        private void DrawSideDimensionsSprinkler(IGraphics2D drawer, float x, float offsetA, float offsetB,
            Section section)
        {
            if (!Sprinkler.HasSprinkler.Value) return;
            var fHeight = Sprinkler.CeilingHeight.Value;
            var fThickness = Sprinkler.SprinklerHeight.Value;
            // Uses the fixed GetCarriageHeight value with the section's shelving height.
            var fHeightFromFloor = GetFloorHeight() + GetCarriageHeight() + section.ShelvingHeight.Value;
            // Example: ceiling 120 and head 4, with 2 + 5 + 84 = 91, leave a clearance of 25.
            var fDistance = fHeight - fThickness - fHeightFromFloor;

            drawer.DrawRectangle(x - 15, fHeight, 30, 1);
            drawer.DrawRectangle(x - 1, fHeight - fThickness, 2, fThickness, Color.Black,
                Color.Black);
            drawer.DrawText(x + 10, fHeight - fThickness / 2, "SPRINKLER", true);

            Dimension2D fDimension2 = new Dimension2D();
            fDimension2.eDimension = Dimension2D.EnumDimension.Vertical;
            fDimension2.PtA.Create(x, fHeightFromFloor);
            fDimension2.PtB.Create(x, fHeightFromFloor + fDistance);
            fDimension2.PtText.Create(x + offsetA, fHeightFromFloor + fDistance / 2);
            fDimension2.Draw(drawer);

            Dimension2D fDimension3 = new Dimension2D();
            fDimension3.eDimension = Dimension2D.EnumDimension.Vertical;
            fDimension3.PtA.Create(x, fHeightFromFloor + fDistance);
            fDimension3.PtB.Create(x, fHeight);
            fDimension3.PtText.Create(x + offsetA,
                fHeightFromFloor + fDistance + (fHeight - fHeightFromFloor - fDistance) / 2);
            fDimension3.Draw(drawer);

            Dimension2D fDimension1 = new Dimension2D();
            fDimension1.eDimension = Dimension2D.EnumDimension.Vertical;
            fDimension1.PtA.Create(x, 0);
            fDimension1.PtB.Create(x, fHeight);
            fDimension1.PtText.Create(x + offsetB, fHeight / 2);
            fDimension1.Draw(drawer);
        }

        #endregion

        #region Rail

        protected void DrawRail(IGraphics2D drawer, float x, float y, bool showDimensions)
        {
            OnDrawRail(drawer, x, y, showDimensions);
            DrawRailExtra(drawer);
        }

        /// <summary>
        /// No warning is drawn for a FixedUnitSystem. The text height scales with the zone, to at
        /// least 10.
        /// </summary>
        private void DrawWarning(IGraphics2D drawer)
        {
            // An exact type check, so subclasses of FixedUnitSystem still get the warning.
            if (GetType() == typeof(FixedUnitSystem)) return;
            var fZone = GetZone();
            drawer.Save();
            drawer.Translate(fZone.Width / 2, fZone.Height / 2);
            drawer.Rotate(45 + drawer.GetSurfaceRotation());
            drawer.IsTextRotated = true;
            // Example: a zone 240 wide gives text height 30; one 60 wide gives the minimum of 10.
            drawer.TextHeight = MathService.Max(fZone.Width / 8, 10f);
            drawer.SetTextColor(Color.FromArgb(200, Color.Red));
            // The text is drawn only when the global flag is on; the drawer state is reset either
            // way.
            if (Products.ShowNotForInstallation)
                drawer.DrawText(0, 0, GetDocumentText("DO NOT USE FOR INSTALLATION PURPOSES"), false);
            drawer.IsTextRotated = false;
            drawer.Restore();
        }

        #endregion

        #region Elevation 3 3

        private Section GetFirstSection()
        {
            // Returns on the first section found; null when no carriage has sections.
            foreach (var fRow in ManagerRows.Rows)
            foreach (var fCarriage in fRow.Carriages)
            foreach (var fSection in fCarriage.Sections)
                return fSection;

            return null;
        }

        #endregion

        #region Dimensions Rail

        private void DrawSideSectionRailLeft(IGraphics2D drawer, float x, float railX,
            Section section)
        {
            if (HasFloor())
            {
                var fRamp = section.GetRamp();
                // With a ramp, the floor line slopes from the ramp start up to the rail; without
                // one, it runs flat along the section.
                if (fRamp != null)
                    drawer.DrawLine(x + railX - fRamp.Depth, 0, x + railX, GetFalseFloorHeight());
                else
                    drawer.DrawLine(x, GetFalseFloorHeight(), x + section.Height, GetFalseFloorHeight());
                drawer.DrawLine(x + railX, GetFalseFloorHeight(), x + section.Height + 3.5f, GetFalseFloorHeight());
            }

            // Two thin rail marks 1 apart; fixed sections add a 3 wide block over them.
            drawer.FillRectangle(x + railX, GetFalseFloorHeight(), 0.25f, 0.625f);
            drawer.FillRectangle(x + railX + 1, GetFalseFloorHeight(), 0.25f, 0.625f);
            if (!section.IsMobile()) drawer.FillRectangle(x + railX - 1, GetFalseFloorHeight(), 3, 0.625f);
        }

        private void DrawSideSectionRailMiddle(IGraphics2D drawer, float x, Section section)
        {
            // The floor line overhangs the section by 3.5 on each side.
            if (HasFloor()) drawer.DrawLine(x - 3.5f, GetFalseFloorHeight(), x + section.Height + 3.5f, GetFalseFloorHeight());
        }

        private void DrawSideSectionRailRight(IGraphics2D drawer, float x, float railX, Section section)
        {
            if (HasFloor())
            {
                var fRamp = section.GetRamp();
                if (fRamp != null)
                    drawer.DrawLine(x + section.Height - railX + fRamp.Depth, 0, x + section.Height - railX,
                        GetFalseFloorHeight());
                else
                    drawer.DrawLine(x + section.Height, GetFalseFloorHeight(), x, GetFalseFloorHeight());
                drawer.DrawLine(x + section.Height - railX, GetFalseFloorHeight(), x - 3.5f, GetFalseFloorHeight());
            }

            drawer.FillRectangle(x + section.Height - railX, GetFalseFloorHeight(), 0.25f, 0.625f);
            drawer.FillRectangle(x + section.Height - railX - 1, GetFalseFloorHeight(), 0.25f, 0.625f);
            if (!section.IsMobile())
                drawer.FillRectangle(x + section.Height - railX - 3, GetFalseFloorHeight(), 3, 0.625f);
        }

        /// <summary>
        /// Only a GenericSystem has rails; the first rail position defaults to 18.
        /// </summary>
        public virtual void DrawSideSectionRail(IGraphics2D drawer, float x, Section section)
        {
            var fSystem = this as GenericSystem;
            if (fSystem == null)
                return;
            // When there is no first rail, its position falls back to 18.
            float fBackPosition = fSystem.Rails.First?.Position ?? 18;

            // SIDE_A draws the rail at the section's right end, and SIDE_B at its left end.
            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    if (section.IsFront() || section.IsBack())
                        DrawSideSectionRailRight(drawer, x, fBackPosition, section);
                    else
                        DrawSideSectionRailMiddle(drawer, x, section);
                    break;
                case SideEnum.SIDE_B:
                    if (section.IsFront() || section.IsBack())
                        DrawSideSectionRailLeft(drawer, x, fBackPosition, section);
                    else
                        DrawSideSectionRailMiddle(drawer, x, section);
                    break;
            }
        }

        #endregion

        private void DrawElevationC_Shelving(IGraphics2D drawer, float x, float y, bool isZone,
            Section section)
        {
            var fShelving = Section.GetShelving(section);
            var fLeft = ElevationSide == SideEnum.SIDE_A;
            // Origin records the absolute position, while the drawing itself happens after a
            // translate to it.
            var fContext = new SectionElevationContext(section, fLeft, true, isZone) {Origin = new PointF(x, y)};

            drawer.Save();
            drawer.Translate(x, y);

            switch (ElevationSide)
            {
                case SideEnum.SIDE_A:
                    fContext.SectionLeft = true;
                    fShelving.DrawSide(drawer, fContext);
                    break;
                case SideEnum.SIDE_B:
                    fContext.SectionLeft = false;
                    if (section.IsDoubleFace())
                        fShelving.DrawSide(drawer, fContext);
                    else
                        fShelving.DrawSide(drawer, fContext);

                    break;
            }

            drawer.Restore();
        }

        public ElevationContext GetCurrentContext()
        {
            return GetElevationUtility().CurrentContext;
        }

        /// <summary>
        /// The titles go through SysString, and derived systems can override them.
        /// </summary>
        public virtual string GetShelfEditorTitle()
        {
            return SysString("Shelf Properties");
        }

        public virtual string GetShelfTypeTitle()
        {
            return SysString("Shelf Type");
        }

        public virtual string GetShelfSupportTitle()
        {
            return SysString("Shelf Support");
        }

        public virtual string GetShelfPositionTitle()
        {
            return SysString("Shelf Position");
        }

        public virtual string GetShelfSideTitle()
        {
            return SysString("Shelf Side");
        }

        protected void AddError(string error)
        {
            // Errors carry the system name prefix, like the wood warning.
            var fPrefix = "[System " + GetName() + "] ";

            MessageManager.Instance.AddError(fPrefix + error);
        }

        public float GetHighestShelvingHeight()
        {
            // DefaultIfEmpty gives 0 when there are no carriages, instead of throwing.
            return GetAllCarriages().Select(x => x.GetHighestShelvingHeight()).DefaultIfEmpty(0).Max();
        }

        public bool HasWoodFrontPanel()
        {
            return DefaultOption.WoodPanelFront.Value;
        }

        public bool HasWoodRearPanel()
        {
            return DefaultOption.WoodPanelRear.Value;
        }

        protected virtual bool HasAnyWoodPanels()
        {
            foreach (var carriage in GetAllCarriages())
            {
                if (carriage.FrontPanel.HasWoodPanel()) return true;
                if (carriage.BackPanel.HasWoodPanel()) return true;
                foreach (var section in carriage.Sections)
                    if (section.Carriage.HasWoodTop())
                        return true;
            }

            return false;
        }

        protected void AddNoWoodLegend()
        {
            // Same conditions as ValidateAnyWoodPanels, but it adds a legend line instead of a
            // warning.
            if (!MoClientAccess.NoWoodPanels)
                return;
            if (!HasAnyWoodPanels())
                return;
            Legend.Instance.AddItemWithoutCode(MoDrawMessages.WoodNotProvidedLegend);
        }
    }
}
