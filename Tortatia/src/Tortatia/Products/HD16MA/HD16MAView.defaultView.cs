/*
 * Presents an editing panel for one HD16MA system. The constructor copies the system's values into
 * per-field views with Load, fills their choice lists with InitializeChoices, and then subscribes
 * change handlers in InitializeEvents; Save copies the edited values back onto the same system
 * object. The racking value is the main driver: it picks the width, height, depth and flue spacer
 * lists and decides whether the eight pallet racking (Dalmeto) fields are shown. Rail type, the
 * mechanical safety brake, the safety bar type and the double-face mobile count also rebuild
 * dependent lists when they change. CreateControl lays the views out on a General and an Options
 * tab, and the carriage length view calls back into BeforeUpdate to clamp the total length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Windows;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.Shared;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Utils.Core;

// ReSharper disable once CheckNamespace
namespace Tortatia.Products.HD16MA
{
    /// <summary>
    /// Settings panel for an HD16MA system: edits a set of views seeded from the system by Load and
    /// written back by Save, and keeps dependent choice lists in step as selections change.
    /// </summary>
    public class HD16MAView : View
    {
        public AddingRowsView AddingRows { get; }

        /// <summary>
        /// The system passed to the constructor. Load reads from it and Save writes into it, so
        /// edits made in the panel reach the system only when Save is called.
        /// </summary>
        private HD16MASystem CurrentSystem { get; }

        public CarriageLengthView CarriageLength { get; }

        public ImageChoiceView<string> Racking { get; }

        public DataView<float> RackingDepth { get; }

        public DataView<float> RackingHeight { get; }

        public DataView<int> LevelsPerBay { get; }

        public DataView<float> FlueSpacer { get; }

        public DataView<HD16MASystem.RailTypeEnum> RailType { get; }

        public DataView<bool> HasRamp { get; }

        public DataView<bool> NoGrout { get; }

        public DataView<bool> DualAccess { get; }

        public DataView<bool> MechanicalSafetyBrake { get; }

        public DataView<bool> SkipValidateSeismicRail { get; }

        public DataView<bool> HasShims { get; }

        public ImageChoiceView<string> SystemColor { get; }

        public ImageChoiceView<string> HandleColor { get; }

        public DataView<double> CeilingHeight { get; }

        public DataView<bool> ShowRackingNotIncluded { get; }

        /// <summary>
        /// Supplies the pallet racking choice lists. The eight DataViewModel properties below are
        /// set to its DalmetoChoices members in the constructor, so a value set through either path
        /// changes the same object.
        /// </summary>
        private DalmetoViewModel Dalmeto { get; }

        /// <summary>
        /// The general tab binds its combo boxes to Dalmeto.DalmetoChoices directly, not to these
        /// properties, so an object assigned here after construction would not be the one shown on
        /// screen.
        /// </summary>
        public DataViewModel<ConnectorTypeEnum> ConnectorType { get; set; }

        public DataViewModel<DalmetoFrameType> FrameType { get; set; }

        public DataViewModel<BeamTypeEnum> BeamType { get; set; }

        public DataViewModel<BeamSize> BeamSize { get; set; }

        public DataViewModel<SafetyBarTypeEnum> SafetyBarType { get; set; }

        public DataViewModel<int> SafetyBarQuantity { get; set; }

        public DataViewModel<ColorTypeEnum> ColorTypeFrames { get; set; }

        public DataViewModel<ColorTypeEnum> ColorTypeBeams { get; set; }

        /// <summary>
        /// Building the panel reads the system at once through Load, so every value Load reads must
        /// already be set before the constructor runs.
        /// </summary>
        public HD16MAView(HD16MASystem system)
        {
            this.CurrentSystem = system;
            this.AddingRows = new AddingRowsView();
            // The carriage length view calls BeforeUpdate, which checks the total length against
            // the system's allowed range.
            this.CarriageLength = new CarriageLengthView { BeforeUpdate = this.BeforeUpdate };
            this.Racking = new ImageChoiceView<string>("Racking");
            this.RackingDepth = new DataView<float> { Title = "Racking Depth" };
            this.RackingHeight = new DataView<float> { Title = "Racking Height" };
            this.LevelsPerBay = new DataView<int> { Title = "Levels per Bay" };
            this.FlueSpacer = new DataView<float> { Title = "Flue Spacer" };
            this.RailType = new DataView<HD16MASystem.RailTypeEnum> { Title = "Rail Type" };
            this.HasRamp = new DataView<bool> { Title = "Has Ramp" };
            this.NoGrout = new DataView<bool> { Title = "No Grout" };
            this.DualAccess = new DataView<bool> { Title = "Dual Access" };
            this.MechanicalSafetyBrake = new DataView<bool> { Title = "Mechanical Safety Brake" };
            this.SkipValidateSeismicRail = new DataView<bool> { Title = "Ignore Seismic Rail Validation" };
            this.HasShims = new DataView<bool> { Title = "Shims Included" };
            this.SystemColor = new ImageChoiceView<string>("System Color");
            this.HandleColor = new ImageChoiceView<string>("Handle Color");
            this.CeilingHeight = new DataView<double> { Title = "Ceiling Height" };
            this.ShowRackingNotIncluded = new DataView<bool> { Title = "Show Racking Not Included" };

            this.Dalmeto = new DalmetoViewModel();
            // The supplier is fixed before the Dalmeto choices are read, since their lists can
            // depend on it.
            this.Dalmeto.DalmetoChoices.RackingSupplier.Value = RackingSupplierEnum.Tortatia;
            this.ConnectorType = this.Dalmeto.DalmetoChoices.ConnectorType;
            this.FrameType = this.Dalmeto.DalmetoChoices.FrameType;
            this.BeamType = this.Dalmeto.DalmetoChoices.BeamType;
            this.BeamSize = this.Dalmeto.DalmetoChoices.BeamSize;
            this.SafetyBarType = this.Dalmeto.DalmetoChoices.SafetyBarType;
            this.SafetyBarQuantity = this.Dalmeto.DalmetoChoices.SafetyBarQuantity;
            this.ColorTypeFrames = this.Dalmeto.DalmetoChoices.ColorTypeFrames;
            this.ColorTypeBeams = this.Dalmeto.DalmetoChoices.ColorTypeBeams;

            // Load must run before InitializeChoices, because the choice lists depend on the
            // loaded racking, rail type, brake and double-face count.
            this.Load();
            this.InitializeChoices();
            // Events are wired last so that loading values and setting the first choice lists do
            // not fire the change handlers.
            this.InitializeEvents();
        }

        /// <summary>
        /// Each call builds a new control tree, and the tab builders create fresh combo boxes and
        /// labels for the views every time.
        /// </summary>
        public override Control CreateControl()
        {
            TabView tabView = new TabView();
            tabView.AddPage("General", this.CreateGeneralTab());
            tabView.AddPage("Options", this.CreateOptionTab());
            return tabView;
        }

        private void InitializeChoices()
        {
            // The option to skip seismic rail validation can only be changed by Tortatia clients;
            // others still see the loaded value.
            this.SkipValidateSeismicRail.Enabled = MoClientAccess.IsTortatia();

            // Shims only apply to top-mounted rails; for any other rail type the box is disabled
            // and cleared.
            this.HasShims.Enabled = this.RailType.Value == HD16MASystem.RailTypeEnum.TopMounted;
            // Set explicitly here because EnabledChanged is not yet subscribed when this runs.
            this.HasShims.Value = this.HasShims.Enabled ? this.HasShims.Value : false;

            // Aisle width uses measure choices between 24 and 120 in steps of 1, and each of the
            // four row counts offers integer choices between 0 and 50.
            this.AddingRows.AisleWidth.SetChoices(Choices.GetMeasureChoices(24, 120, 1));
            this.AddingRows.CountSingleFaceFixed.SetChoices(Choices.GetIntegerChoices(0, 50));
            this.AddingRows.CountSingleFaceMobile.SetChoices(Choices.GetIntegerChoices(0, 50));
            this.AddingRows.CountDoubleFaceFixed.SetChoices(Choices.GetIntegerChoices(0, 50));
            this.AddingRows.CountDoubleFaceMobile.SetChoices(Choices.GetIntegerChoices(0, 50));
        
            // Each section gets its own list from a separate call, because GetRackingWidthChoices
            // builds a new list every time and removes items from it when the brake is on.
            this.CarriageLength.Sec1Range.SetChoices(this.GetRackingWidthChoices());
            this.CarriageLength.Sec2Range.SetChoices(this.GetRackingWidthChoices());
            this.CarriageLength.Sec3Range.SetChoices(this.GetRackingWidthChoices());
            
            this.Racking.SetChoices(this.GetRackingChoices());
            this.RackingDepth.SetChoices(this.GetRackingDepthChoices());
            this.RackingHeight.SetChoices(this.GetRackingHeightChoices());
            this.LevelsPerBay.SetChoices(this.GetLevelsPerBayChoices());
            this.FlueSpacer.SetChoices(this.GetFlueSpacerChoices());
            this.RailType.SetChoices(this.GetRailTypeChoices());
            this.HasRamp.SetChoices(GetHasRampChoices());
            this.NoGrout.SetChoices(this.GetNoGroutChoices());
            this.SystemColor.SetChoices(this.GetSystemColorChoices());
            this.HandleColor.SetChoices(this.GetHandleColorChoices());
            this.CeilingHeight.SetChoices(GetCeilingHeightChoices());

            // Dalmeto field visibility follows the loaded racking value from the start, not only
            // after the user changes racking.
            this.SetDalmetoVisibility();
        }

        /// <summary>
        /// The system colour offers the single HDGrey colour, so there is nothing for the user to
        /// pick between.
        /// </summary>
        private IList<IChoice> GetSystemColorChoices()
        {
            return Shared.Choices.GetColorChoices(ColorChart.HDGrey);
        }

        private IList<IChoice> GetHandleColorChoices()
        {
            return Shared.Choices.GetColorChoices(ColorChart.Black, ColorChart.TortatiaRed, ColorChart.TortatiaGreen);
        }

        /// <summary>
        /// Builds a new list on every call from the current racking value, then filters it by the
        /// brake setting. Madix and Konstant widths come from their shelving types, no-racking
        /// widths are plain dimensions, and pallet racking widths follow the Dalmeto RackingWidth
        /// choices.
        /// </summary>
        private IList<IChoice> GetRackingWidthChoices()
        {
            List<IChoice> choices = new List<IChoice>();
            double frameDepth = 0;
            switch (this.Racking.Value)
            {
                 case "MadixWideSpan":
                    choices = MadixWideSpanShelving.CreateWidthDimensions(GenericService.GetFloats(50.25f, 98.5f, 12));
                    break;
                case "Konstant":
                    choices = KonstantShelving.CreateWidthDimensions(GenericService.GetFloats(48f, 96f, 24));
                    break;
                case "HD16MAOtherShelving":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(48f, 144f, .25f));
                    break;
                 case "DalmetoRacking":
                    // The Dalmeto width list is read at call time, so a change in the Dalmeto
                    // selections only shows up here when one of the change handlers calls this
                    // method again.
                    choices = CreateDimensions(this.Dalmeto.DalmetoChoices.RackingWidth).ToList();
                    // Frame depth is read here only so the mechanical safety brake limit below can
                    // subtract it.
                    frameDepth = this.FrameType.Value.Depth;
                    break;
                default:
                    // An unknown racking value yields an empty width list rather than an
                    // exception.
                    choices = Choice.CreateDimensions(new float[0]);
                    break;
            }
            // With the brake on and racking set to Konstant, frameDepth stays 0 and every width
            // above 120 is removed; the float cast assumes every choice value here is a float.
            if (this.MechanicalSafetyBrake.Value)
            {
                // With the brake on, widths above 120 minus the frame depth are dropped; frame
                // depth is 0 except for pallet racking, so e.g. a 4-inch frame depth caps widths
                // at 116.
                choices.RemoveAll(x => (float)x.Value > 120d - frameDepth);
            }
            return choices;
        }

        /// <summary>
        /// Shared by the pallet racking width, depth and flue spacer lookups. The view model's
        /// choices are copied into a new list, so the result is a snapshot that does not follow
        /// later changes to the view model.
        /// </summary>
        private static IList<IChoice> CreateDimensions(DataViewModel<double> viewModel)
        {
            // Values are cast to double first, then to float, because the Dalmeto view model
            // holds doubles and the dimension choices here are floats.
            return Choice.CreateDimensions(viewModel.GetChoices().Select(x => (double)x.Value).Select(x => (float)x).ToList());
        }

        /// <summary>
        /// The keys given here are the same strings the racking switch statements and
        /// SetDalmetoVisibility compare against, so a new racking key must be added in those places
        /// too.
        /// </summary>
        private IList<IChoice> GetRackingChoices()
        {
            List<IChoice> list = new List<IChoice>();

            // Madix Wide Span is only offered to Tortatia users and Konstant only to clients that
            // have it; pallet racking and no racking are always offered.
            if (MoClientAccess.IsTortatia())
            {
                list.Add(new Choice("MadixWideSpan", "Madix Wide Span"));
            }
            
            // Both checks can pass and give four choices; a client that passes neither gets only
            // pallet racking and no racking.
            if (MoClientAccess.HasRackingKonstant())
            {
                list.Add(new Choice("Konstant", "Konstant"));
            }

            list.Add(new Choice("DalmetoRacking", "Pallet Racking"));
            list.Add(new Choice("HD16MAOtherShelving", "No Racking Included"));

            return list;
        }

        /// <summary>
        /// Ceiling height uses doubles to match its DataView&lt;double&gt;, unlike the float
        /// racking lists.
        /// </summary>
        private IList<IChoice> GetCeilingHeightChoices()
        {
            return Choice.CreateDimensions(GenericService.GetDoubles(72, 540, 1));
        }

        private IList<IChoice> GetNoGroutChoices()
        {
            // An empty list is returned, so NoGrout has no fixed choices.
            return new List<IChoice>();
        }

        /// <summary>
        /// Called when the choices are first set up and again on every rail type change. The
        /// default branch is reached only for a rail type outside the three listed, and gives an
        /// empty list.
        /// </summary>
        private IList<IChoice> GetHasRampChoices()
        {
            switch (this.RailType.Value)
            {
                case HD16MASystem.RailTypeEnum.Embedded:
                    // Each rail type allows a single fixed ramp value: only top-mounted rails have
                    // a ramp. HasRamp hides itself when its choice list is empty.
                    return Choice.CreateBooleans(new[] { false });
                case HD16MASystem.RailTypeEnum.TopMounted:
                    return Choice.CreateBooleans(new[] { true });
                case HD16MASystem.RailTypeEnum.Seismic:
                    return Choice.CreateBooleans(new[] { false });
                default:
                    return Choice.CreateBooleans(Array.Empty<bool>());
            }
        }

        /// <summary>
        /// These three rail types match the cases in GetHasRampChoices, so a rail type added here
        /// without a case there would leave the ramp list empty.
        /// </summary>
        private IList<IChoice> GetRailTypeChoices()
        {
        return new List<IChoice>
        {
            new Choice(HD16MASystem.RailTypeEnum.Embedded, "Embedded"),
            new Choice(HD16MASystem.RailTypeEnum.TopMounted, "Top Mounted"),
            new Choice(HD16MASystem.RailTypeEnum.Seismic, "Seismic"),
        };
        }

        /// <summary>
        /// Uses the panel's current racking and double-face mobile count; the overload below takes
        /// both as arguments.
        /// </summary>
        public IList<IChoice> GetFlueSpacerChoices()
        {
            // The double-face mobile count is passed because Konstant allows wider flue spacers
            // only when there are double-face mobile rows.
            return GetFlueSpacerChoices(Racking.Value, this.AddingRows.CountDoubleFaceMobile.Value);
        }
        
        /// <summary>
        /// Lets a caller ask for the list of any racking key, not just the selected one. For
        /// Konstant with doubleFace 3, the list comes from GetFloats(2, 6, 2); with doubleFace 0,
        /// the switch breaks out and only 2 is offered.
        /// </summary>
        public IList<IChoice> GetFlueSpacerChoices(string racking, int doubleFace = 0 )
        {
            switch (racking)
            {                
                case "MadixWideSpan":
                    return Choice.CreateDimensions(new[] { 2f });
                case "Konstant":
                    // With no double-face mobile rows, Konstant drops to the fixed 2-inch spacer
                    // after the switch.
                    if (doubleFace > 0)
                    {
                        return Choice.CreateDimensions(GenericService.GetFloats(2, 6, 2));
                    }
                    break;
                case "DalmetoRacking":
                    // Pallet racking spacers come from the Dalmeto view model's own FlueSpacer,
                    // not from DalmetoChoices like width and depth.
                    return CreateDimensions(this.Dalmeto.FlueSpacer);
                default:
                    // The default also covers "HD16MAOtherShelving", giving 0 to 20 in steps of 1.
                    return Choice.CreateDimensions(GenericService.GetFloats(0, 20, 1));
            }

            return Choice.CreateDimensions(new[] { 2f });
        }

        private IList<IChoice> GetLevelsPerBayChoices()
        {
            // Offers 0 to 10 levels inclusive; Enumerable.Range(0, 11) yields 11 values starting
            // at 0.
            return Choice.CreateQuantities(Enumerable.Range(0, 11));
        }

        /// <summary>
        /// Depends only on the racking key. Unlike width and depth, pallet racking heights are a
        /// fixed range here and are not read from the Dalmeto choices.
        /// </summary>
        private IList<IChoice> GetRackingHeightChoices()
        {
            IList<IChoice> choices;

            switch (this.Racking.Value)
            {
                case "MadixWideSpan":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(48f, 120f, 12f));
                    break;
                case "Konstant":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(72f, 144f, 24f));
                    break;
                case "HD16MAOtherShelving":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(48f, 192f, 1f));
                    break;
                case "DalmetoRacking":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(60f, 144f, 12f));
                    break;
                default:
                    choices = Choice.CreateDimensions(new float[0]);
                    break;
            }

            return choices;
        }

        /// <summary>
        /// Uses the panel's current racking; the overload below accepts any racking key.
        /// </summary>
        public IList<IChoice> GetRackingDepthChoices()
        {
            return GetRackingDepthChoices(Racking.Value);
        }
        
        /// <summary>
        /// An unknown racking key gives an empty list, built from a double array while the other
        /// cases use floats.
        /// </summary>
        public IList<IChoice> GetRackingDepthChoices(string racking)
        {
            IList<IChoice> choices;
            switch (racking)
            {
                case "MadixWideSpan":
                    choices = GetMadixRackingDepthChoices();
                    break;
                case "Konstant":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(36f, 48f, 6));
                    break;
                case "HD16MAOtherShelving":
                    choices = Choice.CreateDimensions(GenericService.GetFloats(18f, 60f, 1));
                    break;
                case "DalmetoRacking":
                    choices = CreateDimensions(this.Dalmeto.DalmetoChoices.RackingDepth);
                    break;
                default:
                    choices = Choice.CreateDimensions(new double[0]);
                    break;
            }
            
            return choices;
        }
        /// <summary>
        /// Static, so the Madix depth range can be obtained without building a panel.
        /// </summary>
        public static IList<IChoice> GetMadixRackingDepthChoices()
        {
            return MadixWideSpanShelving.CreateDepthDimensions(GenericService.GetFloats(20f, 50f, 6));
        }


        /// <summary>
        /// The constructor calls this before the handlers exist. A later call would assign values
        /// while the handlers from InitializeEvents are subscribed, so they could rebuild lists
        /// while values are still being loaded.
        /// </summary>
        public void Load()
        {
            this.Racking.Value = this.CurrentSystem.Racking;

            this.RackingDepth.Value = (float) this.CurrentSystem.RackingDepth;
            this.RackingHeight.Value = (float) this.CurrentSystem.RackingHeight;
            this.LevelsPerBay.Value = this.CurrentSystem.LevelsPerBay;

            // Only MyFlueSpacer is loaded; DoubleFaceSpacer is written in Save but never read
            // here.
            this.FlueSpacer.Value = this.CurrentSystem.MyFlueSpacer;
            this.RailType.Value = this.CurrentSystem.RailType.Value;
            this.HasRamp.Value = this.CurrentSystem.HasRamp.Value;
            this.NoGrout.Value = this.CurrentSystem.NoGrout.Value;
            this.SkipValidateSeismicRail.Value = this.CurrentSystem.SkipValidateSeismicRail;
            
            // The cast throws if the system's HasShims has no value.
            this.HasShims.Value = (bool)this.CurrentSystem.HasShims;
            this.SystemColor.Value = this.CurrentSystem.ColorOption.System;
            this.HandleColor.Value = this.CurrentSystem.HandleOption.Value.Color;

            this.CeilingHeight.Value = this.CurrentSystem.CeilingHeight.Value;
            this.ShowRackingNotIncluded.Value = this.CurrentSystem.ShowRackingNotIncluded.Value;
            
            // These assignments go into the shared Dalmeto view models, which are the same objects
            // the Append combo boxes are bound to.
            this.ConnectorType.Value = this.CurrentSystem.ConnectorType.Value;
            this.FrameType.Value = this.CurrentSystem.FrameType.Value;
            this.BeamType.Value = this.CurrentSystem.BeamType.Value;
            this.BeamSize.Value = this.CurrentSystem.BeamSize.Value;
            this.SafetyBarType.Value = this.CurrentSystem.SafetyBarType.Value;
            this.SafetyBarQuantity.Value = this.CurrentSystem.SafetyBarQuantity.Value;
            this.ColorTypeFrames.Value = this.CurrentSystem.ColorTypeFrames.Value;
            this.ColorTypeBeams.Value = this.CurrentSystem.ColorTypeBeams.Value;

            // Sections are loaded before the brake value below, so the width lists already built
            // from the brake setting can be applied to them.
            this.CarriageLength.SetSections(this.CurrentSystem.GetCarriageLengths());

            this.DualAccess.Value = this.CurrentSystem.DualAccess.Value;
            this.MechanicalSafetyBrake.Value = this.CurrentSystem.HasMechanicalSafetyBrake.Value;
        }

        /// <summary>
        /// Copies the panel back in nearly the same order as Load, but it also writes
        /// DoubleFaceSpacer, which Load does not read, so the two are not exact mirrors.
        /// </summary>
        public void Save()
        {
            this.CurrentSystem.Racking = this.Racking.Value;
            this.CurrentSystem.RackingDepth = this.RackingDepth.Value;
            this.CurrentSystem.RackingHeight = this.RackingHeight.Value;
            this.CurrentSystem.LevelsPerBay = this.LevelsPerBay.Value;

            this.CurrentSystem.MyFlueSpacer = this.FlueSpacer.Value;
            // The flue spacer is saved to both fields, so the double-face spacer always matches
            // it.
            this.CurrentSystem.DoubleFaceSpacer.Value = this.FlueSpacer.Value;
            this.CurrentSystem.RailType.Value = this.RailType.Value;
            this.CurrentSystem.HasRamp.Value = this.HasRamp.Value;
            this.CurrentSystem.NoGrout.Value = this.NoGrout.Value;
            this.CurrentSystem.SkipValidateSeismicRail = this.SkipValidateSeismicRail.Value;

            this.CurrentSystem.HasShims.Value = this.HasShims.Value;
            this.CurrentSystem.ColorOption.System = this.SystemColor.Value;
            // The handle colour is written into the Color of the object held by
            // HandleOption.Value, not by replacing HandleOption's value.
            this.CurrentSystem.HandleOption.Value.Color = this.HandleColor.Value;

            this.CurrentSystem.CeilingHeight.Value = this.CeilingHeight.Value;
            this.CurrentSystem.ShowRackingNotIncluded.Value = this.ShowRackingNotIncluded.Value;
            
            this.CurrentSystem.ConnectorType.Value = this.ConnectorType.Value;
            this.CurrentSystem.FrameType.Value = this.FrameType.Value;
            this.CurrentSystem.BeamType.Value = this.BeamType.Value;
            this.CurrentSystem.BeamSize.Value = this.BeamSize.Value;
            this.CurrentSystem.SafetyBarType.Value = this.SafetyBarType.Value;
            this.CurrentSystem.SafetyBarQuantity.Value = this.SafetyBarQuantity.Value;
            this.CurrentSystem.ColorTypeFrames.Value = this.ColorTypeFrames.Value;
            this.CurrentSystem.ColorTypeBeams.Value = this.ColorTypeBeams.Value;

            // Sections are copied to a list so the system does not hold a live view of the panel's
            // sections.
            this.CurrentSystem.SetCarriageLengths(this.CarriageLength.GetSections().ToList());

            this.CurrentSystem.DualAccess.Value = this.DualAccess.Value;
            this.CurrentSystem.HasMechanicalSafetyBrake.Value = this.MechanicalSafetyBrake.Value;
        }

        /// <summary>
        /// Row 0 holds racking. Row 1 holds the three width sections as count and width pairs in
        /// columns 1 to 6, with the total length in column 7. Then come the height, levels, depth
        /// and flue spacer rows, the eight Dalmeto rows, and, for new systems, a header row and the
        /// mobile row counts.
        /// </summary>
        private TableLayout CreateGeneralTab()
        {
            TableLayout tableLayout = new TableLayout();
            int currentRow = 0;

            tableLayout.SetColumnRow(8, 28);

            tableLayout.Add(this.Racking.Label, 0, currentRow);
            tableLayout.Add(this.Racking.Button, 1, currentRow, 4, 1);

			currentRow++;
            
            tableLayout.Add(new Label("Racking Width") {TextAlign = ContentAlignment.MiddleRight}, 0, currentRow);
            tableLayout.Add(this.CarriageLength.Sec1Count.CreateComboBox(), 1, currentRow);
            tableLayout.Add(this.CarriageLength.Sec1Range.CreateComboBox(), 2, currentRow);
            
            tableLayout.Add(this.CarriageLength.Sec2Count.CreateComboBox(), 3, currentRow);
            tableLayout.Add(this.CarriageLength.Sec2Range.CreateComboBox(), 4, currentRow);
            
            tableLayout.Add(this.CarriageLength.Sec3Count.CreateComboBox(), 5, currentRow);
            tableLayout.Add(this.CarriageLength.Sec3Range.CreateComboBox(), 6, currentRow);

            tableLayout.Add(this.CarriageLength.LengthLabel, 7, currentRow);

            currentRow++;

            tableLayout.Add(this.RackingHeight.CreateLabel(), 0, currentRow);
            tableLayout.Add(this.RackingHeight.CreateComboBox(), 1, currentRow, 2, 1);

            currentRow++;

            tableLayout.Add(this.LevelsPerBay.CreateLabel(), 0, currentRow);
            tableLayout.Add(this.LevelsPerBay.CreateComboBox(), 1, currentRow, 2, 1);

            currentRow++;

            tableLayout.Add(this.RackingDepth.CreateLabel(), 0, currentRow);
            tableLayout.Add(this.RackingDepth.CreateComboBox(), 1, currentRow, 2, 1);

            currentRow++;

            tableLayout.Add(this.FlueSpacer.CreateLabel(), 0, currentRow);
            tableLayout.Add(this.FlueSpacer.CreateComboBox(), 1, currentRow, 2, 1);

            currentRow++;
            
            // Each Append adds one label and combo box row and returns the next free row index.
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.ConnectorType, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.FrameType, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.BeamType, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.BeamSize, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.SafetyBarType, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.SafetyBarQuantity, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.ColorTypeBeams, currentRow);
            currentRow = this.Append(tableLayout, this.Dalmeto.DalmetoChoices.ColorTypeFrames, currentRow);

            
            // Row-adding controls are shown only for new systems.
            if (this.CurrentSystem.IsNew)
            {
                // The DF, SF and Aisle headers sit above columns 1 to 3, matching the double-face,
                // single-face and aisle count boxes in the next row. The aisle width box in column
                // 4 has no header.
                tableLayout.Add(new Label("DF"), 1, currentRow);
                tableLayout.Add(new Label("SF"), 2, currentRow);
                tableLayout.Add(new Label("Aisle"), 3, currentRow);

                currentRow++;

                tableLayout.Add(new Label("Mobile") {TextAlign = ContentAlignment.MiddleRight}, 0, currentRow);
                tableLayout.Add(this.AddingRows.CountDoubleFaceMobile.CreateComboBox(), 1, currentRow);
                tableLayout.Add(this.AddingRows.CountSingleFaceMobile.CreateComboBox(), 2, currentRow);
                tableLayout.Add(this.AddingRows.AisleCount.CreateComboBox(), 3, currentRow);
                tableLayout.Add(this.AddingRows.AisleWidth.CreateComboBox(), 4, currentRow);
            }

            return tableLayout;
        }

        /// <summary>
        /// Builds two inner tables and places them side by side in one row. The left holds colours,
        /// ceiling height and the racking-not-included box; the right holds rail type and the
        /// option check boxes.
        /// </summary>
        private TableLayout CreateOptionTab()
        {
            TableLayout tableLayout = new TableLayout();
            TableLayout leftLayout = new TableLayout();
            TableLayout rightLayout = new TableLayout();

            int currentRow = 0;
            leftLayout.SetColumnRow(8, 12);

            leftLayout.Add(this.SystemColor.Label, 0, currentRow);
            leftLayout.Add(this.SystemColor.Button, 1, currentRow, 2, 1);

            currentRow++;

            leftLayout.Add(this.HandleColor.Label, 0, currentRow);
            leftLayout.Add(this.HandleColor.Button, 1, currentRow, 2, 1);

            currentRow++;


            leftLayout.Add(this.CeilingHeight.CreateLabel(), 0, currentRow);
            leftLayout.Add(this.CeilingHeight.CreateComboBox(), 1, currentRow, 2, 1);

            currentRow++;

            leftLayout.Add(this.ShowRackingNotIncluded.CreateCheckBox(), 1, currentRow, 2, 1);

            // The null first cells leave the label column empty so the check boxes line up under
            // the rail type combo box. The empty label adds a blank row between the brake and the
            // seismic validation boxes.
            rightLayout.Add(new ListOfList<Control>
            {
                {this.RailType.CreateLabel(), this.RailType.CreateComboBox()},
                {null, this.HasRamp.CreateCheckBox()},
                {null, this.NoGrout.CreateCheckBox()},
                {null, this.DualAccess.CreateCheckBox()},
                {null, this.MechanicalSafetyBrake.CreateCheckBox()},
                {null, new Label("")},
                {null, this.SkipValidateSeismicRail.CreateCheckBox()},
                {null, this.HasShims.CreateCheckBox()},
            }, 1, 1);

            tableLayout.Add(new ListOfList<Control>
            {
                { leftLayout, rightLayout }
            }, 0, 0);

            return tableLayout;
        }

        /// <summary>
        /// Each handler recomputes its lists from the current values when it runs, rather than
        /// caching them, so the handlers can fire in any order.
        /// </summary>
        void InitializeEvents()
        {
            // Hides the ramp option whenever its choice list is empty.
            this.HasRamp.AutoVisibilityFromChoices();

            // A racking change rebuilds every racking-dependent list and then updates which
            // Dalmeto fields are visible.
            this.Racking.ValueChanged += () =>
            {
                this.RackingHeight.SetChoices(this.GetRackingHeightChoices());
                this.RackingDepth.SetChoices(this.GetRackingDepthChoices());
                this.CarriageLength.Sec1Range.SetChoices(GetRackingWidthChoices());
                this.CarriageLength.Sec2Range.SetChoices(GetRackingWidthChoices());
                this.CarriageLength.Sec3Range.SetChoices(GetRackingWidthChoices());
                this.FlueSpacer.SetChoices(this.GetFlueSpacerChoices());
                this.SetDalmetoVisibility();
            };

            // The safety bar type can change the pallet racking choices, so the dependent lists
            // are rebuilt. Dalmeto visibility is unchanged here.
            this.SafetyBarType.ValueChanged += () =>
            {
                this.RackingHeight.SetChoices(this.GetRackingHeightChoices());
                this.RackingDepth.SetChoices(this.GetRackingDepthChoices());
                this.CarriageLength.Sec1Range.SetChoices(GetRackingWidthChoices());
                this.CarriageLength.Sec2Range.SetChoices(GetRackingWidthChoices());
                this.CarriageLength.Sec3Range.SetChoices(GetRackingWidthChoices());
                this.FlueSpacer.SetChoices(this.GetFlueSpacerChoices());
            };

            // The ramp list is replaced and shim enablement is updated; the shim value itself is
            // then set by the EnabledChanged handler below.
            this.RailType.ValueChanged += () =>
            {
                this.HasRamp.SetChoices(this.GetHasRampChoices());
                this.HasShims.Enabled = this.RailType.Value == HD16MASystem.RailTypeEnum.TopMounted;
            };

            // Enabling shims ticks them and disabling clears them. This is the only place that
            // sets them on a rail type change.
            this.HasShims.EnabledChanged += () =>
            {
                this.HasShims.Value = this.HasShims.Enabled;
            };

            // The double-face mobile count only affects the Konstant flue spacer list, but the
            // list is rebuilt for any racking.
            this.AddingRows.CountDoubleFaceMobile.ValueChanged += () =>
            {
                this.FlueSpacer.SetChoices(this.GetFlueSpacerChoices());
            };

            // Only the width lists depend on the brake, so only the three section lists are
            // rebuilt.
            this.MechanicalSafetyBrake.ValueChanged += () =>
            {
                this.CarriageLength.Sec1Range.SetChoices(this.GetRackingWidthChoices());
                this.CarriageLength.Sec2Range.SetChoices(this.GetRackingWidthChoices());
                this.CarriageLength.Sec3Range.SetChoices(this.GetRackingWidthChoices());
            };
        }

        /// <summary>
        /// Setting Visible on the Dalmeto view models reaches the screen through the
        /// VisibilityChanged handlers that Append subscribes.
        /// </summary>
        private void SetDalmetoVisibility()
        {
            this.ConnectorType.Visible = this.Racking.Value == "DalmetoRacking";
            this.FrameType.Visible = this.Racking.Value == "DalmetoRacking";
            this.BeamType.Visible = this.Racking.Value == "DalmetoRacking";
            this.BeamSize.Visible = this.Racking.Value == "DalmetoRacking";
            this.SafetyBarType.Visible = this.Racking.Value == "DalmetoRacking";
            this.SafetyBarQuantity.Visible = this.Racking.Value == "DalmetoRacking";
            this.ColorTypeBeams.Visible = this.Racking.Value == "DalmetoRacking";
            this.ColorTypeFrames.Visible = this.Racking.Value == "DalmetoRacking";
        }

        /// <summary>
        /// If the total carriage length falls outside the system's range, the user is shown an
        /// error and the length is clamped. For a range of 100 to 400 and a total of 450, the
        /// message shows both bounds formatted with FormatBig, and Truncate is given 100 and 400
        /// before the result is set back on the carriage length view.
        /// </summary>
        private void BeforeUpdate()
        {
            // When the length is within the range, the update goes ahead unchanged.
            var carriageLengthRange = this.CurrentSystem.GetCarriageLengthRange(true);
            var carriageLength = CarriageLength.GetCarriageLength();
            if (carriageLengthRange.IsBetween(carriageLength.Length))
            {
                return;
            }

            // Prepare error message
            var title = Globalization.GetText("Error");
            var format = Globalization.GetText("Valid carriage length are ({0} to {1})");
            var minimum = UnitSystem.Measure.FormatBig(carriageLengthRange.Minimum);
            var maximum = UnitSystem.Measure.FormatBig(carriageLengthRange.Maximum);
            var message = string.Format(format, minimum, maximum);
            UIService.ShowError(message, title);

            // Truncate
            carriageLength.Truncate(carriageLengthRange.Minimum, carriageLengthRange.Maximum);
            // The truncated length is written back only after the error has been shown, so the
            // user sees the allowed range before the sections change.
            this.CarriageLength.SetCarriageLength(carriageLength);
        }

        /// <summary>
        /// Binds a Dalmeto view model to a new combo box both ways: view model changes update the
        /// box, and user picks update the view model.
        /// </summary>
        private int Append<T>(TableLayout tableLayout, DataViewModel<T> viewModel, int currentRow)
        {
            // A plain ComboBox is used here rather than a DataView combo box, so the handlers
            // below are what keep it and the view model in step.
            ComboBox comboBox = new ComboBox();
            Label label = new Label(viewModel.Title) { TextAlign = ContentAlignment.MiddleRight };

            tableLayout.Add(label, 0, currentRow);
            tableLayout.Add(comboBox, 1, currentRow , 4, 1);
            // The choices are copied into new Choice objects so the combo box does not share the
            // view model's choice instances.
            comboBox.SetChoices(viewModel.Choices.Select(x => new Choice(x.Value, x.Description)).ToList<IChoice>());
            comboBox.SelectedValue = viewModel.Value;
            // GetValueOrDefault turns an unset Visible into false, so a view model whose
            // visibility has never been set starts hidden along with its label.
            label.Visible =
                comboBox.Visible =
                    viewModel.Visible.GetValueOrDefault();
            viewModel.VisibilityChanged += () =>
            {
                label.Visible =
                    comboBox.Visible =
                        viewModel.Visible.GetValueOrDefault();
            };

            // Rebuilding the list when the view model's choices change keeps this box in step with
            // the Dalmeto choices as other Dalmeto selections change.
            viewModel.ChoicesChanged += () =>
            {
                List<IChoice> choices = viewModel.Choices.Select(x => new Choice(x.Value, x.Description)).ToList<IChoice>();
                comboBox.SetChoices(choices);
                // The selection is set again after the list is replaced, because replacing the
                // list can lose it.
                comboBox.SelectedValue = viewModel.Value;
            };

            viewModel.ValueChanged += () =>
            {
                comboBox.SelectedValue = viewModel.Value;
            };

            // The user's pick is written into the shared view model, which is the same object Save
            // reads, so it is saved without any further copying.
            comboBox.ValueChanged += () =>
            {
                // The cast assumes every combo box value came from this view model's choices of
                // type T.
                viewModel.Value = (T)comboBox.SelectedValue;
            };

            return currentRow + 1;
        }
    }
}
