/*
 * Edits one SmartSpaceSystem through a tabbed form whose controls are bound to one DataView or
 * ImageChoiceView per setting. The constructor copies the system's values into those views with
 * Load, fills their choice lists, and only then wires change handlers. The handlers recompute
 * dependent choice lists, visibility, enabled state and forced values whenever a setting changes.
 * CreateControl builds five tab pages over the same views and keeps references to four group
 * boxes, which the availability logic updates once they exist. Save copies every view back into
 * the system, adds default rows for a new system, then builds and initializes it.
 */
using Foundation;
using Foundation.Windows;
using MoDraw.Core;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using DataViewExtension = Foundation.Extension;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace Tortatia.Products.SmartSpace
{
	/// <summary>
	/// Edits stay in the views and the two shelf option view models until Save copies them into
	/// SmartSpaceSystem. Several handlers read group boxes that are only assigned in CreateControl,
	/// so every access to those boxes is guarded against null.
	/// </summary>
	public class SmartSpaceView : View
	{
		/// <summary>
		/// Row counts and aisle settings used only when the system is new: Load gives them fixed
		/// defaults and Save turns them into carriages and aisles.
		/// </summary>
		private Tortatia.Products.Shared.AddingRowsView AddingRowsView { get; }

		private DataView<bool> AntiSlipTape { get; }

		/// <summary>
		/// Holds three section count/range pairs whose combined length CarriageLengthChanged checks
		/// against the range allowed for the current mechanism.
		/// </summary>
		private CarriageLengthView CarriageLength { get; }

		private DataView<SmartSpaceSystem.ClosurePanelEnum> ClosingPartition { get; }

		private DataView<bool> DisableClosingPartitionSeismicZone { get; }

		private DataView<bool> Covers { get; }

		private DataView<bool> DualAccess { get; }

		private DataView<bool> SeismicRail { get; }

		private DataView<bool> Floor { get; }

		private DataView<bool> FloorLatchSafety { get; }

		private DataView<bool> FrontPanel { get; }

		private DataView<bool> FrontRamp { get; }

		private DataView<Ramp.RampEnum> FrontRampType { get; }

		/// <summary>
		/// Visible only while the front ramp is checked and its ramp type is paintable, as decided
		/// by IsFrontAntiSlipPaintVisible.
		/// </summary>
		public DataView<bool> FrontAntiSlipPaint { get; }

		private DataView<bool> FrontWoodPanel { get; }

		private DataView<SmartSpaceSystem.HandleEnum> Handle { get; }

		private ImageChoiceView<string> HandleColor { get; }

		private DataView<SmartSpaceSystem.MechanismEnum> Mechanism { get; }

		private DataView<bool> RearPanel { get; }

		private DataView<bool> RearRamp { get; }

		private DataView<bool> HasShims { get; }

		private DataView<Ramp.RampEnum> RearRampType { get; }

		private DataView<bool> RearAntiSlipPaint { get; }

		private DataView<bool> RearWoodPanel { get; }

		private DataView<float> ShelfDepth { get; }

		/// <summary>
		/// Option set for ordinary shelves. Load and Save move it to and from
		/// SmartSpaceSystem.DefaultOption, and UpdateShelfOptions decides which of its options are
		/// shown.
		/// </summary>
		private Tortatia.Products.Shared.ShelfOptionsViewModel ShelfOptions { get; } = new Tortatia.Products.Shared.ShelfOptionsViewModel();

		private ImageChoiceView<int> ShelfSupport { get; }

		/// <summary>
		/// Its value is a shelf's ShelfType, the value that CreateChoice(Shelf) gives each choice,
		/// and it drives UpdateShelfOptions.
		/// </summary>
		private ImageChoiceView<string> ShelfType { get; }

		/// <summary>
		/// Holds a shelving key. The value "BoltedBULKRAK" switches on the top shelf options,
		/// disables double face rows, and clears and disables the panel and partition settings.
		/// </summary>
		private ImageChoiceView<string> Shelving { get; }

		private DataView<float> ShelvingHeight { get; }

		private DataView<float> BumperSize { get; }

		private DataView<bool> IsBulkRakBoltedPreassembled { get; }

		private SmartSpaceSystem SmartSpaceSystem { get; }

		private DataView<int> Tiers { get; }

		private DataView<bool> Tops { get; }

		private ImageChoiceView<string> WoodPanelColor { get; }

		private ImageChoiceView<string> PanelColor { get; }

		private DataView<bool> CardHolder { get; }

		private DataView<bool> FullBackSFF { get; }

		private DataView<bool> FullBackSFM { get; }

		private DataView<bool> FullBackDFF { get; }

		private DataView<bool> FullBackDFM { get; }

		/// <summary>
		/// Option set for the top shelf. It is only filled and shown while Shelving is
		/// "BoltedBULKRAK"; in every other case its Options list is cleared.
		/// </summary>
		private Tortatia.Products.Shared.ShelfOptionsViewModel TopShelfOptions { get; } = new Tortatia.Products.Shared.ShelfOptionsViewModel();

		/// <summary>
		/// Assigned in CreateShelfOptionsLayout and null until CreateControl runs, which is why
		/// UpdateTopShelfOptions checks it before use.
		/// </summary>
		private GroupBox TopShelfOptionsGroupBox { get; set; }

		/// <summary>
		/// This box and the two below are assigned while CreateControl builds its pages.
		/// UpdateShelvingOptionsAvailability skips any of them that are still null.
		/// </summary>
		private GroupBox PanelsGroupBox { get; set; }

		private GroupBox WoodPanelsGroupBox { get; set; }

		private GroupBox FullBackPanelsGroupBox { get; set; }

		public SmartSpaceView(SmartSpaceSystem system)
		{
			this.AddingRowsView = new Tortatia.Products.Shared.AddingRowsView();
			this.AntiSlipTape = new DataView<bool>();
			this.CarriageLength = new CarriageLengthView();
			this.ClosingPartition = new DataView<SmartSpaceSystem.ClosurePanelEnum>();
			this.DisableClosingPartitionSeismicZone = new DataView<bool>();
			this.Covers = new DataView<bool>();
			this.DualAccess = new DataView<bool>();
			this.SeismicRail = new DataView<bool>();
			this.Floor = new DataView<bool>();
			this.FloorLatchSafety = new DataView<bool>();
			this.FrontPanel = new DataView<bool>();
			this.FrontRamp = new DataView<bool>();
			this.FrontRampType = new DataView<Ramp.RampEnum>();
			this.FrontAntiSlipPaint = new DataView<bool>();
			this.FrontWoodPanel = new DataView<bool>();
			this.Handle = new DataView<SmartSpaceSystem.HandleEnum>();
			this.HandleColor = new ImageChoiceView<string>("Handle Color");
			this.Mechanism = new DataView<SmartSpaceSystem.MechanismEnum>();
			this.RearPanel = new DataView<bool>();
			this.RearRamp = new DataView<bool>();
			this.HasShims = new DataView<bool>();
			this.RearRampType = new DataView<Ramp.RampEnum>();
			this.RearAntiSlipPaint = new DataView<bool>();
			this.RearWoodPanel = new DataView<bool>();
			this.ShelfDepth = new DataView<float>();
			this.ShelfSupport = new ImageChoiceView<int>();
			this.ShelfType = new ImageChoiceView<string>();
			this.Shelving = new ImageChoiceView<string>();
			this.ShelvingHeight = new DataView<float>();
			this.BumperSize = new DataView<float>();
			this.IsBulkRakBoltedPreassembled = new DataView<bool>();
			this.Tiers = new DataView<int>();
			this.Tops = new DataView<bool>();
			this.WoodPanelColor = new ImageChoiceView<string>("Wood Color");
			this.PanelColor = new ImageChoiceView<string>("Panel Color");
			this.CardHolder = new DataView<bool>();
			this.FullBackSFF = new DataView<bool>();
			this.FullBackSFM = new DataView<bool>();
			this.FullBackDFF = new DataView<bool>();
			this.FullBackDFM = new DataView<bool>();

			// The system must be stored before Load, because Load and every later step read from
			// it.
			SmartSpaceSystem = system;
			Handle.Title = "Handle";
			BumperSize.Title = "Bumper Size";
			// Load runs before InitializeEvents, so copying the system's values into the views
			// triggers none of the change handlers. InitializeEvents then calls Update and the two
			// availability methods once, which applies the dependent rules to the loaded values.
			Load();
			// The choice lists for support, heights, lengths, shelf types and depths are computed
			// from the already loaded Shelving, ShelfSupport and panel values, so this step has to
			// follow Load.
			InitializeChoices();
			InitializeEvents();
		}

		/// <summary>
		/// Each Create*Layout call makes new controls bound to the shared views, so the pages show
		/// the current values without any extra copying.
		/// </summary>
		public override Control CreateControl()
		{
			TabView tabView = new TabView();
			tabView.AddPage("General", CreateGeneralLayout());
			tabView.AddPage("Floor & Ramp", CreateFloorLayout());
			tabView.AddPage("Carriage", CreateCarriageOptionsLayout());
			tabView.AddPage("Shelving", CreateShelvingOptionsLayout());
			tabView.AddPage("Shelf", CreateShelfOptionsLayout());

			// The call in InitializeEvents ran before the full back, panel and wood panel group
			// boxes existed and so skipped them. Calling it again now gives those boxes the right
			// enabled state for the current shelving.
			UpdateShelvingOptionsAvailability();

			return tabView;
		}

		/// <summary>
		/// Copies every edited value back to the system, then for a new system builds its default
		/// rows, and finally rebuilds. The sections list is refilled in place.
		/// </summary>
		public void Save()
		{
			// The order mirrors Load. Each view value is written to the matching system property
			// or DefaultOption field; this method does no validation of its own.
			SmartSpaceSystem.Shelving.Value = Shelving.Value;
			SmartSpaceSystem.ShelfSupport.Value = ShelfSupport.Value;
			SmartSpaceSystem.Sections.Clear();
			// GetSections reflects any truncation that CarriageLengthChanged already applied, so
			// the saved sections stay inside the last range that was checked.
			SmartSpaceSystem.Sections.AddRange(CarriageLength.GetSections());
			SmartSpaceSystem.ShelvingHeight.Value = ShelvingHeight.Value;
			SmartSpaceSystem.BumperSize.Value = BumperSize.Value;
			SmartSpaceSystem.IsPreassembledShelving = IsBulkRakBoltedPreassembled.Value;
			SmartSpaceSystem.DefaultOption.Tiers = Tiers.Value;
			SmartSpaceSystem.DefaultOption.ShelfType = ShelfType.Value;
			SmartSpaceSystem.DefaultOption.ShelfDepth.Value = ShelfDepth.Value;
			SmartSpaceSystem.Mechanism.Value = Mechanism.Value;
			SmartSpaceSystem.Handle.Value = Handle.Value;
			SmartSpaceSystem.HandleColor.Value = HandleColor.Value;
			SmartSpaceSystem.DualAccess.Value = DualAccess.Value;
			SmartSpaceSystem.Covers.Value = Covers.Value;
			SmartSpaceSystem.SeismicRail.Value = SeismicRail.Value;
			SmartSpaceSystem.Floor.Value = Floor.Value;
			SmartSpaceSystem.FloorLatchSafety.Value = FloorLatchSafety.Value;
			SmartSpaceSystem.FrontPanel.Value = FrontPanel.Value;
			SmartSpaceSystem.RearPanel.Value = RearPanel.Value;
			SmartSpaceSystem.FrontWoodPanel.Value = FrontWoodPanel.Value;
			SmartSpaceSystem.RearWoodPanel.Value = RearWoodPanel.Value;
			SmartSpaceSystem.WoodPanelColor.Value = WoodPanelColor.Value;
			SmartSpaceSystem.PanelColor.Value = PanelColor.Value;
			SmartSpaceSystem.HasTops.Value = Tops.Value;
			SmartSpaceSystem.ClosurePanel.Value = ClosingPartition.Value;
			SmartSpaceSystem.DisableClosingPartitionSeismicZone.Value = DisableClosingPartitionSeismicZone.Value;
			SmartSpaceSystem.FrontRamp.Value = FrontRamp.Value;
			SmartSpaceSystem.FrontRampType.Value = FrontRampType.Value;
			SmartSpaceSystem.FrontAntiSlipPaint.Value = FrontAntiSlipPaint.Value;
			SmartSpaceSystem.RearRamp.Value = RearRamp.Value;
			SmartSpaceSystem.RearRampType.Value = RearRampType.Value;
			SmartSpaceSystem.RearAntiSlipPaint.Value = RearAntiSlipPaint.Value;
			SmartSpaceSystem.AntiSlipTape.Value = AntiSlipTape.Value;
			SmartSpaceSystem.HasShims.Value = HasShims.Value;
			SmartSpaceSystem.CardHolders.Value = CardHolder.Value;
			SmartSpaceSystem.DefaultOption.FullBackSFF.Value = FullBackSFF.Value;
			SmartSpaceSystem.DefaultOption.FullBackSFM.Value = FullBackSFM.Value;
			SmartSpaceSystem.DefaultOption.FullBackDFF.Value = FullBackDFF.Value;
			SmartSpaceSystem.DefaultOption.FullBackDFM.Value = FullBackDFM.Value;
			// The shelf option view models write their state after the DefaultOption fields above
			// have been set. Both calls run even when TopShelfOptions has been cleared for
			// shelving other than BULKRAK.
			ShelfOptions.Save(SmartSpaceSystem, SmartSpaceSystem.DefaultOption);
			TopShelfOptions.Save(SmartSpaceSystem, SmartSpaceSystem.TopShelfOptions);

			// Default rows are only generated for a new system. An existing layout keeps its rows,
			// and the AddingRowsView values are ignored for it.
			if (SmartSpaceSystem.IsNew)
			{
				SmartSpaceSystem.ClearRows();
				// The first flag of AddCarriages follows the double face counts and the second
				// follows the mobile counts. With the defaults from Load this adds 3 double face
				// mobile carriages, then 1 single face fixed, and then 1 aisle of width 36 before
				// AutoArrange places them.
				SmartSpaceSystem.AddCarriages(AddingRowsView.CountDoubleFaceMobile.Value, true, true);
				SmartSpaceSystem.AddCarriages(AddingRowsView.CountSingleFaceMobile.Value, false, true);
				SmartSpaceSystem.AddCarriages(AddingRowsView.CountDoubleFaceFixed.Value, true, false);
				SmartSpaceSystem.AddCarriages(AddingRowsView.CountSingleFaceFixed.Value, false, false);
				SmartSpaceSystem.AddAisles(AddingRowsView.AisleCount.Value, AddingRowsView.AisleWidth.Value);
				SmartSpaceSystem.AutoArrange();
			}

			// The result is captured before Build so the message can be shown after the system has
			// been rebuilt and initialized with the converted rows.
			var convertedToSingleFace = SmartSpaceSystem.ConvertBulkRakToSingleFace();

			SmartSpaceSystem.Build();
			SmartSpaceSystem.Initialize();

			if (convertedToSingleFace)
			{
				SmartSpaceSystem.ShowBulkRakSingleFaceMessage();
			}
		}

		private void Load()
		{
			// The order mirrors Save, field for field, so a setting added to one method must be
			// added to the other.
			Shelving.Value = SmartSpaceSystem.Shelving.Value;
			ShelfSupport.Value = SmartSpaceSystem.ShelfSupport.Value;
			CarriageLength.SetSections(SmartSpaceSystem.Sections);
			ShelvingHeight.Value = SmartSpaceSystem.ShelvingHeight.Value;
			BumperSize.Value = SmartSpaceSystem.BumperSize.Value;
			IsBulkRakBoltedPreassembled.Value = SmartSpaceSystem.IsPreassembledShelving;
			Tiers.Value = SmartSpaceSystem.DefaultOption.Tiers;
			ShelfType.Value = SmartSpaceSystem.DefaultOption.ShelfType;
			ShelfDepth.Value = SmartSpaceSystem.DefaultOption.ShelfDepth.Value;
			Mechanism.Value = SmartSpaceSystem.Mechanism.Value;
			Handle.Value = SmartSpaceSystem.Handle.Value;
			HandleColor.Value = SmartSpaceSystem.HandleColor.Value;
			DualAccess.Value = SmartSpaceSystem.DualAccess.Value;
			Covers.Value = SmartSpaceSystem.Covers.Value;
			SeismicRail.Value = SmartSpaceSystem.SeismicRail.Value;
			Floor.Value = SmartSpaceSystem.Floor.Value;
			FloorLatchSafety.Value = SmartSpaceSystem.FloorLatchSafety.Value;
			FrontPanel.Value = SmartSpaceSystem.FrontPanel.Value;
			RearPanel.Value = SmartSpaceSystem.RearPanel.Value;
			FrontWoodPanel.Value = SmartSpaceSystem.FrontWoodPanel.Value;
			RearWoodPanel.Value = SmartSpaceSystem.RearWoodPanel.Value;
			WoodPanelColor.Value = SmartSpaceSystem.WoodPanelColor.Value;
			PanelColor.Value = SmartSpaceSystem.PanelColor.Value;
			Tops.Value = SmartSpaceSystem.HasTops.Value;
			ClosingPartition.Value = SmartSpaceSystem.ClosurePanel.Value;
			DisableClosingPartitionSeismicZone.Value = SmartSpaceSystem.DisableClosingPartitionSeismicZone.Value;
			FrontRamp.Value = SmartSpaceSystem.FrontRamp.Value;
			RearRamp.Value = SmartSpaceSystem.RearRamp.Value;
			FrontRampType.Value = SmartSpaceSystem.FrontRampType.Value;
			FrontAntiSlipPaint.Value = SmartSpaceSystem.FrontAntiSlipPaint.Value;
			RearRampType.Value = SmartSpaceSystem.RearRampType.Value;
			RearAntiSlipPaint.Value = SmartSpaceSystem.RearAntiSlipPaint.Value;
			HasShims.Value = SmartSpaceSystem.HasShims.Value;
			CardHolder.Value = SmartSpaceSystem.CardHolders.Value;
			AntiSlipTape.Value = SmartSpaceSystem.AntiSlipTape.Value;
			FullBackSFF.Value = SmartSpaceSystem.DefaultOption.FullBackSFF.Value;
			FullBackSFM.Value = SmartSpaceSystem.DefaultOption.FullBackSFM.Value;
			FullBackDFF.Value = SmartSpaceSystem.DefaultOption.FullBackDFF.Value;
			FullBackDFM.Value = SmartSpaceSystem.DefaultOption.FullBackDFM.Value;
			// These row defaults are constants rather than system values, so every new view starts
			// at 1 single face fixed, 0 single face mobile, 0 double face fixed, 3 double face
			// mobile and 1 aisle of 36. UpdateDoubleFaceAvailability may later zero the double
			// face counts.
			AddingRowsView.CountSingleFaceFixed.Value = 1;
			AddingRowsView.CountSingleFaceMobile.Value = 0;
			AddingRowsView.CountDoubleFaceFixed.Value = 0;
			AddingRowsView.CountDoubleFaceMobile.Value = 3;
			AddingRowsView.AisleCount.Value = 1;
			AddingRowsView.AisleWidth.Value = 36f;
			// The shelf option view models load their state after the plain settings, and both
			// read from the same SmartSpaceSystem.
			ShelfOptions.Load(SmartSpaceSystem, SmartSpaceSystem.DefaultOption);
			TopShelfOptions.Load(SmartSpaceSystem, SmartSpaceSystem.TopShelfOptions);
		}

		/// <summary>
		/// Runs after any of the six section combos changes and after Mechanism changes, because
		/// the allowed range depends on the mechanism. A length inside the range returns at once.
		/// Any other length shows an error with the minimum and maximum formatted in the current
		/// unit system, then truncates the length to the range and writes it back to the combos.
		/// </summary>
		private void CarriageLengthChanged()
		{
			Tortatia.Products.Shared.CarriageLength carriageLength = CarriageLength.GetCarriageLength();
			VRange validCarriageRange = SmartSpaceSystem.GetValidCarriageRange(Mechanism.Value);
			if (validCarriageRange.IsBetween(carriageLength.Length))
			{
				return;
			}
			// The format text goes through Globalization.GetText before the two formatted limits
			// are inserted, so translations must keep the {0} and {1} placeholders.
			string format = Globalization.GetText("Valid carriage length are ({0} to {1})");
			string minimum = UnitSystem.Measure.Format(validCarriageRange.Minimum);
			string maximum = UnitSystem.Measure.Format(validCarriageRange.Maximum);
			string message = string.Format(format, minimum, maximum);
			string caption = Globalization.GetText("Error");
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// The error box is modal, so the truncated length is applied only after the user
			// dismisses the message.
			carriageLength.Truncate(validCarriageRange);
			CarriageLength.SetCarriageLength(carriageLength);
		}

		/// <summary>
		/// The choice value is the shelf's ShelfType, its text is the shelf's Name, and its image
		/// is loaded through PackageManager from the shelf's image link.
		/// </summary>
		private static IChoice CreateChoice(Shelf shelf)
		{
			return new Choice(shelf.ShelfType, shelf.Name, PackageManager.Instance.GetImage(shelf.GetImageLink()));
		}

		/// <summary>
		/// The panel's Name serves as the stored value, so WoodPanelColor holds names and not
		/// descriptions.
		/// </summary>
		private static Choice CreateChoice(WoodPanelDescription woodPanel)
		{
			return new Choice(woodPanel.Name, woodPanel.GetDescription(), woodPanel.GetImage());
		}

		/// <summary>
		/// Like the wood panel overload, this stores the color's Name as the value and shows its
		/// description and image.
		/// </summary>
		private static IChoice CreateChoice(ColorDescription colorDescription)
		{
			return new Choice(colorDescription.Name, colorDescription.GetDescription(), colorDescription.GetImage());
		}

		/// <summary>
		/// The value stays the raw float while the text comes from the current measure system, so
		/// combos show converted units but save the original number.
		/// </summary>
		private static IChoice CreateChoiceMeasure(float value)
		{
			return new Choice(value, UnitSystem.Current.MeasureSystem.Format(value));
		}

		/// <summary>
		/// Each inner array is one row. A leading null leaves the first column empty, so the paint
		/// and tape checkboxes line up under the ramp type combos. The rows built from an empty
		/// label act as spacers.
		/// </summary>
		private TableLayout CreateFloorLayout()
		{
			TableLayout tableLayout = new TableLayout();
			CheckBox antiSlipTapeCheckBox = DataViewExtension.CreateCheckBox(AntiSlipTape, "Front and Rear 3M™ Safety-Walk™ Anti-Slip Tape");
			CheckBox frontAntiSlipPaintCheckBox = DataViewExtension.CreateCheckBox(FrontAntiSlipPaint, "Front Anti-Slip Black Paint");
			CheckBox rearAntiSlipPaintCheckBox = DataViewExtension.CreateCheckBox(RearAntiSlipPaint, "Rear Anti-Slip Black Paint");
			tableLayout.Add(
			[
				[
					DataViewExtension.CreateCheckBox(SeismicRail, "Seismic Rail (Hilti Anchors Included)")
				],
				[
					DataViewExtension.CreateCheckBox(Floor, "Floor")
				],
				[
					DataViewExtension.CreateCheckBox(FrontRamp, "Front Ramp"),
					DataViewExtension.CreateComboBox(FrontRampType)
				],
				[
					null,
					frontAntiSlipPaintCheckBox
				],
				[
					DataViewExtension.CreateCheckBox(RearRamp, "Rear Ramp"),
					DataViewExtension.CreateComboBox(RearRampType)
				],
				[
					null,
					rearAntiSlipPaintCheckBox
				],
				[
					null,
					antiSlipTapeCheckBox
				],
				[
					CreateLabel(string.Empty)
				],
				[
					DataViewExtension.CreateCheckBox(HasShims, "Shims Included")
				],
				[
					CreateLabel(string.Empty)
				],
				[
					DataViewExtension.CreateLabel(BumperSize),
					DataViewExtension.CreateComboBox(BumperSize)
				]
			], 1, 1);
			return tableLayout;
		}

		/// <summary>
		/// Shown as the Carriage page. Handle and FloorLatchSafety become visible or hidden through
		/// Update depending on the mechanism.
		/// </summary>
		private TableLayout CreateFrontRearLayout()
		{
			TableLayout tableLayout = new TableLayout();
			tableLayout.Add(
			[
				[
					new Label("Mechanism")
					{
						TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
					},
					DataViewExtension.CreateComboBox(Mechanism)
				],
				[
					DataViewExtension.CreateLabel(Handle),
					DataViewExtension.CreateComboBox(Handle)
				],
				[
					HandleColor.Label,
					HandleColor.Button
				],
				[
					null,
					DataViewExtension.CreateCheckBox(DualAccess, "Dual Access")
				],
				[
					null,
					DataViewExtension.CreateCheckBox(Covers, "Covers")
				],
				[
					null,
					DataViewExtension.CreateCheckBox(FloorLatchSafety, "Floor Latch Safety")
				]
			], 1, 1);
			return tableLayout;
		}

		/// <summary>
		/// The positional Add calls take column, row and an optional span on an 8 column grid. For
		/// example, Shelving.Button sits at column 1 and spans 4, and the preassembled checkbox
		/// starts at column 5 and spans 3, which ends exactly at the eighth column. Row 0 is left
		/// empty.
		/// </summary>
		private TableLayout CreateGeneralLayout()
		{
			TableLayout tableLayout = new TableLayout();
			tableLayout.SetColumnRow(8, 12);
			tableLayout.Add(new Label("Shelving")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 1);
			tableLayout.Add(Shelving.Button, 1, 1, 4);
			tableLayout.Add(DataViewExtension.CreateCheckBox(IsBulkRakBoltedPreassembled, "Bolted BULKRAK Preassembled"), 5, 1, 3);
			tableLayout.Add(new Label("Shelf Support")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 2);
			tableLayout.Add(ShelfSupport.Button, 1, 2, 4);
			tableLayout.Add(new Label("Carriage Length")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 3);
			// Each of the three sections takes one count combo and one range combo, in columns 1
			// through 6, and column 7 shows the combined length label.
			tableLayout.Add(DataViewExtension.CreateComboBox(CarriageLength.Sec1Count), 1, 3);
			tableLayout.Add(DataViewExtension.CreateComboBox(CarriageLength.Sec1Range), 2, 3);
			tableLayout.Add(DataViewExtension.CreateComboBox(CarriageLength.Sec2Count), 3, 3);
			tableLayout.Add(DataViewExtension.CreateComboBox(CarriageLength.Sec2Range), 4, 3);
			tableLayout.Add(DataViewExtension.CreateComboBox(CarriageLength.Sec3Count), 5, 3);
			tableLayout.Add(DataViewExtension.CreateComboBox(CarriageLength.Sec3Range), 6, 3);
			tableLayout.Add(CarriageLength.LengthLabel, 7, 3);
			tableLayout.Add(new Label("Shelving Height")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 4);
			tableLayout.Add(DataViewExtension.CreateComboBox(ShelvingHeight), 1, 4, 2);
			tableLayout.Add(new Label("Tiers")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 5);
			tableLayout.Add(DataViewExtension.CreateComboBox(Tiers), 1, 5, 2);
			tableLayout.Add(new Label("Shelf Type")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 6);
			tableLayout.Add(ShelfType.Button, 1, 6, 4);
			tableLayout.Add(new Label("Shelf Depth")
			{
				TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
			}, 0, 7);
			tableLayout.Add(DataViewExtension.CreateComboBox(ShelfDepth), 1, 7, 2);
			// The row count grid only appears for a new system, which matches Save, where these
			// counts are used only when IsNew is true.
			if (SmartSpaceSystem.IsNew)
			{
				tableLayout.Add(new Label("DF"), 1, 8);
				tableLayout.Add(new Label("SF"), 2, 8);
				tableLayout.Add(new Label("Mobile")
				{
					TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
				}, 0, 9);
				tableLayout.Add(new Label("Fixed")
				{
					TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
				}, 0, 10);
				tableLayout.Add(new Label("Aisle"), 3, 9);
				tableLayout.Add(DataViewExtension.CreateComboBox(AddingRowsView.CountDoubleFaceMobile), 1, 9);
				tableLayout.Add(DataViewExtension.CreateComboBox(AddingRowsView.CountSingleFaceMobile), 2, 9);
				tableLayout.Add(DataViewExtension.CreateComboBox(AddingRowsView.CountDoubleFaceFixed), 1, 10);
				tableLayout.Add(DataViewExtension.CreateComboBox(AddingRowsView.CountSingleFaceFixed), 2, 10);
				tableLayout.Add(DataViewExtension.CreateComboBox(AddingRowsView.AisleCount), 3, 10);
				tableLayout.Add(DataViewExtension.CreateComboBox(AddingRowsView.AisleWidth), 4, 10);
			}
			return tableLayout;
		}

		/// <summary>
		/// Returns the same layout built by CreateFrontRearLayout, under the Carriage tab name.
		/// </summary>
		private TableLayout CreateCarriageOptionsLayout()
		{
			return CreateFrontRearLayout();
		}

		private TableLayout CreateShelvingOptionsLayout()
		{
			// The panel layout is built first, so PanelsGroupBox and WoodPanelsGroupBox are
			// assigned before FullBackPanelsGroupBox. UpdateShelvingOptionsAvailability then finds
			// all three once CreateControl calls it.
			var panelsLayout = CreatePanelsLayout();
			TableLayout tableLayout = new();
			FullBackPanelsGroupBox = CreateGroupBox("Full Back Panels", CreateFullBackPanelLayout());
			tableLayout.Add(
			[
				[
					CreateShelvingLayout()
				],
				[
					FullBackPanelsGroupBox
				]
			], 1, 1);

			// The outer layout puts the shelving settings and full back panels in the left column
			// and the panel group boxes in the right one.
			TableLayout outerLayout = new();
			outerLayout.Add(
			[
				[
					tableLayout,
					panelsLayout
				]
			], 1, 1);
			return outerLayout;
		}

		private TableLayout CreateShelfOptionsLayout()
		{
			TableLayout master = new();
			TableLayout mainShelfOptionsLayout = new();
			TableLayout topShelfOptionsLayout = new();
			(Control[] xRayDividerLabels, Control[] xRayDividerOptions) = CreateShelfOptionControls(ShelfOptions.XRayDivider);
			var mainOptionsList = new ListOfList<Control>
			{
				CreateShelfOptionControls(ShelfOptions.BookSupport),
				CreateShelfOptionControls(ShelfOptions.WireBookSupport),
				CreateShelfOptionControls(ShelfOptions.Divider),
				CreateShelfOptionControls(ShelfOptions.FrontStop),
				CreateShelfOptionControls(ShelfOptions.CenterStop),
				CreateShelfOptionControls(ShelfOptions.LabelHolder),
				CreateShelfOptionControls(ShelfOptions.ReferenceShelf),
				xRayDividerLabels,
				xRayDividerOptions,
				CreateShelfOptionControls(ShelfOptions.DifferentKeyCount),
				CreateShelfOptionControls(ShelfOptions.DrawerHeight),
				CreateShelfOptionControls(ShelfOptions.FrontStopHeight),
				CreateShelfOptionControls(ShelfOptions.IndustrialDividers),
				CreateShelfOptionControls(ShelfOptions.Lighting),
				CreateShelfOptionControls(ShelfOptions.WireMeshDecking),
				CreateShelfOptionControls(ShelfOptions.DropPanel),
				CreateShelfOptionControls(ShelfOptions.Pot),
				CreateShelfOptionControls(ShelfOptions.Plant),
				CreateShelfOptionControls((ShelfOptionViewModel)ShelfOptions.LoopAir)
			};
			mainShelfOptionsLayout.Add(mainOptionsList, 1, 1);

			// The top list reuses the main layout without the x-ray divider, key count, drawer
			// height, front stop height and industrial divider rows, so only these thirteen
			// options can appear for a top shelf.
			var topOptionsList = new ListOfList<Control>
			{
				CreateShelfOptionControls(TopShelfOptions.BookSupport),
				CreateShelfOptionControls(TopShelfOptions.WireBookSupport),
				CreateShelfOptionControls(TopShelfOptions.Divider),
				CreateShelfOptionControls(TopShelfOptions.FrontStop),
				CreateShelfOptionControls(TopShelfOptions.CenterStop),
				CreateShelfOptionControls(TopShelfOptions.LabelHolder),
				CreateShelfOptionControls(TopShelfOptions.ReferenceShelf),
				CreateShelfOptionControls(TopShelfOptions.Lighting),
				CreateShelfOptionControls(TopShelfOptions.WireMeshDecking),
				CreateShelfOptionControls(TopShelfOptions.DropPanel),
				CreateShelfOptionControls(TopShelfOptions.Pot),
				CreateShelfOptionControls(TopShelfOptions.Plant),
				CreateShelfOptionControls((ShelfOptionViewModel)TopShelfOptions.LoopAir)
			};
			topShelfOptionsLayout.Add(topOptionsList, 1, 1);

			var shelfOptionsGroupBox = CreateGroupBox("Shelf Options", mainShelfOptionsLayout);
			TopShelfOptionsGroupBox = CreateGroupBox("Top Shelf Options", topShelfOptionsLayout);
			// The fixed minimum width keeps the top shelf column from collapsing. The box is shown
			// only for "BoltedBULKRAK", and UpdateTopShelfOptions keeps that rule in step after
			// later shelving changes.
			TopShelfOptionsGroupBox.MinimumSize = new System.Drawing.Size(150, 0);
			TopShelfOptionsGroupBox.Visible = (Shelving.Value == "BoltedBULKRAK");

			master.Add(
			[
				[
					shelfOptionsGroupBox,
					TopShelfOptionsGroupBox
				]
			], 1, 1);
			return master;
		}

		/// <summary>
		/// The four labels are plain controls not bound to any view, so their visibility is set
		/// directly, both now and on each Visible change. The three combos are hidden through their
		/// DataViews in Update. The header row starts with null so the title label in the option
		/// row sits under an empty cell.
		/// </summary>
		private (Control[] labels, Control[] options) CreateShelfOptionControls(ShelfXRayDividerViewModel shelfOptionViewModel)
		{
			var shelfLabel = new Label(shelfOptionViewModel.Title);
			var sideLabel = new Label("Side");
			var middleLabel = new Label("Middle");
			var heightLabel = new Label("Height");
			var sideComboBox = shelfOptionViewModel.SideCount.CreateComboBox();
			var middleComboBox = shelfOptionViewModel.MiddleCount.CreateComboBox();
			var heightComboBox = shelfOptionViewModel.Height.CreateComboBox();

			shelfOptionViewModel.Visible.ValueChanged += () =>
			{
				shelfLabel.Visible = shelfOptionViewModel.Visible.Value;
				sideLabel.Visible = shelfOptionViewModel.Visible.Value;
				middleLabel.Visible = shelfOptionViewModel.Visible.Value;
				heightLabel.Visible = shelfOptionViewModel.Visible.Value;
				
				// The combos come from the view model's DataViews, so hiding them means setting
				// Visible on those DataViews and not on the combo controls.
				Update(shelfOptionViewModel);
			};
			shelfLabel.Visible = shelfOptionViewModel.Visible.Value;
			sideLabel.Visible = shelfOptionViewModel.Visible.Value;
			middleLabel.Visible = shelfOptionViewModel.Visible.Value;
			heightLabel.Visible = shelfOptionViewModel.Visible.Value;
			Update(shelfOptionViewModel);
			// The first array is the header row and the second is the option row, in the same
			// column order.
			return (new Control[] { null, sideLabel, middleLabel, heightLabel }, new Control[] { shelfLabel, sideComboBox, middleComboBox, heightComboBox });
		}

		/// <summary>
		/// All three parts follow the option's own Visible flag together. No other state is taken
		/// into account.
		/// </summary>
		private void Update(ShelfXRayDividerViewModel shelfOptionViewModel)
		{
			shelfOptionViewModel.SideCount.Visible = shelfOptionViewModel.Visible.Value;
			shelfOptionViewModel.MiddleCount.Visible = shelfOptionViewModel.Visible.Value;
			shelfOptionViewModel.Height.Visible = shelfOptionViewModel.Visible.Value;
		}

		/// <summary>
		/// The title label is unbound, so its visibility is copied from the view model here and
		/// again on every Visible change. The count combo is hidden through its DataView by Update.
		/// </summary>
		private Control[] CreateShelfOptionControls(ShelfCountOptionViewModel shelfOptionViewModel)
		{
			Label label = new Label(shelfOptionViewModel.Title);
			var comboBox = shelfOptionViewModel.Count.CreateComboBox();
			shelfOptionViewModel.Visible.ValueChanged += () =>
			{
				label.Visible = shelfOptionViewModel.Visible.Value;
				Update(shelfOptionViewModel);
			};
			label.Visible = shelfOptionViewModel.Visible.Value;
			Update(shelfOptionViewModel);
			return new Control[] { label, comboBox };
		}

		private void Update(ShelfCountOptionViewModel shelfOptionViewModel)
		{
			shelfOptionViewModel.Count.Visible = shelfOptionViewModel.Visible.Value;
		}

		/// <summary>
		/// Same pattern as the count overload: the label is set directly and the choice combo is
		/// hidden through its DataView.
		/// </summary>
		private Control[] CreateShelfOptionControls(Tortatia.Products.Shared.ShelfMeasureChoiceOptionViewModel shelfOptionViewModel)
		{
			Label label = new Label(shelfOptionViewModel.Title);
			var comboBox = shelfOptionViewModel.Choice.CreateComboBox();
			shelfOptionViewModel.Visible.ValueChanged += () =>
			{
				label.Visible = shelfOptionViewModel.Visible.Value;
				Update(shelfOptionViewModel);
			};
			label.Visible = shelfOptionViewModel.Visible.Value;
			Update(shelfOptionViewModel);
			return new Control[] { label, comboBox };
		}

		private void Update(ShelfMeasureChoiceOptionViewModel shelfOptionViewModel)
		{
			shelfOptionViewModel.Choice.Visible = shelfOptionViewModel.Visible.Value;
		}

		/// <summary>
		/// Same pattern again, for an option whose choice holds a string.
		/// </summary>
		private Control[] CreateShelfOptionControls(ShelfStringChoiceOptionViewModel shelfOptionViewModel)
		{
			Label label = new Label(shelfOptionViewModel.Title);
			var comboBox = shelfOptionViewModel.Choice.CreateComboBox();
			shelfOptionViewModel.Visible.ValueChanged += () =>
			{
				label.Visible = shelfOptionViewModel.Visible.Value;
				Update(shelfOptionViewModel);
			};
			label.Visible = shelfOptionViewModel.Visible.Value;
			Update(shelfOptionViewModel);
			return new Control[] { label, comboBox };
		}

		private void Update(ShelfStringChoiceOptionViewModel shelfOptionViewModel)
		{
			shelfOptionViewModel.Choice.Visible = shelfOptionViewModel.Visible.Value;
		}

		/// <summary>
		/// A single checkbox bound to Checked, which carries the title itself, so only the Checked
		/// DataView needs its visibility updated.
		/// </summary>
		private Control[] CreateShelfOptionControls(ShelfOptionViewModel shelfOptionViewModel)
		{
			CheckBox checkBox = shelfOptionViewModel.Checked.CreateCheckBox(shelfOptionViewModel.Title);
			shelfOptionViewModel.Visible.ValueChanged += () => Update(shelfOptionViewModel);
			Update(shelfOptionViewModel);
			return new Control[] { checkBox };
		}

		private void Update(ShelfOptionViewModel shelfOptionViewModel)
		{
			bool visible = shelfOptionViewModel.Visible.Value;
			shelfOptionViewModel.Checked.Visible = visible;
		}

		/// <summary>
		/// The checkbox and combo are recomputed when visibility, the checked state or the enabled
		/// flag changes, so the combo appears and disappears as the box is ticked.
		/// </summary>
		private Control[] CreateShelfOptionControls(ShelfChoiceOptionViewModel shelfOptionViewModel)
		{
			CheckBox checkBox = shelfOptionViewModel.Checked.CreateCheckBox(shelfOptionViewModel.Title);
			ComboBox comboBox = shelfOptionViewModel.Choice.CreateComboBox();
			shelfOptionViewModel.Visible.ValueChanged += () => Update(shelfOptionViewModel);
			shelfOptionViewModel.Checked.ValueChanged += () => Update(shelfOptionViewModel);
			shelfOptionViewModel.Enabled.ValueChanged += () => Update(shelfOptionViewModel);
			Update(shelfOptionViewModel);
			return new Control[] { checkBox, comboBox };
		}

		/// <summary>
		/// The combo shows only when the option is visible and checked. For example, Visible true
		/// and Checked false shows the checkbox but hides the combo. Enabled applies to both
		/// controls regardless of visibility.
		/// </summary>
		private void Update(ShelfChoiceOptionViewModel shelfOptionViewModel)
		{
			bool visible = shelfOptionViewModel.Visible.Value;
			bool choiceVisible = visible && shelfOptionViewModel.Checked.Value;
			bool enabled = shelfOptionViewModel.Enabled.Value;

			shelfOptionViewModel.Checked.Visible = visible;
			shelfOptionViewModel.Checked.Enabled = enabled;
			shelfOptionViewModel.Choice.Visible = choiceVisible;
			shelfOptionViewModel.Choice.Enabled = enabled;
		}

		/// <summary>
		/// Like the choice overload, but with a count combo as well and no Enabled handling. Both
		/// combos follow the checkbox.
		/// </summary>
		private Control[] CreateShelfOptionControls(ShelfCountChoiceOptionViewModel shelfOptionViewModel)
		{
			var checkBox = shelfOptionViewModel.Checked.CreateCheckBox(shelfOptionViewModel.Title);
			var countComboBox = shelfOptionViewModel.Count.CreateComboBox();
			var choiceComboBox = shelfOptionViewModel.Choice.CreateComboBox();
			shelfOptionViewModel.Visible.ValueChanged += () => Update(shelfOptionViewModel);
			shelfOptionViewModel.Checked.ValueChanged += () => Update(shelfOptionViewModel);
			Update(shelfOptionViewModel);
			return new Control[] { checkBox, countComboBox, choiceComboBox };
		}

		/// <summary>
		/// Both combos need the option to be visible and checked, while the checkbox needs only the
		/// option to be visible.
		/// </summary>
		private void Update(ShelfCountChoiceOptionViewModel shelfOptionViewModel)
		{
			bool visible = shelfOptionViewModel.Visible.Value;
			bool widgetsVisible = visible && shelfOptionViewModel.Checked.Value;
			shelfOptionViewModel.Checked.Visible = visible;
			shelfOptionViewModel.Count.Visible = widgetsVisible;
			shelfOptionViewModel.Choice.Visible = widgetsVisible;
		}

		/// <summary>
		/// Assigns PanelsGroupBox and WoodPanelsGroupBox as a side effect, and
		/// UpdateShelvingOptionsAvailability later enables or disables both boxes.
		/// </summary>
		private Control CreatePanelsLayout()
		{
			TableLayout tableLayout = new TableLayout();
			PanelsGroupBox = CreateGroupBox("Panels", CreateFrontRearPanelLayout());
			WoodPanelsGroupBox = CreateWoodPanelsGroupBox();
			tableLayout.Add(
			[
				[PanelsGroupBox],
				[WoodPanelsGroupBox]
			], 1, 1);
			return tableLayout;
		}

		private GroupBox CreateWoodPanelsGroupBox()
		{
			var gb = CreateGroupBox("Wood Panels", CreateWoodPanelLayout());
			// When NoWoodPanelsAndTopsOption is set, the box is hidden and disabled for good:
			// UpdateShelvingOptionsAvailability leaves it alone in that case, so the box is never
			// re-enabled.
			if (MoClientAccess.NoWoodPanelsAndTopsOption)
			{
				gb.Enabled = false;
				gb.Visible = false;
			}

			return gb;
		}

		private TableLayout CreateFullBackPanelLayout()
		{
			TableLayout tableLayout = new TableLayout();
			tableLayout.Add(
			[
				[
					DataViewExtension.CreateCheckBox(FullBackSFF, "Single Face Fixed")
				],
				[
					DataViewExtension.CreateCheckBox(FullBackSFM, "Single Face Mobile")
				],
				[
					DataViewExtension.CreateCheckBox(FullBackDFF, "Double Face Fixed")
				],
				[
					DataViewExtension.CreateCheckBox(FullBackDFM, "Double Face Mobile")
				]
			], 1, 1);
			return tableLayout;
		}

		private TableLayout CreateWoodPanelLayout()
		{
			TableLayout tableLayout = new TableLayout();

			var frontWoodPanelCheckBox = DataViewExtension.CreateCheckBox(FrontWoodPanel, "Front Wood Panel");
			var rearWoodPanelCheckBox = DataViewExtension.CreateCheckBox(RearWoodPanel, "Rear Wood Panel");
			// The note is created from the warning text and the NoWoodShowUIWarning flag, and it
			// sits on its own row above the checkboxes.
			var woodNotProvidedWarningLabel = Label.CreateNote(MoDrawMessages.WoodNotProvidedUI, MoClientAccess.NoWoodShowUIWarning);

			tableLayout.Add(
			[
				[
					woodNotProvidedWarningLabel
				],
				[
					frontWoodPanelCheckBox
				],
				[
					rearWoodPanelCheckBox
				],
				[
					WoodPanelColor.Label,
					WoodPanelColor.Button
				]
			], 1, 1);
			// The single control rows span both columns so they line up with the two column wood
			// color row below.
			tableLayout.SetColumnSpan(woodNotProvidedWarningLabel, 2);
			tableLayout.SetColumnSpan(frontWoodPanelCheckBox, 2);
			tableLayout.SetColumnSpan(rearWoodPanelCheckBox, 2);

			// The inner layout is hidden as well as the group box when the same access flag is
			// set.
			if (MoClientAccess.NoWoodPanelsAndTopsOption)
			{
				tableLayout.Enabled = false;
				tableLayout.Visible = false;
			}

			return tableLayout;
		}

		private TableLayout CreateFrontRearPanelLayout()
		{
			TableLayout tableLayout = new TableLayout();
			tableLayout.Add(
			[
				[
					DataViewExtension.CreateCheckBox(FrontPanel, "Front Panel")
				],
				[
					DataViewExtension.CreateCheckBox(RearPanel, "Rear Panel")
				],
				[
					PanelColor.Label,
					PanelColor.Button
				],
				[
					DataViewExtension.CreateCheckBox(CardHolder, "Card Holders")
				]
			], 1, 1);
			return tableLayout;
		}

		private TableLayout CreateShelvingLayout()
		{
			TableLayout tableLayout = new TableLayout();
			// The caption is split with a newline so it fits in two lines. Its row spans two
			// columns below.
			CheckBox disableClosingPartitionSeismicZoneCheckBox = DataViewExtension.CreateCheckBox(DisableClosingPartitionSeismicZone, "Do not impose closing partition" + Environment.NewLine + "based on seismic zone");
			tableLayout.Add(
			[
				[
					new Label("Closing Partitions")
					{
						TextAlign = (System.Drawing.ContentAlignment.MiddleRight)
					},
					DataViewExtension.CreateComboBox(ClosingPartition)
				],
				[
					null,
					DataViewExtension.CreateCheckBox(Tops, "Tops")
				],
				[
					CreateLabel(string.Empty)
				],
				[
					disableClosingPartitionSeismicZoneCheckBox
				]
			], 1, 1);
			tableLayout.SetColumnSpan(disableClosingPartitionSeismicZoneCheckBox, 2);
			return tableLayout;
		}

		/// <summary>
		/// Four fixed choices, one for each ClosurePanelEnum value shown.
		/// UpdateShelvingOptionsAvailability forces None for BULKRAK.
		/// </summary>
		private static IList<IChoice> GetClosinsPartitionsChoices()
		{
			return new List<IChoice>
			{
				new Choice(SmartSpaceSystem.ClosurePanelEnum.None, "None"),
				new Choice(SmartSpaceSystem.ClosurePanelEnum.RearFrameOnly, "Rear Frame Only"),
				new Choice(SmartSpaceSystem.ClosurePanelEnum.FrontAndRearFrames, "Front & Rear Frames"),
				new Choice(SmartSpaceSystem.ClosurePanelEnum.AllFrames, "All Frames")
			};
		}

		/// <summary>
		/// One choice for each color passed in, in the order given.
		/// </summary>
		private static IList<IChoice> GetColorChoices(params ColorDescription[] colorDescriptions)
		{
			List<IChoice> list = new List<IChoice>();
			list.AddRange(colorDescriptions.Select(CreateChoice));
			return list;
		}

		/// <summary>
		/// Builds a shelving object with no system, only to query available widths, depths, heights
		/// and shelves. When Shelving holds the empty string, the object is cast to NoShelving and
		/// given its default widths, depths and values before use.
		/// </summary>
		private AbstractShelving GetCurrentShelving()
		{
			if (Shelving.Value == string.Empty)
			{
				var noShelf = AbstractShelving.CreateShelving(null!, Shelving.Value) as NoShelving;
				noShelf.InitializeDefaultWidths();
				noShelf.InitializeDefaultDepths();
				noShelf.SetDefaultValues();
				return noShelf;
			}

			return AbstractShelving.CreateShelving(null!, Shelving.Value);
		}

		private static IList<IChoice> GetHandleChoices()
		{
			return new List<IChoice>
			{
				new Choice(SmartSpaceSystem.HandleEnum.SafeCrank, "SafeCrank - Large"),
				new Choice(SmartSpaceSystem.HandleEnum.ShortSafeCrank, "SafeCrank - Small")
			};
		}

		private IList<IChoice> GetHandleColorChoices()
		{
			return GetColorChoices(ColorChart.Black, ColorChart.TortatiaRed);
		}

		private static IList<IChoice> GetMechanismChoices()
		{
			return new List<IChoice>
			{
				new Choice(SmartSpaceSystem.MechanismEnum.Manual, "Manual"),
				new Choice(SmartSpaceSystem.MechanismEnum.Mechanical, "Mechanical")
			};
		}

		private static IList<IChoice> GetRampChoices()
		{
			return new List<IChoice>
			{
				new Choice(Ramp.RampEnum.Ramp, "Steel Ramp 8\"")
			};
		}

		/// <summary>
		/// Depths come from the filtered list for the current shelving. For "SmartShelf" with a
		/// SUPPORTED support type, 30 and 36 are appended when neither is present. For example, a
		/// filtered 12, 15, 18 becomes 12, 15, 18, 30, 36. If only one of the two is already
		/// present, nothing is appended.
		/// </summary>
		private IList<IChoice> GetShelfDepths()
		{
			AbstractShelving currentShelving = GetCurrentShelving();
			List<float> values = SmartSpaceShelvingFilter.FilterDepths(currentShelving, currentShelving.GetAvailableDepths()).ToList();
			if (currentShelving.GetName() == "SmartShelf" && Choices.Instance.GetShelfSupportOption(ShelfSupport.Value).SupportType == Tortatia.Products.Shared.ShelfSupport.SupportType.SUPPORTED && !values.Contains(30f) && !values.Contains(36f))
			{
				values.Add(30f);
				values.Add(36f);
			}

			List<IChoice> list = new List<IChoice>();
			list.AddRange(values.Select(CreateChoiceMeasure));
			return list;
		}

		/// <summary>
		/// The same filtered width list feeds all three section range combos in InitializeChoices
		/// and in the Shelving handler.
		/// </summary>
		private IList<IChoice> GetShelfLengths()
		{
			AbstractShelving currentShelving = GetCurrentShelving();
			IEnumerable<float> values = SmartSpaceShelvingFilter.FilterWidths(currentShelving, currentShelving.GetAvailableWidths());
			List<IChoice> list = new List<IChoice>();
			list.AddRange(values.Select(CreateChoiceMeasure));
			return list;
		}

		/// <summary>
		/// Each branch compares the shelving value with one Choices entry, so an unmatched value
		/// gives an empty list. SmartShelf gets five support choices and each other listed shelving
		/// gets one. GetShelvingChoices never offers the old 4D value, so its branch matters only
		/// when that value comes from the loaded system.
		/// </summary>
		private IList<IChoice> GetShelfSupportChoices()
		{
			List<IChoice> list = new List<IChoice>();
			if (Shelving.Value.Equals(Choices.Instance.ShelvingNone.Value))
			{
				list.Add(Choices.Instance.SupportNone);
			}

			if (Shelving.Value.Equals(Choices.Instance.ShelvingSmartShelf.Value))
			{
				list.Add(Choices.Instance.Back2BackHooked);
				list.Add(Choices.Instance.Back2BackSupported18);
				list.Add(Choices.Instance.Back2BackSupported22);
				list.Add(Choices.Instance.FullDepthSupported18);
				list.Add(Choices.Instance.FullDepthSupported22);
			}

			if (Shelving.Value.Equals(Choices.Instance.ShelvingBulkRAK.Value))
			{
				list.Add(Choices.Instance.SupportNone);
			}

			if (Shelving.Value.Equals(Choices.Instance.Shelving4DWideSpan.Value))
			{
				list.Add(Choices.Instance.Support4DWideSpan);
			}
            if (Shelving.Value.Equals(Choices.Instance.Shelving4DWideSpanOld.Value))
            {
                list.Add(Choices.Instance.Support4DWideSpanOld);
            }
            return list;
		}

		private IList<IChoice> GetShelfTypes()
		{
			IEnumerable<Shelf> availableShelfs = GetCurrentShelving().GetAvailableShelfs();
			List<IChoice> list = new List<IChoice>();
			list.AddRange(availableShelfs.Select(CreateChoice));
			return list;
		}

		/// <summary>
		/// SmartShelf is always offered; no shelving, BulkRAK and 4D wide span are added only when
		/// the matching MoClientAccess flag is set, in that order.
		/// </summary>
		private static IList<IChoice> GetShelvingChoices()
		{
			List<IChoice> list = new List<IChoice>();
			if (MoClientAccess.HasSmartSpaceNoShelving)
			{
				list.Add(Choices.Instance.ShelvingNone);
			}

			list.Add(Choices.Instance.ShelvingSmartShelf);
			if (MoClientAccess.HasSmartSpaceBulkRak)
			{
				list.Add(Choices.Instance.ShelvingBulkRAK);
			}

			if (MoClientAccess.HasSmartSpace4DShelving)
			{
				list.Add(Choices.Instance.Shelving4DWideSpan);
            }
            return list;
		}

		/// <summary>
		/// Whether either panel is checked is passed to the filter, which is why the FrontPanel and
		/// RearPanel handlers rebuild this list.
		/// </summary>
		private IList<IChoice> GetShelvingHeights()
		{
			IEnumerable<float> heights = SmartSpaceShelvingFilter.GetHeights(GetCurrentShelving(), FrontPanel.Value || RearPanel.Value);
			List<IChoice> list = new List<IChoice>();
			list.AddRange(heights.Select(CreateChoiceMeasure));
			return list;
		}

		/// <summary>
		/// 21 choices, 0 through 20. Values 0 and 1 have their own wording, and the loop adds the
		/// plural text, for example i = 2 gives "2 Tiers".
		/// </summary>
		private static IList<IChoice> GetTiers()
		{
			List<IChoice> list =
			[
				new Choice(0, "No Shelves"),
				new Choice(1, "1 Tier")
			];
			for (int i = 2; i <= 20; i++)
			{
				list.Add(new Choice(i, $"{i} Tiers"));
			}

			return list;
		}

		private IList<IChoice> GetWoodPanelChoices()
		{
			List<IChoice> list = new List<IChoice>();
			GenericCollection<WoodPanelDescription> woodPanels = WoodPanelChart.GetWoodPanels();
			list.AddRange(woodPanels.Select(CreateChoice));
			return list;
		}

		private IList<IChoice> GetPanelColorChoices()
		{
			List<IChoice> list = [];
			list.AddRange(ColorChart.ChoosableColors.Select(CreateChoice));
			return list;
		}

		/// <summary>
		/// Sets the first choice lists in the same order the Shelving handler later refreshes them.
		/// Lists that depend on other settings are only refreshed when those settings change.
		/// </summary>
		private void InitializeChoices()
		{
			Shelving.SetChoices(GetShelvingChoices());
			BumperSize.SetChoices(GetBumperChoices());
			ShelfSupport.SetChoices(GetShelfSupportChoices());
			ShelvingHeight.SetChoices(GetShelvingHeights());
			CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
			CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
			CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
			Tiers.SetChoices(GetTiers());
			ShelfType.SetChoices(GetShelfTypes());
			ShelfDepth.SetChoices(GetShelfDepths());
			ClosingPartition.SetChoices(GetClosinsPartitionsChoices());
			Mechanism.SetChoices(GetMechanismChoices());
			Handle.SetChoices(GetHandleChoices());
			HandleColor.SetChoices(GetHandleColorChoices());
			FrontRampType.SetChoices(GetRampChoices());
			RearRampType.SetChoices(GetRampChoices());
			WoodPanelColor.SetChoices(GetWoodPanelChoices());
			PanelColor.SetChoices(GetPanelColorChoices());
		}

		private static IList<IChoice> GetBumperChoices()
		{
			// Four fixed bumper dimensions, formatted by Choice.CreateDimensions.
			return Choice.CreateDimensions(new List<float> { 0.5f, 1.0f, 1.5f, 3.0f });
		}

		private void InitializeEvents()
		{
			// Shelving has two handlers: this delegate refreshes every list derived from the
			// shelving, then Update, subscribed further down, runs afterwards in the order added.
			Shelving.ValueChanged += delegate
			{
				ShelfSupport.SetChoices(GetShelfSupportChoices());
				ShelvingHeight.SetChoices(GetShelvingHeights());
				CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
				CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
				CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
				ShelfType.SetChoices(GetShelfTypes());
				ShelfDepth.SetChoices(GetShelfDepths());
				IsBulkRakBoltedPreassembled.Visible = Shelving.Value == "BoltedBULKRAK";
				UpdateDoubleFaceAvailability();
				UpdateShelvingOptionsAvailability();
			};
			// Only the depth list depends on the support type, because of the SmartShelf SUPPORTED
			// rule in GetShelfDepths.
			ShelfSupport.ValueChanged += delegate
			{
				ShelfDepth.SetChoices(GetShelfDepths());
			};
			// A new shelf type changes which shelf options exist, so the option sets are
			// recomputed.
			ShelfType.ValueChanged += UpdateShelfOptions;
			Handle.ValueChanged += delegate
			{
				HandleColor.SetChoices(GetHandleColorChoices());
			};
			FrontPanel.ValueChanged += delegate
			{
				ShelvingHeight.SetChoices(GetShelvingHeights());
			};
			RearPanel.ValueChanged += delegate
			{
				ShelvingHeight.SetChoices(GetShelvingHeights());
			};
			// These settings all feed the visibility and floor rules in Update, so each one
			// triggers a full recomputation.
			Shelving.ValueChanged += Update;
			SeismicRail.ValueChanged += Update;
			Floor.ValueChanged += Update;
			FrontRamp.ValueChanged += Update;
			RearRamp.ValueChanged += Update;
			FrontPanel.ValueChanged += Update;
			FrontWoodPanel.ValueChanged += Update;
			RearPanel.ValueChanged += Update;
			RearWoodPanel.ValueChanged += Update;
			Mechanism.ValueChanged += Update;
			// Ramp type changes only need to recompute paint visibility, not run the whole Update.
			FrontRampType.ValueChanged += FrontAntiSlipPaintEvent;
			RearRampType.ValueChanged += RearAntiSlipPaintEvent;

			// The range check is subscribed before the wire mesh handlers below, so for each
			// section change the length is validated and possibly truncated before wire mesh
			// availability is computed.
			CarriageLength.Sec1Count.ValueChanged += CarriageLengthChanged;
			CarriageLength.Sec2Count.ValueChanged += CarriageLengthChanged;
			CarriageLength.Sec3Count.ValueChanged += CarriageLengthChanged;
			CarriageLength.Sec1Range.ValueChanged += CarriageLengthChanged;
			CarriageLength.Sec2Range.ValueChanged += CarriageLengthChanged;
			CarriageLength.Sec3Range.ValueChanged += CarriageLengthChanged;
			Mechanism.ValueChanged += CarriageLengthChanged;

			// Wire mesh availability depends on the shelving, the sections and the shelf depth, so
			// any of these changes recomputes it.
			ShelfDepth.ValueChanged += UpdateWireMeshAvailability;
			CarriageLength.Sec1Count.ValueChanged += UpdateWireMeshAvailability;
			CarriageLength.Sec2Count.ValueChanged += UpdateWireMeshAvailability;
			CarriageLength.Sec3Count.ValueChanged += UpdateWireMeshAvailability;
			CarriageLength.Sec1Range.ValueChanged += UpdateWireMeshAvailability;
			CarriageLength.Sec2Range.ValueChanged += UpdateWireMeshAvailability;
			CarriageLength.Sec3Range.ValueChanged += UpdateWireMeshAvailability;

			// One initial pass applies all dependent rules to the loaded values. Group boxes are
			// still null here and are handled again by CreateControl.
			Update();
			UpdateDoubleFaceAvailability();
			UpdateShelvingOptionsAvailability();
		}

		/// <summary>
		/// For "BoltedBULKRAK" both double face counts are set to 0 and locked. With the Load
		/// defaults this leaves only 1 single face fixed carriage and the aisle. Switching away
		/// re-enables the combos but does not restore the old counts.
		/// </summary>
		private void UpdateDoubleFaceAvailability()
		{
            var isBulkRak = Shelving.Value == "BoltedBULKRAK";
            if (isBulkRak)
			{
				AddingRowsView.CountDoubleFaceMobile.Value = 0;
				AddingRowsView.CountDoubleFaceFixed.Value = 0;
			}

			AddingRowsView.CountDoubleFaceMobile.Enabled = !isBulkRak;
			AddingRowsView.CountDoubleFaceFixed.Enabled = !isBulkRak;
		}

		/// <summary>
		/// For "BoltedBULKRAK" the closing partition, full back panels, front and rear panels, card
		/// holders and wood panels are cleared and disabled. Switching to other shelving only
		/// re-enables them; the cleared values stay cleared.
		/// </summary>
		private void UpdateShelvingOptionsAvailability()
		{
            var isBulkRak = Shelving.Value == "BoltedBULKRAK";
            if (isBulkRak)
			{
				ClosingPartition.Value = SmartSpaceSystem.ClosurePanelEnum.None;
				DisableClosingPartitionSeismicZone.Value = false;
				FullBackSFF.Value = false;
				FullBackSFM.Value = false;
				FullBackDFF.Value = false;
				FullBackDFM.Value = false;
				FrontPanel.Value = false;
				RearPanel.Value = false;
				CardHolder.Value = false;
				FrontWoodPanel.Value = false;
				RearWoodPanel.Value = false;
            }

			ClosingPartition.Enabled = !isBulkRak;
			DisableClosingPartitionSeismicZone.Enabled = !isBulkRak;

			if (FullBackPanelsGroupBox != null)
			{
				FullBackPanelsGroupBox.Enabled = !isBulkRak;
			}

			if (PanelsGroupBox != null)
			{
				PanelsGroupBox.Enabled = !isBulkRak;
			}

			// The wood panel box is skipped when the access flag is set, so the disabled state
			// from CreateWoodPanelsGroupBox is kept.
			if (WoodPanelsGroupBox != null && !MoClientAccess.NoWoodPanelsAndTopsOption)
			{
				WoodPanelsGroupBox.Enabled = !isBulkRak;
			}
		}

		/// <summary>
		/// ShelfOptions.UpdateChoices recomputes the set of options for the shelf type and support
		/// type. Each option's Visible is then set by membership, which triggers the visibility
		/// handlers that CreateShelfOptionControls attached. The top shelf options and wire mesh
		/// availability are recomputed last.
		/// </summary>
		private void UpdateShelfOptions()
		{
			ShelfSupportOption shelfSupportOption = Choices.Instance.GetShelfSupportOption(ShelfSupport.Value);;
			ShelfOptions.UpdateChoices(ShelfType.Value, shelfSupportOption.SupportType);

			UpdateShelfOption(ShelfOptions.BookSupport);
			UpdateShelfOption(ShelfOptions.WireBookSupport);
			UpdateShelfOption(ShelfOptions.Divider);
			UpdateShelfOption(ShelfOptions.FrontStop);
			UpdateShelfOption(ShelfOptions.CenterStop);
			UpdateShelfOption(ShelfOptions.LabelHolder);
			UpdateShelfOption(ShelfOptions.ReferenceShelf);
			UpdateShelfOption(ShelfOptions.XRayDivider);
			UpdateShelfOption(ShelfOptions.DifferentKeyCount);
			UpdateShelfOption(ShelfOptions.DrawerHeight);
			UpdateShelfOption(ShelfOptions.FrontStopHeight);
			UpdateShelfOption(ShelfOptions.IndustrialDividers);
			UpdateShelfOption(ShelfOptions.Lighting);
			UpdateShelfOption(ShelfOptions.WireMeshDecking);
			UpdateShelfOption(ShelfOptions.DropPanel);
			UpdateShelfOption(ShelfOptions.Pot);
			UpdateShelfOption(ShelfOptions.Plant);
			UpdateShelfOption(ShelfOptions.LoopAir);
			UpdateTopShelfOptions();
			UpdateWireMeshAvailability();
		}

		/// <summary>
		/// For BULKRAK the top options are computed from the shelving's default top shelf. In every
		/// other case Options is cleared, so every top option below becomes invisible.
		/// </summary>
		private void UpdateTopShelfOptions()
		{
            var isBulkRak = Shelving.Value == "BoltedBULKRAK";
            if (TopShelfOptionsGroupBox != null)
			{
				TopShelfOptionsGroupBox.Visible = isBulkRak;
			}

			if (isBulkRak)
			{
                ShelfSupportOption shelfSupportOption = Choices.Instance.GetShelfSupportOption(ShelfSupport.Value);
				TopShelfOptions.UpdateChoices(GetShelvingDefaultTopShelf(), shelfSupportOption.SupportType);
			}
			else
			{
				TopShelfOptions.Options.Clear();
			}

			UpdateTopShelfOption(TopShelfOptions.BookSupport);
			UpdateTopShelfOption(TopShelfOptions.WireBookSupport);
			UpdateTopShelfOption(TopShelfOptions.Divider);
			UpdateTopShelfOption(TopShelfOptions.FrontStop);
			UpdateTopShelfOption(TopShelfOptions.CenterStop);
			UpdateTopShelfOption(TopShelfOptions.LabelHolder);
			UpdateTopShelfOption(TopShelfOptions.ReferenceShelf);
			UpdateTopShelfOption(TopShelfOptions.Lighting);
			UpdateTopShelfOption(TopShelfOptions.WireMeshDecking);
			UpdateTopShelfOption(TopShelfOptions.DropPanel);
			UpdateTopShelfOption(TopShelfOptions.Pot);
			UpdateTopShelfOption(TopShelfOptions.Plant);
			UpdateTopShelfOption(TopShelfOptions.LoopAir);
		}

		/// <summary>
		/// The same result is given to both option sets, so the main and top wire mesh options are
		/// always enabled or disabled together.
		/// </summary>
		private void UpdateWireMeshAvailability()
		{
			bool wiremeshAvailable = SmartSpaceShelvingFilter.IsWireMeshAvailable(Shelving.Value, CarriageLength.GetSections(), ShelfDepth.Value);
			ShelfOptions.SetWireMeshAvailable(wiremeshAvailable);
			TopShelfOptions.SetWireMeshAvailable(wiremeshAvailable);
		}

		/// <summary>
		/// Unlike GetCurrentShelving, this passes the real system to CreateShelving.
		/// </summary>
		private string GetShelvingDefaultTopShelf()
		{
			return AbstractShelving.CreateShelving(SmartSpaceSystem, Shelving.Value).DefaultTopShelf();
		}

		/// <summary>
		/// An option is visible only when it is in the current main Options list.
		/// </summary>
		private void UpdateShelfOption(OptionViewModel optionViewModel)
		{
			optionViewModel.Visible.Value = ShelfOptions.Options.Contains(optionViewModel);
		}

		/// <summary>
		/// Uses TopShelfOptions.Options, so the main and top visibility of the same kind of option
		/// are decided separately.
		/// </summary>
		private void UpdateTopShelfOption(OptionViewModel optionViewModel)
		{
			optionViewModel.Visible.Value = TopShelfOptions.Options.Contains(optionViewModel);
		}

		private void RearAntiSlipPaintEvent()
		{
			this.RearAntiSlipPaint.Visible = IsRearAntiSlipPaintVisible();
		}

		private void FrontAntiSlipPaintEvent()
		{
			this.FrontAntiSlipPaint.Visible = IsFrontAntiSlipPaintVisible();
		}

		/// <summary>
		/// Recomputes visibility and forced values from the current settings. Wood panel options
		/// need the matching panel and the Mechanical mechanism. Covers are cleared and locked
		/// while any panel is checked. It ends by recomputing the shelf options, so every setting
		/// wired to it also refreshes them.
		/// </summary>
		private void Update()
		{
			bool isMechacical = Mechanism.Value == SmartSpaceSystem.MechanismEnum.Mechanical;
			WoodPanelColor.Visible = (FrontWoodPanel.Value || RearWoodPanel.Value) & isMechacical;
			FrontWoodPanel.Visible = FrontPanel.Value & isMechacical;
			RearWoodPanel.Visible = RearPanel.Value & isMechacical;
			PanelColor.Visible = FrontPanel.Value || RearPanel.Value;
			CardHolder.Visible = FrontPanel.Value || RearPanel.Value;

			// A seismic rail, or shelving for which CanHaveFloor is false, clears and locks the
			// floor and both ramps. Otherwise the ramps are available only while the floor is
			// checked; if it is not, they are cleared and locked.
			if (SeismicRail.Value || !SmartSpaceSystem.CanHaveFloor(Shelving.Value))
			{
				Floor.Value = false;
				Floor.Enabled = false;
				FrontRamp.Value = false;
				RearRamp.Value = false;
				FrontRamp.Enabled = false;
				RearRamp.Enabled = false;
			}
			else
			{
				Floor.Enabled = true;
				if (Floor.Value)
				{
					FrontRamp.Enabled = true;
					RearRamp.Enabled = true;
				}
				else
				{
					FrontRamp.Value = false;
					RearRamp.Value = false;
					FrontRamp.Enabled = false;
					RearRamp.Enabled = false;
				}
			}

			// Shims and a floor exclude each other: checking the floor clears and locks the shims.
			// For example, checking the seismic rail first clears the floor, so the shims become
			// available again.
			if (Floor.Value)
			{
				HasShims.Value = false;
				HasShims.Enabled = false;
			}
			else
			{
				HasShims.Enabled = true;
			}

			FrontRampType.Visible = FrontRamp.Value;
			RearRampType.Visible = RearRamp.Value;
			FrontAntiSlipPaint.Visible = IsFrontAntiSlipPaintVisible();
			RearAntiSlipPaint.Visible = IsRearAntiSlipPaintVisible();
			// The tape option shows when at least one ramp is checked, independent of the ramp
			// types.
			AntiSlipTape.Visible = FrontRamp.Value || RearRamp.Value;
			if (FrontPanel.Value || RearPanel.Value)
			{
				Covers.Enabled = false;
				Covers.Value = false;
			}
			else
			{
				Covers.Enabled = true;
			}

			FloorLatchSafety.Visible = Mechanism.Value == SmartSpaceSystem.MechanismEnum.Manual;
			Handle.Visible = Mechanism.Value == SmartSpaceSystem.MechanismEnum.Mechanical;
            IsBulkRakBoltedPreassembled.Visible = Shelving.Value == "BoltedBULKRAK";
			UpdateShelfOptions();
		}

		/// <summary>
		/// Needs the front ramp checked and a ramp type that Ramp.IsPaintable accepts.
		/// GetRampChoices offers only one type.
		/// </summary>
		private bool IsFrontAntiSlipPaintVisible()
		{
			return FrontRamp.Value && Ramp.IsPaintable(FrontRampType.Value);
		}

		private bool IsRearAntiSlipPaintVisible()
		{
			return RearRamp.Value && Ramp.IsPaintable(RearRampType.Value);
		}

		/// <summary>
		/// The layout becomes the only control in a new titled group box.
		/// </summary>
		private GroupBox CreateGroupBox(string title, TableLayout layout)
		{
			GroupBox groupBox = new GroupBox(title);
			groupBox.AddControl(layout);
			return groupBox;
		}

		/// <summary>
		/// Used with an empty string to make blank spacer rows in the layouts.
		/// </summary>
		private static Label CreateLabel(string text)
		{
			return new Label(text);
		}
	}
}
