/*
 * Edits a WheelBaseSystem through a three-tab form. The constructor copies the system's values
 * into per-field views (Load), fills each view's list of allowed values (InitializeChoices),
 * attaches change handlers (InitializeEvents) and applies the visibility rules (Update). The
 * allowed lists depend on each other. Base limits the wheels and the shelving line, and the
 * shelving line picks the height, depth, length, top, support and shelf-type lists. Height and
 * depth filter each other through a ratio check. Save copies every view back into the system,
 * rebuilds it and applies the system count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.Products.Shared;
using Tortatia.Products.WheelBase;
using Utils.Core;

namespace Tortatia.Products.WheelBase {
	public class WheelBaseView : View
{
    /// <summary>
    /// Expression-bodied, so every read calls Shelf.NewShelf with the current ShelfType value;
    /// nothing is cached, and a null value is passed on by the ! operator rather than checked.
    /// </summary>
    private Shelf CurrentShelf => Shelf.NewShelf(ShelfType.Value!);
    /// <summary>
    /// Rows of shelving line, height and depth; each row is built with the height before the depth.
    /// </summary>
    private List<ShelfDepthHeight> ShelfDepthHeights { get; }
    private CarriageLengthView CarriageLength { get; }
    private WheelBaseSystem WheelBaseSystem { get; }
    private DataView<float> ShelfDepth { get; }
    /// <summary>
    /// Holds an index, not an option object: Load converts with Choices.Instance.GetIndex and Save
    /// converts back with GetShelfSupportOption.
    /// </summary>
    private ImageChoiceView<int> ShelfSupport { get; }
    private ImageChoiceView<WheelBaseSystem.BaseType> Base { get; }
    private ImageChoiceView<WheelBaseSystem.WheelType> Wheels { get; }
    private ImageChoiceView<string> ShelfType { get; }
    /// <summary>
    /// The shelving line is a plain string compared against "SmartShelf" and "Galrotor" throughout
    /// the file; any other value matches no case.
    /// </summary>
    private ImageChoiceView<string> Shelving { get; }
    private DataView<float> ShelvingHeight { get; }
    private DataView<int> Tiers { get; }
    private DataView<CanopyTop.TypeEnum> Tops { get; }
    private DataView<bool> FullBackPanel { get; }
    private DataView<bool> ClosedBackPanel { get; }
    private DataView<bool> FrontPanel { get; }
    private DataView<bool> RearPanel { get; }
    private DataView<bool> CardHolder { get; }
    private GroupBox WoodPanelGroupBox { get; }
    private DataView<bool> WoodFrontPanel { get; }
    private DataView<bool> WoodRearPanel { get; }
    private ImageChoiceView<string> WoodPanelFinish { get; }
    private DataView<bool> BookSupport { get; }
    private DataView<int> BookSupportCount { get; }
    private DataView<string> BookSupportChoice { get; }
    private DataView<bool> WireBookSupport { get; }
    private DataView<int> WireBookSupportCount { get; }
    private DataView<string> WireBookSupportChoice { get; }
    private ImageChoiceView<string> Colors { get; }
    /// <summary>
    /// Free text, not a choice view; Save applies it only when it parses as an int.
    /// </summary>
    private TextBox SystemCount { get; set; }

    public WheelBaseView(WheelBaseSystem system)
    {
        WheelBaseSystem = system;
        // Fourteen rows; the Galrotor rows repeat height 66 for depths 15 to 18.
        ShelfDepthHeights = new List<ShelfDepthHeight>(14)
        {
            new ShelfDepthHeight("Galrotor",36, 11),
            new ShelfDepthHeight("Galrotor",42, 12),
            new ShelfDepthHeight("Galrotor",54, 13),
            new ShelfDepthHeight("Galrotor",66, 15),
            new ShelfDepthHeight("Galrotor",66, 16),
            new ShelfDepthHeight("Galrotor",66, 17),
            new ShelfDepthHeight("Galrotor",66, 18),
            new ShelfDepthHeight("SmartShelf",36, 10),
            new ShelfDepthHeight("SmartShelf",38, 11),
            new ShelfDepthHeight("SmartShelf",40, 12),
            new ShelfDepthHeight("SmartShelf",42, 13),
            new ShelfDepthHeight("SmartShelf",54, 15),
            new ShelfDepthHeight("SmartShelf",66, 16),
            new ShelfDepthHeight("SmartShelf",66, 18),
        };

        Base = new ImageChoiceView<WheelBaseSystem.BaseType>("Base");
        Wheels = new ImageChoiceView<WheelBaseSystem.WheelType>("Wheels");
        ShelfType = new ImageChoiceView<string>("Shelf Type");

        // The view calls BeforeUpdate, which clamps the carriage length unless the client has
        // unlimited length.
        CarriageLength = new CarriageLengthView { BeforeUpdate = BeforeUpdate };
        // These defaults are replaced when Load copies the system's depth and height a few lines
        // later.
        ShelfDepth = new DataView<float> { Title = "Shelf Depth", Value = 11 };
        ShelfSupport = new ImageChoiceView<int>("Shelf Support");
        Shelving = new ImageChoiceView<string>("Shelving");
        ShelvingHeight = new DataView<float>
        { Title = "Shelving Height", Value = 36 };
        Tiers = new DataView<int> { Title = "Tiers" };
        Tops = new DataView<CanopyTop.TypeEnum> { Title = "Canopy Top" };
        FullBackPanel = new DataView<bool> { Title = "Full Back Panel" };
        ClosedBackPanel = new DataView<bool> { Title = "Closed Back Panel" };
        FrontPanel = new DataView<bool> { Title = "Steel Front Panel" };
        RearPanel = new DataView<bool> { Title = "Steel Rear Panel" };
        CardHolder = new DataView<bool> { Title = "Card Holder" };
        WoodPanelGroupBox = new GroupBox("Wood Panels");
        // With this client flag the wood group is hidden and disabled; CreateTopChoices drops Wood
        // tops under the same flag.
        if (MoClient.MoClientAccess.NoWoodPanelsAndTopsOption)
        {
            WoodPanelGroupBox.Enabled = false;
            WoodPanelGroupBox.Visible = false;
        }
        WoodFrontPanel = new DataView<bool> { Title = "Wood Front Panel" };
        WoodRearPanel = new DataView<bool> { Title = "Wood Rear Panel" };
        WoodPanelFinish = new ImageChoiceView<string>("Wood Finish");
        Colors = new ImageChoiceView<string>("Color");

        BookSupport = new DataView<bool> { Title = "Book Support" };
        BookSupportCount = new DataView<int>();
        BookSupportChoice = new DataView<string>();

        WireBookSupport = new DataView<bool> { Title = "Wire Book Support" };
        WireBookSupportCount = new DataView<int>();
        WireBookSupportChoice = new DataView<string>();

        SystemCount = new TextBox();


        // Order matters: Load sets values before any handler is attached, so copying the system's
        // values starts no rebuilds. InitializeChoices then builds lists from those values, and
        // events come last. Update runs once more after InitializeEvents has already called it.
        Load();
        InitializeChoices();
        InitializeEvents();
        Update();
    }

    public override Control CreateControl()
    {
        // Three tabs fill the top row; the bottom row, fixed at 36, holds the system count.
        var tabView = new TabView();
        tabView.AddPage("General", CreateGeneralTab());
        tabView.AddPage("Options", CreateOptionsTab());
        tabView.AddPage("Shelf",CreateShelfTab() );

        var topLayout = new TableLayout();
        // Three columns: an auto-sized label, an 80-wide text box and a percent column that takes
        // the remaining width.
        topLayout.SetColumnRow(3, 1);
        topLayout.SetRowPercent(0, 100);
        topLayout.SetColumnAutoSize(0);
        topLayout.SetColumnFixe(1, 80);
        topLayout.SetColumnPercent(2, 100);
        topLayout.Add(new Label("System Count : "), 0, 0);
        topLayout.Add(SystemCount, 1, 0);


        var pageLayout = new TableLayout {Padding = 0};
        pageLayout.SetColumnRow(1, 2);
        pageLayout.SetRowPercent(0, 100);
        pageLayout.SetRowFixe(1, 36);
        pageLayout.Add(tabView, 0, 0);
        pageLayout.Add(topLayout, 0, 1);
        return pageLayout;
    }

    public void Save()
    {
        // Mirrors Load field for field; a field added to one must be added to the other or it will
        // not round-trip.
        WheelBaseSystem.Base.Value = Base.Value;
        WheelBaseSystem.Wheels.Value = Wheels.Value;
        WheelBaseSystem.GeneralOption.Shelving = Shelving.Value!;
        // Turns the selected index back into an option object, the inverse of GetIndex in Load.
        WheelBaseSystem.DefaultOption.ShelfSupportOption.Value = Choices.Instance.GetShelfSupportOption(ShelfSupport.Value);
        WheelBaseSystem.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
        WheelBaseSystem.DefaultOption.Height.Value = ShelvingHeight.Value;
        WheelBaseSystem.DefaultOption.Tiers = Tiers.Value!;
        WheelBaseSystem.DefaultOption.ShelfType = ShelfType.Value;
        WheelBaseSystem.DefaultOption.ShelfDepth.Value = ShelfDepth.Value;
        WheelBaseSystem.GeneralOption.CanopyTopType.Value = Tops.Value;
        WheelBaseSystem.DefaultOption.CloseBack.Value = ClosedBackPanel.Value;
        WheelBaseSystem.FullBackPanel.Value = FullBackPanel.Value;
        WheelBaseSystem.GeneralOption.FrontPanels.Value = FrontPanel.Value;
        WheelBaseSystem.GeneralOption.EndPanels.Value = RearPanel.Value;
        WheelBaseSystem.GeneralOption.CardHolders.Value = CardHolder.Value;
        WheelBaseSystem.DefaultOption.WoodPanelFront.Value = WoodFrontPanel.Value;
        WheelBaseSystem.DefaultOption.WoodPanelRear.Value = WoodRearPanel.Value;
        WheelBaseSystem.WoodPanelColor.Value = WoodPanelFinish.Value;
        WheelBaseSystem.ColorOption.System = Colors.Value!;
        WheelBaseSystem.DefaultOption.BookSupportOption.Checked = BookSupport.Value;
        WheelBaseSystem.DefaultOption.BookSupportOption.Count = BookSupportCount.Value;
        WheelBaseSystem.DefaultOption.BookSupportOption.Choice = BookSupportChoice.Value;
        WheelBaseSystem.DefaultOption.WireBookSupportOption.Checked = WireBookSupport.Value;
        WheelBaseSystem.DefaultOption.WireBookSupportOption.Count = WireBookSupportCount.Value;
        WheelBaseSystem.DefaultOption.WireBookSupportOption.Choice = WireBookSupportChoice.Value;
        // Build and then Initialize run only after every value is assigned, so both see the
        // complete configuration.
        WheelBaseSystem.Build();
        WheelBaseSystem.Initialize();
        // Text that is not an int, such as empty, "abc" or "3.5", leaves the system count
        // unchanged and shows no message.
        if (int.TryParse(SystemCount.Text, out var count))
        {
            WheelBaseSystem.SystemRef.SetCount(count);
        }
    }

    #region Validation

    /// <summary>
    /// Runs as the CarriageLengthView's BeforeUpdate callback. With unlimited carriage length it
    /// returns at once. Otherwise it checks the total length against 0 to float.MaxValue, shows an
    /// error box when the length is outside that range, and writes back the truncated length.
    /// </summary>
    private void BeforeUpdate()
    {
        if (MoClient.MoClientAccess.HasUnlimitedCarriageLength())
        {
            return;
        }
        var range = new VRange(0f, float.MaxValue);
        var length = CarriageLength.GetCarriageLength();
        if (range.IsBetween(length.Length)) return;
        var message = string.Format(Globalization.GetText("Valid carriage length are ({0} to {1})"),
            Measure.Format(range.Minimum), Measure.Format(range.Maximum));
        System.Windows.Forms.MessageBox.Show(message,
            Globalization.GetText("Error"),
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Hand);
        // Truncate receives the bounds as two floats here, while CarriageLengthChanged passes the
        // VRange itself.
        length.Truncate(range.Minimum, range.Maximum);
        CarriageLength.SetCarriageLength(length);
    }

    #endregion

    #region Initialization

    private void Load()
    {
        Base.Value = WheelBaseSystem.Base.Value;
        Wheels.Value = WheelBaseSystem.Wheels.Value;
        Shelving.Value = WheelBaseSystem.GeneralOption.Shelving;
        // The stored option becomes the index that ShelfSupport's choices use.
        ShelfSupport.Value = Choices.Instance.GetIndex(WheelBaseSystem.DefaultOption.ShelfSupportOption.Value);
        // The view is filled from the carriage length's section widths, not from the length object
        // itself.
        CarriageLength.SetSections(WheelBaseSystem.GeneralOption.CarriageLength.Value.GetSectionWidths());
        ShelvingHeight.Value = WheelBaseSystem.DefaultOption.Height.Value;
        Tiers.Value = WheelBaseSystem.DefaultOption.Tiers;
        ShelfType.Value = WheelBaseSystem.DefaultOption.ShelfType;
        ShelfDepth.Value = WheelBaseSystem.DefaultOption.ShelfDepth.Value;
        Tops.Value = WheelBaseSystem.GeneralOption.CanopyTopType.Value;
        ClosedBackPanel.Value = WheelBaseSystem.DefaultOption.CloseBack.Value;
        FullBackPanel.Value = WheelBaseSystem.FullBackPanel.Value;
        FrontPanel.Value = WheelBaseSystem.GeneralOption.FrontPanels.Value;
        RearPanel.Value = WheelBaseSystem.GeneralOption.EndPanels.Value;
        CardHolder.Value = WheelBaseSystem.GeneralOption.CardHolders.Value;
        WoodFrontPanel.Value = WheelBaseSystem.DefaultOption.WoodPanelFront.Value;
        WoodRearPanel.Value = WheelBaseSystem.DefaultOption.WoodPanelRear.Value;
        WoodPanelFinish.Value = WheelBaseSystem.WoodPanelColor.Value;
        Colors.Value = WheelBaseSystem.ColorOption.System;
        BookSupport.Value = WheelBaseSystem.DefaultOption.BookSupportOption.Checked;
        BookSupportCount.Value = WheelBaseSystem.DefaultOption.BookSupportOption.Count;
        BookSupportChoice.Value = WheelBaseSystem.DefaultOption.BookSupportOption.Choice;
        WireBookSupport.Value = WheelBaseSystem.DefaultOption.WireBookSupportOption.Checked;
        WireBookSupportCount.Value = WheelBaseSystem.DefaultOption.WireBookSupportOption.Count;
        WireBookSupportChoice.Value = WheelBaseSystem.DefaultOption.WireBookSupportOption.Choice;

        // Interpolation turns the stored count into text for the editable box.
        SystemCount.Text = $"{WheelBaseSystem.SystemRef.GetCount()}";
    }

    /// <summary>
    /// Eight rows. Each is a label spanning one column and a control spanning six, except the
    /// carriage-length row, which gives each control one column.
    /// </summary>
    private TableLayout CreateGeneralTab()
    {
        var general = new TableLayout();
        general.Add(new List<TableRow>
        {
            CreateBaseTableRow(),
            CreateShelvingTableRow(),
            CreateCarriageLengthTableRow(),
            CreateShelfSupportTableRow(),
            CreateShelvingHeightTableRow(),
            CreateTiersTableRow(),
            CreateShelfTypeTableRow(),
            CreateShelfDepthTableRow()
        });
        return general;
    }

    /// <summary>
    /// One of three static CreateChoice overloads; Select(CreateChoice) picks the overload from the
    /// sequence's element type.
    /// </summary>
    private static Choice CreateChoice(Tortatia.MoMoney.WoodPanelDescription woodPanel)
    {
        return new Choice(woodPanel.Name, woodPanel.GetDescription(), woodPanel.GetImage());
    }

    private IList<IChoice> GetWoodPanelChoices()
    {
        var choices = new List<IChoice>();
        var woodPanels = Tortatia.MoMoney.WoodPanelChart.GetWoodPanels();
        choices.AddRange(woodPanels.Select(CreateChoice));

        return choices;
    }

    private TableRow CreateShelfDepthTableRow()
    {
        // CreateLabel and CreateComboBox build new controls on each call, while the
        // ImageChoiceView rows reuse the view's own Label and Button.
        var controls = new List<Control>(2) { ShelfDepth.CreateLabel(), ShelfDepth.CreateComboBox() };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateShelfTypeTableRow()
    {
        var controls = new List<Control>(2) { ShelfType.Label, ShelfType.Button };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateTiersTableRow()
    {
        var controls = new List<Control>(2) { Tiers.CreateLabel(), Tiers.CreateComboBox() };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateShelvingHeightTableRow()
    {
        var controls = new List<Control>(2) { ShelvingHeight.CreateLabel(), ShelvingHeight.CreateComboBox() };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateShelfSupportTableRow()
    {
        var controls = new List<Control>(2) { ShelfSupport.Label, ShelfSupport.Button };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateShelvingTableRow()
    {
        var controls = new List<Control>(2) { Shelving.Label, Shelving.Button };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateBaseTableRow()
    {
        var controls = new List<Control>(2) { Base.Label, Base.Button };
        var spans = new List<int>(2) { 1, 6 };
        return new TableRow(controls, spans);
    }

    private TableRow CreateCarriageLengthTableRow()
    {
        // Order is the row label, then the count and range combo boxes for sections 1, 2 and 3,
        // then the view's total-length label.
        var controls = new List<Control>(8)
        {
            new Label("Carriage Length") { TextAlign = System.Drawing.ContentAlignment.MiddleRight },
            CarriageLength.Sec1Count.CreateComboBox(),
            CarriageLength.Sec1Range.CreateComboBox(),
            CarriageLength.Sec2Count.CreateComboBox(),
            CarriageLength.Sec2Range.CreateComboBox(),
            CarriageLength.Sec3Count.CreateComboBox(),
            CarriageLength.Sec3Range.CreateComboBox(),
            CarriageLength.LengthLabel
        };
        var spans = new List<int>(7) { 1, 1, 1, 1, 1, 1, 1 };
        return new TableRow(controls, spans);
    }

    private TableLayout CreateOptionsTab()
    {
        var optionTab = new TableLayout();

        var woodPanels = new TableLayout();

        // A note built from the wood-not-provided message and the NoWoodShowUIWarning flag sits
        // above the two wood checkboxes.
        var label = Label.CreateNote(global::MoDraw.Core.MoDrawMessages.WoodNotProvidedUI, MoClient.MoClientAccess.NoWoodShowUIWarning);

        woodPanels.Add(new object[][]{
            new Control[] {label},
            new Control[]{ WoodFrontPanel.CreateCheckBox()},
            new Control[]{ WoodRearPanel.CreateCheckBox()}
        }, 1, 1);

        var option = new TableLayout();
        // Rows of a bare Label with null act as blank spacers; null cells stay empty.
        option.Add(new object[][]
        {
            new Control[]{Tops.CreateLabel(),Tops.CreateComboBox()},
            new Control[]{new Label(),null},
            new Control[]{null,ClosedBackPanel.CreateCheckBox()},
            new Control[]{null,FullBackPanel.CreateCheckBox()},
            new Control[]{new Label(),null},
            new Control[]{Colors.Label,Colors.Button},
            new Control[]{WoodPanelFinish.Label, WoodPanelFinish.Button},
            new Control[]{new Label(),null},
            new Control[]{Wheels.Label, Wheels.Button},
        }, 1, 1);
        // The group box may already be hidden by the constructor, and that hides both wood
        // checkboxes and the note with it.
        WoodPanelGroupBox.AddControl(woodPanels);

        optionTab.Add(new object[][]
        {
            new Control[]{option,FrontPanel.CreateCheckBox()},
            new Control[]{null,RearPanel.CreateCheckBox()},
            new Control[]{null,WoodPanelGroupBox},
            new Control[]{null,CardHolder.CreateCheckBox()}
        }, 1, 1);
        // The option table spans all four rows, so the panel and card-holder controls stack in the
        // second column beside it.
        optionTab.SetRowSpan(option, 4);
        return optionTab;
    }

    private TableLayout CreateShelfTab()
    {
        var layout = new TableLayout();

        
        // Three rows each for book support and wire book support: checkbox, count and choice.
        // Update enables them only for Galrotor shelves that offer the option.
        layout.Add(new object[][]
        {
            new Control[] { BookSupport.CreateLabel(), BookSupport.CreateCheckBox() },
            new Control[] { BookSupportCount.CreateLabel(), BookSupportCount.CreateComboBox() },
            new Control[] { BookSupportChoice.CreateLabel(), BookSupportChoice.CreateComboBox() },

            new Control[] { WireBookSupport.CreateLabel(), WireBookSupport.CreateCheckBox() },
            new Control[] { WireBookSupportCount.CreateLabel(), WireBookSupportCount.CreateComboBox() },
            new Control[] { WireBookSupportChoice.CreateLabel(), WireBookSupportChoice.CreateComboBox() },

        }, 1, 1);


        return layout;
    }

    /// <summary>
    /// Depth candidates are whole inches: 10 to 18 for SmartShelf and 10 to 17 for Galrotor. Each
    /// is filtered by the ratio against the currently selected height, so the list depends on the
    /// height chosen.
    /// </summary>
    private IList<IChoice> GetShelfDepths()
    {
        var list = new List<float>();

        // A shelving value matching neither case leaves the list empty, so no depth choices are
        // offered.
        switch (Shelving.Value)
        {
            case "SmartShelf":
                list.AddRange(GenericService.GetFloats(10, 18, 1)
                    .Where(x => IsWithinRatio(ShelvingHeight.Value, x)));
                break;
            case "Galrotor":
                list.AddRange(GenericService.GetFloats(10, 17, 1)
                    .Where(x => IsWithinRatio(ShelvingHeight.Value, x)));
                break;
        }

        return Choice.CreateDimensions(list);
    }

    /// <summary>
    /// Takes the adjusted height over twice the adjusted depth and accepts ratios up to 3.5; the
    /// offsets depend on the shelving line and, for Galrotor, on the base. Example for SmartShelf
    /// at height 66: depth 12 gives 73.041 / 19.874 ≈ 3.68 and is rejected, while depth 13 gives
    /// 73.041 / 21.874 ≈ 3.34 and is accepted.
    /// </summary>
    private bool IsWithinRatio(float height, float depth)
    {
        var ratio = 0f;
        switch (Shelving.Value)
        {
            case "SmartShelf":
                ratio = (height + 7.041f) / ((depth - 2.063f) * 2);
                break;
            case "Galrotor":
                // The Galrotor formula depends on the base. A closed base uses different offsets,
                // so changing Base must rebuild the height and depth lists, and the Base handler
                // does that.
                if (Base.Value == WheelBaseSystem.BaseType.Closed)
                    ratio = (height + 3.45f) / ((depth - 3.5f) * 2);
                else
                    ratio = (height + 7.041f) / ((depth - 1.063f) * 2);
                break;
            default:
                // Any other shelving value rejects every pair, so both filtered lists come out
                // empty.
                return false;
        }

        // Galrotor examples: with a closed base at height 66, depth 13 gives 69.45 / 19 ≈ 3.66 and
        // is rejected, and depth 14 gives 69.45 / 21 ≈ 3.31 and is accepted. With an open base,
        // depth 10 at height 36 gives 43.041 / 17.874 ≈ 2.41.
        return ratio <= 3.5f;
    }


    /// <summary>
    /// Feeds all three section range combo boxes; an unknown shelving line gets the single length
    /// 36.
    /// </summary>
    private IList<IChoice> GetShelfLengths()
    {
        switch (Shelving.Value)
        {
            case "SmartShelf":
                return Choice.CreateDimensions(new List<float>(5) { 30, 36, 39.375f, 42, 48 });
            case "Galrotor":
                return Choice.CreateDimensions(new List<float>(3) { 30, 36, 39.375f });
        }

        return Choice.CreateDimensions(new List<float>(1) { 36 });
    }

    /// <summary>
    /// BracketOnly exists only for Galrotor. Any other line gets an empty top list.
    /// </summary>
    private IList<IChoice> GetTopChoices()
    {
        // SmartShelf gets None, Steel and Wood. Only a shelving value matching neither case falls
        // through to the empty list.
        switch (Shelving.Value)
        {
            case "SmartShelf":
                return CreateTopChoices(new[] { CanopyTop.TypeEnum.None, CanopyTop.TypeEnum.Steel, CanopyTop.TypeEnum.Wood });
            case "Galrotor":
                return CreateTopChoices(new[] { CanopyTop.TypeEnum.None, CanopyTop.TypeEnum.Steel, CanopyTop.TypeEnum.Wood, CanopyTop.TypeEnum.BracketOnly });
        }

        return CreateTopChoices(Array.Empty<CanopyTop.TypeEnum>());
    }

    /// <summary>
    /// Under NoWoodPanelsAndTopsOption, Wood is removed but BracketOnly, labelled "Wood Bracket
    /// Only", stays.
    /// </summary>
    private List<IChoice> CreateTopChoices(IEnumerable<CanopyTop.TypeEnum> values)
    {
        return MoClient.MoClientAccess.NoWoodPanelsAndTopsOption ?
            values.Where(x => x != CanopyTop.TypeEnum.Wood).Where(x => x != CanopyTop.TypeEnum.Wood).Select(CreateTopChoice).ToList()
            : values.Select(CreateTopChoice).ToList();
    }

    private IChoice CreateTopChoice(CanopyTop.TypeEnum value)
    {
        // Undefined and any value outside the listed cases both get the "Undefined" label.
        switch (value)
        {
            case CanopyTop.TypeEnum.Undefined:
                return new Choice(value, "Undefined");
            case CanopyTop.TypeEnum.None:
                return new Choice(value, "None");
            case CanopyTop.TypeEnum.Steel:
                return new Choice(value, "Steel");
            case CanopyTop.TypeEnum.Wood:
                return new Choice(value, "Wood");
            case CanopyTop.TypeEnum.BracketOnly:
                return new Choice(value, "Wood Bracket Only");
            default:
                return new Choice(value, "Undefined");
        }
    }

    /// <summary>
    /// Each known shelving line contributes exactly one support choice; any other value gives an
    /// empty list.
    /// </summary>
    private IList<IChoice> GetShelfSupportChoices()
    {
        var list = new List<IChoice>();

        switch (Shelving.Value)
        {
            case "SmartShelf":
                list.Add(Choices.Instance.Back2BackHooked);
                break;
            case "Galrotor":
                list.Add(Choices.Instance.SupportGalrotor);
                break;
        }

        return list;
    }

    private IList<IChoice> GetShelfTypeChoices()
    {
        var shelfs = GetShelfTypes();
        return shelfs.Select(CreateChoice).ToList();
    }

    /// <summary>
    /// The SmartShelf list comes from an iterator, so ToList materialises it; each call builds new
    /// Shelf objects.
    /// </summary>
    private IList<Shelf> GetShelfTypes()
    {
        switch (Shelving.Value)
        {
            case "Galrotor":
                return GetGalrotorShelfs();
            case "SmartShelf":
                return GetSmartShelfShelfs().ToList();
            default:
                return new List<Shelf>();
        }
    }

    /// <summary>
    /// Eleven shelf codes, passed to Shelf.NewShelf as they stand; each becomes a choice value
    /// through its ShelfType in CreateChoice.
    /// </summary>
    private IList<Shelf> GetGalrotorShelfs()
    {
        return new List<Shelf>(11)
        {
            Shelf.NewShelf("LS36A"),
            Shelf.NewShelf("FS36A"),
            Shelf.NewShelf("FS36LBA"),
            Shelf.NewShelf("L36UA"),
            Shelf.NewShelf("FS36NSA"),
            Shelf.NewShelf("FS36SA"),
            Shelf.NewShelf("FS36SNSA"),
            Shelf.NewShelf("LS36UDA"),
            Shelf.NewShelf("LS36UD23A"),
            Shelf.NewShelf("FS36UDA"),
            Shelf.NewShelf("AEUD23SA")
        };
    }

    private IEnumerable<Shelf> GetSmartShelfShelfs()
    {
        yield return Shelf.NewShelf("QS");
        yield return Shelf.NewShelf("QSC");
        yield return Shelf.NewShelf("QSF");
        yield return Shelf.NewShelf("QSS");
        yield return Shelf.NewShelf("QRS");
        yield return Shelf.NewShelf("QRSC");
        yield return Shelf.NewShelf("QRSF");
        yield return Shelf.NewShelf("QRSS");
        yield return Shelf.NewShelf("QSHD");
        yield return Shelf.NewShelf("QSCHD");
        yield return Shelf.NewShelf("QSFHD");
        yield return Shelf.NewShelf("QSSHD");
        yield return Shelf.NewShelf("QRSCX");
        yield return Shelf.NewShelf("QRSCDX");
        yield return Shelf.NewShelf("QS.HANG");
        yield return Shelf.NewShelf("QS.FRSTOPS");
    }

    /// <summary>
    /// Uses ShelfType as the choice value and Name as its text; PackageManager.Instance is asserted
    /// non-null with !.
    /// </summary>
    private static IChoice CreateChoice(Shelf shelf)
    {
        return new Choice(shelf.ShelfType, shelf.Name, PackageManager.Instance!.GetImage(shelf.GetImageLink()));
    }

    /// <summary>
    /// Static because the two base choices do not depend on any current selection.
    /// </summary>
    private static IList<IChoice> GetBaseChoices()
    {
        return new List<IChoice>(2)
        {
            new Choice(WheelBaseSystem.BaseType.Opened, "Open",  Tortatia.MoDraw.TortatiaResources.WheelBase_Base_Opened),
            new Choice(WheelBaseSystem.BaseType.Closed, "Closed",  Tortatia.MoDraw.TortatiaResources.WheelBase_Base_Closed)
        };
    }

    /// <summary>
    /// A closed base offers no wheel choices at all; the Base handler rebuilds this list on every
    /// base change.
    /// </summary>
    private IList<IChoice> GetWheelsChoices()
    {
        IList<IChoice> choices;

        if (Base.Value == WheelBaseSystem.BaseType.Closed)
        {
            choices = new List<IChoice>();
        }
        else
        {
            choices = new List<IChoice>(2)
            {
                new Choice(WheelBaseSystem.WheelType.FourSwivels, "4 swivel wheels (w/o lock)"),
                new Choice(WheelBaseSystem.WheelType.FourSwivelsTwoLocks, "4 swivel wheels (2 locks)")
            };
        }

        return choices;
    }

    private IList<IChoice> GetShelvingChoices()
    {
        // Only an open base allows SmartShelf. A closed base leaves only Galrotor available.
        if (Base.Value == WheelBaseSystem.BaseType.Opened)
            return new List<IChoice>(2) {Choices.Instance.ShelvingGalrotor, Choices.Instance.ShelvingSmartShelf};

        return new List<IChoice> {Choices.Instance.ShelvingGalrotor};
    }

    /// <summary>
    /// Height candidates are whole inches: from 30 (SmartShelf) or 34 (Galrotor) up to 66. Each is
    /// filtered by the ratio against the current depth. Height and depth therefore constrain each
    /// other in both directions.
    /// </summary>
    private IList<IChoice> GetShelvingHeights()
    {
        var list = new List<float>();

        // Reads the current ShelfDepth, which is why the ShelfDepth handler rebuilds this list.
        switch (Shelving.Value)
        {
            case "SmartShelf":
                list.AddRange(GenericService.GetFloats(30, 66, 1)
                    .Where(x => IsWithinRatio(x, ShelfDepth.Value)));
                break;
            case "Galrotor":
                list.AddRange(GenericService.GetFloats(34, 66, 1)
                    .Where(x => IsWithinRatio(x, ShelfDepth.Value)));
                break;
        }

        return Choice.CreateDimensions(list);
    }

    /// <summary>
    /// Labels read "No Shelves", then "1 Tier", then "n Tiers"; for example 4 gives "4 Tiers".
    /// </summary>
    private static IChoice GetTierChoice(int value)
    {
        switch (value)
        {
            case 0:
                return new Choice(0, "No Shelves");
            case 1:
                return new Choice(1, "1 Tier");
            default:
                return new Choice(value, $"{value} Tiers");
        }
    }

    private IList<IChoice> GetTiers()
    {
        return GetTiers(10);
    }

    /// <summary>
    /// The loop includes max, so GetTiers(10) yields 11 choices, 0 through 10.
    /// </summary>
    private static IList<IChoice> GetTiers(int max)
    {
        var choices = new List<IChoice>();
        for (var i = 0; i <= max; i++)
        {
            choices.Add(GetTierChoice(i));
        }

        return choices;
    }

    /// <summary>
    /// Order follows the dependencies. Base comes before Wheels and Shelving, and Shelving comes
    /// before every list that switches on it. ShelfType comes before the book-support lists that
    /// read CurrentShelf. AutoVisibility follows each ratio-filtered list.
    /// </summary>
    private void InitializeChoices()
    {
        Base.SetChoices(GetBaseChoices());
        Wheels.SetChoices(GetWheelsChoices());
        Shelving.SetChoices(GetShelvingChoices());
        ShelfSupport.SetChoices(GetShelfSupportChoices());
        ShelvingHeight.SetChoices(GetShelvingHeights());
        ShelvingHeight.AutoVisibility();
        CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
        CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
        CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
        Tiers.SetChoices(GetTiers());
        ShelfType.SetChoices(GetShelfTypeChoices());
        ShelfDepth.SetChoices(GetShelfDepths());
        ShelfDepth.AutoVisibility();
        Tops.SetChoices(GetTopChoices());
        WoodPanelFinish.SetChoices(GetWoodPanelChoices());
        Colors.SetChoices(GetColorChoices());

        BookSupportCount.SetChoices(GetBookSupportCount());
        BookSupportChoice.SetChoices(GetBookSupportChoices());
        WireBookSupportCount.SetChoices(GetWireBookSupportCount());
        WireBookSupportChoice.SetChoices(GetWireBookSupportChoices());
    }

    /// <summary>
    /// Without the option the only count is 0; otherwise GetIntegers supplies 0 to 10 in steps of
    /// 1.
    /// </summary>
    private IList<IChoice> GetBookSupportCount()
    {
        var counts = new List<int>();

        if (!CurrentShelf.HasBookSupportOption())
        {
            counts.Add(0);
            return Choice.CreateQuantities(counts);
        }

        counts.AddRange(GenericService.GetIntegers(0, 10, 1));
        return Choice.CreateQuantities(counts);
    }

    /// <summary>
    /// Each dictionary entry becomes a choice with the key as value and the entry's value as text,
    /// in the dictionary's enumeration order.
    /// </summary>
    private IList<IChoice> GetBookSupportChoices()
    {
        var dict = CurrentShelf.GetAbstractShelf().GetBookSupportChoices();
        var list = new List<IChoice>();
        foreach (var item in dict)
        {
            list.Add(new Choice(item.Key, item.Value));
        }

        return list;
    }

    private IList<IChoice> GetWireBookSupportCount()
    {
        var counts = new List<int>();

        if (!CurrentShelf.HasWireBookSupportOption())
        {
            counts.Add(0);
            return Choice.CreateQuantities(counts);
        }

        counts.AddRange(GenericService.GetIntegers(0, 10, 1));
        return Choice.CreateQuantities(counts);
    }

    private IList<IChoice> GetWireBookSupportChoices()
    {
        // The wire choices also depend on the current shelf's support type, so two CurrentShelf
        // reads build two shelves here.
        var dict = CurrentShelf.GetAbstractShelf().GetWireBookSupportChoices(CurrentShelf.SupportType());
        var list = new List<IChoice>();
        foreach (var item in dict)
        {
            list.Add(new Choice(item.Key, item.Value));
        }

        return list;
    }

    private IList<IChoice> GetColorChoices()
    {
        var choices = new List<IChoice>();
        var colorDescriptions = Tortatia.MoMoney.ColorChart.ChoosableColors;
        choices.AddRange(colorDescriptions.Select(CreateChoice));
        return choices;
    }

    private static IChoice CreateChoice(Tortatia.MoMoney.ColorDescription colorDescription)
    {
        return new Choice(colorDescription.Name, colorDescription.GetDescription(), colorDescription.GetImage());
    }

    /// <summary>
    /// Each handler rebuilds only the lists that depend on the changed value. All handlers are
    /// attached once, after Load and InitializeChoices.
    /// </summary>
    private void InitializeEvents()
    {
        CarriageLength.Sec1Count.ValueChanged += CarriageLengthChanged;
        CarriageLength.Sec2Count.ValueChanged += CarriageLengthChanged;
        CarriageLength.Sec3Count.ValueChanged += CarriageLengthChanged;
        CarriageLength.Sec1Range.ValueChanged += CarriageLengthChanged;
        CarriageLength.Sec2Range.ValueChanged += CarriageLengthChanged;
        CarriageLength.Sec3Range.ValueChanged += CarriageLengthChanged;


        // Base limits Shelving, so the whole chain below it is refreshed. Heights are rebuilt
        // before and after ShelfDepth because each list filters against the other's current value.
        // This handler does not call Update.
        Base.ValueChanged += () =>
        {
            Wheels.SetChoices(GetWheelsChoices());
            Shelving.SetChoices(GetShelvingChoices());
            ShelfSupport.SetChoices(GetShelfSupportChoices());
            ShelvingHeight.SetChoices(GetShelvingHeights());
            ShelvingHeight.AutoVisibility();
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            ShelfType.SetChoices(GetShelfTypeChoices());
            ShelfDepth.SetChoices(GetShelfDepths());
            ShelfDepth.AutoVisibility();
            ShelvingHeight.SetChoices(GetShelvingHeights());
            ShelvingHeight.AutoVisibility();
            Tops.SetChoices(GetTopChoices());
        };

        // Same chain as the Base handler without Wheels and Shelving, followed by Update for the
        // line-specific visibility and book-support state.
        Shelving.ValueChanged += () =>
        {
            ShelfSupport.SetChoices(GetShelfSupportChoices());
            ShelvingHeight.SetChoices(GetShelvingHeights());
            ShelvingHeight.AutoVisibility();
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            ShelfType.SetChoices(GetShelfTypeChoices());
            ShelfDepth.SetChoices(GetShelfDepths());
            ShelfDepth.AutoVisibility();
            ShelvingHeight.SetChoices(GetShelvingHeights());
            ShelvingHeight.AutoVisibility();
            Tops.SetChoices(GetTopChoices());
            Update();
        };

        // Height and depth filter each other, so each of these two handlers refreshes only the
        // other list.
        ShelvingHeight.ValueChanged += () =>
        {
            ShelfDepth.SetChoices(GetShelfDepths());
            ShelfDepth.AutoVisibility();
        };

        ShelfDepth.ValueChanged += () =>
        {
            ShelvingHeight.SetChoices(GetShelvingHeights());
            ShelvingHeight.AutoVisibility();
        };

        // The book-support lists read CurrentShelf, which is built from the newly selected
        // ShelfType.
        ShelfType.ValueChanged += () =>
        {
            BookSupportCount.SetChoices(GetBookSupportCount());
            BookSupportChoice.SetChoices(GetBookSupportChoices());
            WireBookSupportCount.SetChoices(GetWireBookSupportCount());
            WireBookSupportChoice.SetChoices(GetWireBookSupportChoices());
            Update();
        };

        Tops.ValueChanged += Update;

        // Steel and wood panels on the same side exclude each other: checking one clears the
        // other. If setting Value raises ValueChanged, the cleared box's handler sees false and
        // does not clear back, so no loop forms.
        FrontPanel.ValueChanged += () =>
        {
            if (FrontPanel.Value)
            {
                WoodFrontPanel.Value = false;
            }

            Update();
        };

        RearPanel.ValueChanged += () =>
        {
            if (RearPanel.Value)
                WoodRearPanel.Value = false;
            Update();
        };

        WoodFrontPanel.ValueChanged += () =>
        {
            if (WoodFrontPanel.Value)
                FrontPanel.Value = false;
            Update();
        };

        WoodRearPanel.ValueChanged += () =>
        {
            if (WoodRearPanel.Value)
                RearPanel.Value = false;
            Update();
        };

        Update();
    }

    #endregion

    #region Update

    /// <summary>
    /// Recomputes visibility and enabled state from the current values. It changes only the
    /// CardHolder, BookSupport and WireBookSupport values and never rebuilds a choice list.
    /// </summary>
    private void Update()
    {
        var steelPanels = FrontPanel.Value || RearPanel.Value;
        var woodPanels = WoodFrontPanel.Value || WoodRearPanel.Value;
        var panels = steelPanels || woodPanels;
        var woodTop = Tops.Value == CanopyTop.TypeEnum.Wood;

        ClosedBackPanel.Visible = Shelving.Value == "Galrotor";
        FullBackPanel.Visible = Shelving.Value == "SmartShelf";

        // A card holder needs some panel, steel or wood; with none it is unchecked as well as
        // hidden.
        CardHolder.Value = panels && CardHolder.Value;
        CardHolder.Visible = panels;


        // The finish picker is needed for wood panels or a wood top; the non-short-circuit | gives
        // the same result on bools.
        WoodPanelFinish.Visible = woodPanels | woodTop;

        // Book Support

        if (Shelving.Value != "Galrotor")
        {
            BookSupport.Enabled = false;
            BookSupportCount.Enabled = false;
            BookSupportChoice.Enabled = false;

            WireBookSupport.Enabled = false;
            WireBookSupportCount.Enabled = false;
            WireBookSupportChoice.Enabled = false;
        }
        else
        {
            // For Galrotor each flag is cleared when the current shelf lacks that option; count
            // and choice values are left as they are and only disabled.
            if (!CurrentShelf.HasBookSupportOption())
                BookSupport.Value = false;
            BookSupport.Enabled = CurrentShelf.HasBookSupportOption();
            BookSupportCount.Enabled = CurrentShelf.HasBookSupportOption();
            BookSupportChoice.Enabled = CurrentShelf.HasBookSupportOption();

            if (!CurrentShelf.HasWireBookSupportOption())
                WireBookSupport.Value = false;
            WireBookSupport.Enabled = CurrentShelf.HasWireBookSupportOption();
            WireBookSupportCount.Enabled = CurrentShelf.HasWireBookSupportOption();
            WireBookSupportChoice.Enabled = CurrentShelf.HasWireBookSupportOption();
        }

    }

    #endregion

    /// <summary>
    /// Raised by any of the six section count and range views. A total outside 0 to 200 shows an
    /// error box, and the length is truncated to that range and written back to the view.
    /// </summary>
    private void CarriageLengthChanged()
    {
        var selectedCarriageLength = CarriageLength.GetCarriageLength();
        var validCarriageLength = new VRange(0, 200);
        if (validCarriageLength.IsBetween(selectedCarriageLength.Length))
            return;

        var message = string.Format(
            Globalization.GetText("Valid carriage length are ({0} to {1})"),
            Measure.Format(validCarriageLength.Minimum),
            Measure.Format(validCarriageLength.Maximum));
        var caption = Globalization.GetText("Error");
        System.Windows.Forms.MessageBox.Show(message, caption,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Hand);
        selectedCarriageLength.Truncate(validCarriageLength);
        CarriageLength.SetCarriageLength(selectedCarriageLength);
    }

    /// <summary>
    /// Immutable triple of a shelving line, a height and a depth; the constructor takes the height
    /// before the depth.
    /// </summary>
    private class ShelfDepthHeight
    {
        public string Shelving { get; }
        public float ShelvingHeight { get; }
        public float ShelfDepth { get; }
        public ShelfDepthHeight(string shelving, float shelvingHeight, float shelfDepth)
        {
            Shelving = shelving;
            ShelvingHeight = shelvingHeight;
            ShelfDepth = shelfDepth;
        }
    }
}
}
