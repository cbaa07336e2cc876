/*
 * Edits the settings of a RackNRoll16System through a two-tab form of choice editors, and writes
 * them back to the system. The constructor builds one editor per setting, then runs Load to copy
 * the system's values in, InitializeChoices to fill every choice list, and InitializeEvents to
 * attach handlers. Most lists depend on the selected shelving through GetCurrentShelving, and two
 * also depend on the selected stored object, so changing either one rebuilds the lists below it.
 * Save copies the editors back into the same system; for a new system it also rebuilds the rows
 * from the carriage and aisle counts before building.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Objects;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.RackNRoll
{
    public class RackNRoll16View : View
    {
        /// <summary>
        /// Carriage and aisle counts that Save turns into rows, only while the system is new.
        /// </summary>
        private readonly AddingRowsView addingRowsView;
        /// <summary>
        /// Three section counts with their shelf lengths; GetCarriageLength combines them into the
        /// saved carriage length.
        /// </summary>
        private readonly CarriageLengthView carriageLength;
        private readonly DataView<float> doubleFaceSpacer;
        private readonly DataView<bool> dualAccess;
        private readonly DataView<float> flueSpacer;
        private readonly ImageChoiceView<string> handleColor;
        private readonly DataView<RackNRoll16System.HandleTypeEnum> handleType;
        private readonly DataView<bool> noGrout;
        private readonly DataView<bool> skipValidateSeismicRail;
        /// <summary>
        /// The system being edited; Load reads from it and Save writes to it.
        /// </summary>
        private readonly RackNRoll16System rackNRoll16System;
        private readonly DataView<RackNRoll16System.RailTypeEnum> railType;
        private readonly DataView<float> shelfDepth;
        /// <summary>
        /// Holds an index into the shelf-support options, not the option itself; Load and Save
        /// convert between the two through Choices.Instance.
        /// </summary>
        private readonly ImageChoiceView<int> shelfSupport;
        private readonly ImageChoiceView<string> shelfType;
        private readonly ImageChoiceView<string> shelving;
        private readonly DataView<float> shelvingHeight;
        private readonly DataView<bool> show3DStoredObjects;
        private readonly DataView<bool> showRacking3D;
        private readonly DataView<bool> showRackingNotIncluded;
        private readonly DataView<float> spaceAroundCarriages;
        private readonly ImageChoiceView<string> storedObject;
        private readonly DataView<bool> tandem;
        private readonly DataView<int> tiers;
        private readonly DataView<bool> tops;

        public RackNRoll16View(RackNRoll16System system)
        {
            // The system must be assigned before the editors are loaded, since Load and the choice
            // builders read from it.
            rackNRoll16System = system;
            shelfType = new ImageChoiceView<string>("Shelf Type");
            addingRowsView = new AddingRowsView();
            carriageLength = new CarriageLengthView();
            doubleFaceSpacer = new DataView<float> { Title = "Double Face Spacer" };
            dualAccess = new DataView<bool> { Title = "Dual Access" };
            tandem = new DataView<bool> { Title = "Tandem" };
            flueSpacer = new DataView<float> { Title = "Flue Spacer" };
            handleType = new DataView<RackNRoll16System.HandleTypeEnum> { Title = "Handle" };
            handleColor = new ImageChoiceView<string>("Handle Color");
            noGrout = new DataView<bool> { Title = "No Grout" };
            skipValidateSeismicRail = new DataView<bool> { Title = "Ignore Seismic Rail Validation" };
            tops = new DataView<bool> { Title = "Tops" };
            railType = new DataView<RackNRoll16System.RailTypeEnum> { Title = "Rail Type" };
            shelfDepth = new DataView<float> { Title = "Shelf Depth" };
            shelfSupport = new ImageChoiceView<int>("Shelf Support");
            shelving = new ImageChoiceView<string>("Shelving");
            shelvingHeight = new DataView<float> { Title = "Shelving Height" };
            show3DStoredObjects = new DataView<bool> { Title = "Show Tires (3D)" };
            spaceAroundCarriages = new DataView<float> { Title = "Space Around Carriages" };
            storedObject = new ImageChoiceView<string>("Stored Object");
            tiers = new DataView<int> { Title = "Tiers" };
            showRackingNotIncluded = new DataView<bool> { Title = "Show Racking Not Included" };
            showRacking3D = new DataView<bool> { Title = "Show Racking in 3D" };

            // Handlers are attached only after Load and InitializeChoices, so setting values here
            // cannot trigger a refresh. The choice lists are then built from the shelving and
            // stored object that were just loaded.
            Load();
            InitializeChoices();
            InitializeEvents();
        }

        public override Control CreateControl()
        {
            // The controls are built from the shared editor fields, so both tabs show and change
            // the same values.
            var tabView = new TabView();
            tabView.AddPage("General", CreateGeneralTab());
            tabView.AddPage("Options", CreateOptionsTab());
            return tabView;
        }

        /// <summary>
        /// Copies every saved setting into its editor, then resets the row counts to fixed
        /// defaults, because the counts are not stored on the system.
        /// </summary>
        public void Load()
        {
            shelving.Value = rackNRoll16System.GeneralOption.Shelving;
            // Converts the stored support option into the integer index that shelfSupport holds;
            // Save reverses this with GetShelfSupportOption.
            shelfSupport.Value = Choices.Instance.GetIndex(rackNRoll16System.DefaultOption.ShelfSupportOption.Value);
            // The saved carriage length is split back into section widths, so the three count and
            // range pairs show how it was made up.
            carriageLength.SetSections(rackNRoll16System.GeneralOption.CarriageLength.Value.GetSectionWidths());
            shelvingHeight.Value = rackNRoll16System.DefaultOption.Height.Value;
            tiers.Value = rackNRoll16System.DefaultOption.Tiers;
            shelfType.Value = rackNRoll16System.DefaultOption.ShelfType;
            tops.Value = rackNRoll16System.HasTops.Value;
            storedObject.Value = rackNRoll16System.StoredObject.Value;
            doubleFaceSpacer.Value = rackNRoll16System.DoubleFaceSpacer.Value;
            spaceAroundCarriages.Value = rackNRoll16System.SpaceAroundCarriages.Value;
            shelfDepth.Value = rackNRoll16System.DefaultOption.ShelfDepth.Value;
            dualAccess.Value = rackNRoll16System.GeneralOption.DualAccess;
            tandem.Value = rackNRoll16System.HasTandem.Value;
            flueSpacer.Value = rackNRoll16System.FlueSpacer.Value;
            noGrout.Value = (bool)rackNRoll16System.NoGrout;
            skipValidateSeismicRail.Value = rackNRoll16System.SkipValidateSeismicRail;
            show3DStoredObjects.Value = rackNRoll16System.Show3DStoredObjects.Value;
            showRackingNotIncluded.Value = rackNRoll16System.ShowRackingNotIncluded.Value;
            showRacking3D.Value = rackNRoll16System.ShowRacking3D.Value;
            railType.Value = rackNRoll16System.RailType.Value;
            handleType.Value = rackNRoll16System.HandleType.Value;
            handleColor.Value = rackNRoll16System.HandleColor.Value;

            // Each Load gives three double-face mobile carriages and one aisle. The width 3 * 12 =
            // 36 lies in the 2 * 12 to 10 * 12 aisle-width list set in InitializeChoices.
            addingRowsView.CountSingleFaceFixed.Value = 0;
            addingRowsView.CountSingleFaceMobile.Value = 0;
            addingRowsView.CountDoubleFaceFixed.Value = 0;
            addingRowsView.CountDoubleFaceMobile.Value = 3;
            addingRowsView.AisleCount.Value = 1;
            addingRowsView.AisleWidth.Value = 3 * 12;
        }

        /// <summary>
        /// Writes every editor value back, the reverse of Load. Rows are rebuilt only for a new
        /// system, and the system is always built and initialized afterwards.
        /// </summary>
        public void Save()
        {
            rackNRoll16System.GeneralOption.Shelving = shelving.Value;
            // Turns the selected index back into the support option object.
            rackNRoll16System.DefaultOption.ShelfSupportOption.Value = Choices.Instance.GetShelfSupportOption(shelfSupport.Value);
            rackNRoll16System.GeneralOption.CarriageLength.Value = carriageLength.GetCarriageLength();
            rackNRoll16System.DefaultOption.Height.Value = shelvingHeight.Value;
            rackNRoll16System.DefaultOption.Tiers = tiers.Value;
            rackNRoll16System.DefaultOption.ShelfType = shelfType.Value;
            rackNRoll16System.DefaultOption.ShelfDepth.Value = shelfDepth.Value;
            rackNRoll16System.HasTops.Value = tops.Value;
            rackNRoll16System.GeneralOption.DualAccess = dualAccess.Value;
            rackNRoll16System.HasTandem.Value = tandem.Value;
            rackNRoll16System.FlueSpacer.Value = flueSpacer.Value;
            rackNRoll16System.NoGrout.Value = noGrout.Value;
            rackNRoll16System.SkipValidateSeismicRail = skipValidateSeismicRail.Value;
            rackNRoll16System.Show3DStoredObjects.Value = show3DStoredObjects.Value;
            rackNRoll16System.ShowRackingNotIncluded.Value = showRackingNotIncluded.Value;
            rackNRoll16System.ShowRacking3D.Value = showRacking3D.Value;
            rackNRoll16System.StoredObject.Value = storedObject.Value;
            rackNRoll16System.DoubleFaceSpacer.Value = doubleFaceSpacer.Value;
            rackNRoll16System.SpaceAroundCarriages.Value = spaceAroundCarriages.Value;
            rackNRoll16System.RailType.Value = railType.Value;
            rackNRoll16System.HandleType.Value = handleType.Value;
            rackNRoll16System.HandleColor.Value = handleColor.Value;

            // The row counts are shown only for a new system, so an existing layout keeps its rows
            // and only its options change.
            if (rackNRoll16System.IsNew)
            {
                // Existing rows are cleared first, so repeated saves on a new system do not keep
                // adding carriages.
                rackNRoll16System.ClearRows();
                // The boolean pairs follow the counts: the first matches double face, the second
                // mobile. With Load's defaults this adds three double-face mobile carriages. The
                // fixed counts have no editor on the General tab, so they stay at Load's zero.
                rackNRoll16System.AddCarriages(addingRowsView.CountDoubleFaceMobile.Value, true, true);
                rackNRoll16System.AddCarriages(addingRowsView.CountSingleFaceMobile.Value, false, true);
                rackNRoll16System.AddCarriages(addingRowsView.CountDoubleFaceFixed.Value, true, false);
                rackNRoll16System.AddCarriages(addingRowsView.CountSingleFaceFixed.Value, false, false);
                // Aisles are added after all carriages and before AutoArrange, which places
                // everything added here.
                rackNRoll16System.AddAisles(addingRowsView.AisleCount.Value, addingRowsView.AisleWidth.Value);
                rackNRoll16System.AutoArrange();
            }
            // Build and Initialize run for new and existing systems alike, after all options are
            // written.
            rackNRoll16System.Build();
            rackNRoll16System.Initialize();
        }

        /// <summary>
        /// Lays the general settings out on a grid of eight columns and twelve rows, one setting
        /// per row starting at row 1.
        /// </summary>
        private TableLayout CreateGeneralTab()
        {
            var tableLayout = new TableLayout();
            tableLayout.SetColumnRow(8, 12);
            tableLayout.Add(shelving.Label, 0, 1);
            // The image buttons span four columns so the selection has room beside its label.
            tableLayout.Add(shelving.Button, 1, 1, 4, 1);
            tableLayout.Add(shelfSupport.Label, 0, 2);
            tableLayout.Add(shelfSupport.Button, 1, 2, 4, 1);
            
            // Row 3 holds the three section count and range pairs in columns 1 to 6, with the
            // combined length label in column 7, the widest row in the grid.
            tableLayout.Add(new Label("Carriage Length") { TextAlign = ContentAlignment.MiddleRight }, 0, 3);
            tableLayout.Add(carriageLength.Sec1Count.CreateComboBox(), 1, 3);
            tableLayout.Add(carriageLength.Sec1Range.CreateComboBox(), 2, 3);
            tableLayout.Add(carriageLength.Sec2Count.CreateComboBox(), 3, 3);
            tableLayout.Add(carriageLength.Sec2Range.CreateComboBox(), 4, 3);
            tableLayout.Add(carriageLength.Sec3Count.CreateComboBox(), 5, 3);
            
            tableLayout.Add(carriageLength.Sec3Range.CreateComboBox(), 6, 3);
            tableLayout.Add(carriageLength.LengthLabel, 7, 3);

            tableLayout.Add(shelvingHeight.CreateLabel(), 0, 4);
            tableLayout.Add(shelvingHeight.CreateComboBox(), 1, 4, 2);

            tableLayout.Add(tiers.CreateLabel(), 0, 5);
            tableLayout.Add(tiers.CreateComboBox(), 1, 5, 2);

            
            tableLayout.Add(shelfType.Label, 0, 6);
            tableLayout.Add(shelfType.Button, 1, 6, 4, 1);

            tableLayout.Add(shelfDepth.CreateLabel(), 0, 7);
            tableLayout.Add(shelfDepth.CreateComboBox(), 1, 7, 2);

            // Rows 8 and 9 appear only for a new system, matching Save, which uses these counts
            // only in that case. Column 4 holds the aisle width under the shared Aisle header.
            if (rackNRoll16System.IsNew)
            {
                tableLayout.Add(new Label("DF"), 1, 8);
                tableLayout.Add(new Label("SF"), 2, 8);
                tableLayout.Add(new Label("Mobile") { TextAlign = ContentAlignment.MiddleRight }, 0, 9);
                tableLayout.Add(new Label("Aisle"), 3, 8);
                tableLayout.Add(addingRowsView.CountDoubleFaceMobile.CreateComboBox(), 1, 9);
                tableLayout.Add(addingRowsView.CountSingleFaceMobile.CreateComboBox(), 2, 9);
                tableLayout.Add(addingRowsView.AisleCount.CreateComboBox(), 3, 9);
                tableLayout.Add(addingRowsView.AisleWidth.CreateComboBox(), 4, 9);
            }
            return tableLayout;
        }

        /// <summary>
        /// Builds four group boxes and places them two by two: Options beside Rails, then Other
        /// beside Visibility.
        /// </summary>
        private TableLayout CreateOptionsTab()
        {
            var mainTableLayout = new TableLayout();

            var options = new GroupBox("Options");
            var optionsTableLayout = new TableLayout();
            optionsTableLayout.Add(new ListOfList<Control>
            {
                new Control[] { handleType.CreateLabel(), handleType.CreateComboBox() },
                new Control[] { handleColor.Label, handleColor.Button }
            }, 1, 1);
            options.AddControl(optionsTableLayout);

            var rails = new GroupBox("Rails");
            var railsTableLayout = new TableLayout();
            railsTableLayout.Add(new ListOfList<Control>
            {
                new Control[] { railType.CreateLabel(), railType.CreateComboBox() },
                new[] { null, noGrout.CreateCheckBox() },
                new[] { null, skipValidateSeismicRail.CreateCheckBox() }
            }, 1, 1);
            rails.AddControl(railsTableLayout);

            var other = new GroupBox("Other");
            var otherTableLayout = new TableLayout();
            otherTableLayout.Add(new ListOfList<Control>
            {
                new[] { tops.CreateCheckBox() },
                new[] { dualAccess.CreateCheckBox() },
                new[] { tandem.CreateCheckBox() },
                new Control[] { flueSpacer.CreateLabel(), flueSpacer.CreateComboBox() },
                new Control[] { storedObject.Label, storedObject.Button },
                new Control[] { doubleFaceSpacer.CreateLabel(), doubleFaceSpacer.CreateComboBox() },
                new Control[] { spaceAroundCarriages.CreateLabel(), spaceAroundCarriages.CreateComboBox() }
            }, 1, 1);
            other.AddControl(otherTableLayout);

            var visibility = new GroupBox("Visibility");
            var visibilityTableLayout = new TableLayout();
            visibilityTableLayout.Add(new ListOfList<Control>
            {
                new[] { null, show3DStoredObjects.CreateCheckBox() },
                new[] { null, showRackingNotIncluded.CreateCheckBox() },
                new[] { null, showRacking3D.CreateCheckBox() }
            }, 1, 1);
            visibility.AddControl(visibilityTableLayout);

            mainTableLayout.Add(new ListOfList<Control>
            {
                new[] { options, rails },
                new[] { other, visibility }
            });
            return mainTableLayout;
        }

        /// <summary>
        /// Creates a shelving object from the system and the selected shelving name on every call,
        /// so each list below reflects the current shelving choice.
        /// </summary>
        private AbstractShelving GetCurrentShelving() => AbstractShelving.CreateShelving(rackNRoll16System, shelving.Value);

        /// <summary>
        /// Lists double-face spacers for the current shelving, keeping only those no smaller than
        /// the stored object's own spacer. For example, with choices 4, 6 and 8 and an object
        /// spacer of 6, only 6 and 8 remain.
        /// </summary>
        private IList<IChoice> GetDoubleFaceSpacers()
        {
            var current = Tortatia.Objects.StoredObjects.GetStoredObject(storedObject.Value);
            // No object found, or an empty object, leaves the full list.
            if (current == null || current is EmptyStoredObject)
            {
                return GetCurrentShelving().GetDoubleFaceSpacers();
            }
            // Each choice value is cast to float, so the shelving must supply float values here.
            return GetCurrentShelving().GetDoubleFaceSpacers().Where(x => (float)x.Value >= current.DoubleFaceSpacer).ToList();
        }

        /// <summary>
        /// An empty shelving name gives 2 to 12; Dalmeto and any other name give 6 to 16.
        /// </summary>
        public static IList<IChoice> GetFlueSpacerChoices(string shelvingName)
        {
            switch (shelvingName)
            {
                case "":
                    return Choices.GetMeasureChoices(GenericService.GetFloats(2, 12, 1));
                case "Dalmeto":
                    return Choices.GetMeasureChoices(GenericService.GetFloats(6, 16, 1));
                default:
                    return Choices.GetMeasureChoices(GenericService.GetFloats(6, 16, 1));
            }
        }

        /// <summary>
        /// Black is offered for every handle type; only SafeCrank also adds the red.
        /// </summary>
        private IList<IChoice> GetHandleColors()
        {
            var handleType = this.handleType.Value;
            switch (handleType)
            {
                case RackNRoll16System.HandleTypeEnum.None:
                    return Choices.GetColorChoices(ColorChart.Black);
                case RackNRoll16System.HandleTypeEnum.SafeCrank:
                    return Choices.GetColorChoices(ColorChart.Black, ColorChart.TortatiaRed);
            }
            return Choices.GetColorChoices(ColorChart.Black);
        }

        /// <summary>
        /// Converts each key and text pair from the system into a Choice.
        /// </summary>
        private static IList<IChoice> GetHandleTypes()
            => RackNRoll16System.CreateHandleTypes().Select(handleType => new Choice(handleType.Key, handleType.Value)).Cast<IChoice>().ToList();

        /// <summary>
        /// Same mapping as GetHandleTypes, for rail types.
        /// </summary>
        private static IList<IChoice> GetRailTypes()
            => RackNRoll16System.CreateRailTypes().Select(railType => new Choice(railType.Key, railType.Value)).Cast<IChoice>().ToList();

        /// <summary>
        /// The value stays the raw number; only the shown text is formatted in the current measure
        /// system.
        /// </summary>
        private IList<IChoice> GetShelfDepths()
            => GetCurrentShelving().GetAvailableDepths().Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.Format(value))).Cast<IChoice>().ToList();

        /// <summary>
        /// Widths of the current shelving, used as the section lengths of the carriage.
        /// </summary>
        private IList<IChoice> GetShelfLengths()
            => GetCurrentShelving().GetAvailableWidths().Select(value => new Choice(value, UnitSystem.Current.MeasureSystem.Format(value))).Cast<IChoice>().ToList();

        /// <summary>
        /// Each shelving is matched by value against the known shelving choices and given its own
        /// support options. A value that matches none gives an empty list.
        /// </summary>
        private IList<IChoice> GetShelfSupportChoices()
        {
            var choices = new List<IChoice>();
            if (shelving.Value.Equals(Choices.Instance.ShelvingNone.Value))
            {
                choices.Add(Choices.Instance.SupportNone);
            }
            if (shelving.Value.Equals(Choices.Instance.ShelvingSmartShelf.Value))
            {
                choices.Add(Choices.Instance.Back2BackHooked);
                choices.Add(Choices.Instance.Back2BackSupported18);
                choices.Add(Choices.Instance.Back2BackSupported22);
                choices.Add(Choices.Instance.FullDepthSupported18);
                choices.Add(Choices.Instance.FullDepthSupported22);
            }
            if (shelving.Value.Equals(Choices.Instance.Shelving4DWideSpan.Value))
            {
                choices.Add(Choices.Instance.Support4DWideSpan);
            }
            if (shelving.Value.Equals(Choices.Instance.Shelving4DWideSpanOld.Value))
            {
                choices.Add(Choices.Instance.Support4DWideSpanOld);
            }
            if (shelving.Value.Equals(Choices.Instance.ShelvingDalmeto.Value))
            {
                choices.Add(Choices.Instance.SupportDalmeto);
            }
            return choices;
        }

        /// <summary>
        /// Each shelf type carries its name and an image looked up through PackageManager.
        /// </summary>
        private IList<IChoice> GetShelfTypes()
            => GetCurrentShelving().GetAvailableShelfs().Select(shelf => new Choice(shelf.ShelfType, shelf.Name, PackageManager.Instance.GetImage(shelf.GetImageLink()))).Cast<IChoice>().ToList();

        /// <summary>
        /// Keeps the value and image of ShelvingNone but shows different text, so value comparisons
        /// against ShelvingNone, as in GetShelfSupportChoices, still match it.
        /// </summary>
        private static IChoice GetNoRackingChoice()
        {
            var choice = Choices.Instance.ShelvingNone;
            return new Choice(choice.Value, "No Racking Included", choice.Image);
        }

        /// <summary>
        /// Builds a new list on each call, so adding the optional entry never changes a shared
        /// list.
        /// </summary>
        private static IList<IChoice> GetShelvingChoices()
        {
            var choices = new List<IChoice> { 
                GetNoRackingChoice(),
                Choices.Instance.ShelvingSmartShelf, 
                Choices.Instance.Shelving4DWideSpan, 
                Choices.Instance.ShelvingDalmeto 
            };
            // The older wide-span shelving is offered only when MoClientAccess.IsTortatia() is
            // true. Other users cannot pick it.
            if (MoClientAccess.IsTortatia())
            {
                choices.Add(Choices.Instance.Shelving4DWideSpanOld);
            }
            return choices;
        }

        private IList<IChoice> GetShelvingHeights()
            => Choice.CreateDimensions(GetCurrentShelving().GetAvailableHeights());

        /// <summary>
        /// Keeps only the spacings equal to the stored object's required spacing, often leaving one
        /// choice or none. Only a missing object returns the full list; unlike
        /// GetDoubleFaceSpacers, an empty object is not treated as missing here.
        /// </summary>
        private IList<IChoice> GetSpaceAroundCarriages()
        {
            var current = Tortatia.Objects.StoredObjects.GetStoredObject(storedObject.Value);
            if (current == null)
            {
                return GetCurrentShelving().GetSpaceAroundCarriages();
            }
            return GetCurrentShelving().GetSpaceAroundCarriages().Where(x => current.SpaceAroundCarriage.Equals(x.Value)).ToList();
        }

        /// <summary>
        /// The stored objects offered depend only on the current shelving.
        /// </summary>
        private IList<IChoice> GetStoredObjects()
            => GetCurrentShelving().GetStoredObjects();

        /// <summary>
        /// Example: 0 gives "No Shelves", 1 gives "1 Tier", 5 gives "5 Tiers".
        /// </summary>
        private static IChoice GetTierChoice(int value)
        {
            switch (value)
            {
                case 0: return new Choice(0, "No Shelves");
                case 1: return new Choice(1, "1 Tier");
                default: return new Choice(value, $"{value} Tiers");
            }
        }

        private IList<IChoice> GetTiers() 
            => GetTiers(20);

        private static IList<IChoice> GetTiers(int max)
        {
            var choices = new List<IChoice>();
            // The bound is inclusive, so max itself is offered.
            for (var index = 0; index <= max; index++)
            {
                choices.Add(GetTierChoice(index));
            }
            return choices;
        }

        /// <summary>
        /// Fills every choice list from the loaded values. The order matters: storedObject gets its
        /// list before the two lists filtered by it.
        /// </summary>
        private void InitializeChoices()
        {
            // The seismic-rail override can be edited only when MoClientAccess.IsTortatia() is
            // true. For other users the checkbox is disabled but still loaded and saved.
            skipValidateSeismicRail.Enabled = MoClientAccess.IsTortatia();
            addingRowsView.AisleWidth.SetChoices(Choices.GetMeasureChoices(2 * 12, 10 * 12, 6));
            shelving.SetChoices(GetShelvingChoices());
            shelfSupport.SetChoices(GetShelfSupportChoices());
            shelvingHeight.SetChoices(GetShelvingHeights());
            shelvingHeight.AutoVisibility();
            // Each range box gets its own list from a separate call.
            carriageLength.Sec1Range.SetChoices(GetShelfLengths());
            carriageLength.Sec2Range.SetChoices(GetShelfLengths());
            carriageLength.Sec3Range.SetChoices(GetShelfLengths());
            tiers.SetChoices(GetTiers());
            shelfType.SetChoices(GetShelfTypes());
            shelfDepth.SetChoices(GetShelfDepths());
            shelfDepth.AutoVisibility();
            // Uses the shelving name directly rather than the shelving object.
            flueSpacer.SetChoices(GetFlueSpacerChoices(shelving.Value));
            storedObject.SetChoices(GetStoredObjects());
            doubleFaceSpacer.SetChoices(GetDoubleFaceSpacers());
            spaceAroundCarriages.SetChoices(GetSpaceAroundCarriages());
            railType.SetChoices(GetRailTypes());
            handleType.SetChoices(GetHandleTypes());
            handleColor.SetChoices(GetHandleColors());
        }

        private void InitializeEvents()
        {
            // Rebuilds every list that depends on the shelving, in the same order as
            // InitializeChoices. Rails, handles, tiers and aisle widths are left alone because
            // they do not depend on it.
            shelving.ValueChanged += () =>
            {
                shelfSupport.SetChoices(GetShelfSupportChoices());
                shelvingHeight.SetChoices(GetShelvingHeights());
                shelvingHeight.AutoVisibility();
                carriageLength.Sec1Range.SetChoices(GetShelfLengths());
                carriageLength.Sec2Range.SetChoices(GetShelfLengths());
                carriageLength.Sec3Range.SetChoices(GetShelfLengths());
                shelfType.SetChoices(GetShelfTypes());
                shelfDepth.SetChoices(GetShelfDepths());
                shelfDepth.AutoVisibility();
                flueSpacer.SetChoices(GetFlueSpacerChoices(shelving.Value));
                // The stored-object list is refreshed before the two lists that filter by the
                // selected object.
                storedObject.SetChoices(GetStoredObjects());
                doubleFaceSpacer.SetChoices(GetDoubleFaceSpacers());
                spaceAroundCarriages.SetChoices(GetSpaceAroundCarriages());
                // Tops visibility depends on the new shelving, so visibility is recomputed after
                // the lists.
                Update();
            };
            // A new stored object changes only the spacer limits, so only these two lists are
            // rebuilt.
            storedObject.ValueChanged += () =>
            {
                doubleFaceSpacer.SetChoices(GetDoubleFaceSpacers());
                spaceAroundCarriages.SetChoices(GetSpaceAroundCarriages());
            };
            tandem.ValueChanged += Update;
            // Colors depend only on the handle type, so only the color list follows it.
            handleType.ValueChanged += () =>
            {
                handleColor.SetChoices(GetHandleColors());
            };
            // Applies visibility once for the loaded values, since no change event has fired yet.
            Update();
        }

        /// <summary>
        /// Only hides or shows editors; hidden values stay in place and Save still writes them.
        /// </summary>
        private void Update()
        {
            // The flue spacer is shown only when tandem is on.
            flueSpacer.Visible = tandem.Value;
            // Tops are shown only when the current shelving reports the TopShelf option.
            tops.Visible = GetCurrentShelving().HasOption("TopShelf");
        }
    }
}
