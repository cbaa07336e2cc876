/*
 * Edits a Stationary Hi-Bay system through bindable value models: the constructor sets defaults,
 * fills the choice lists and attaches a visibility handler, and the caller then runs Load to copy
 * the system's current settings in. The Save and Cancel commands only close the window with a true
 * or false result. Writing back happens when the caller invokes Save, which copies the values onto
 * the system's options and then rebuilds all rows from the adding-rows counts.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using static Tortatia.Products.HiBay.StationaryHiBaySystem;

namespace Tortatia.Products.HiBay
{
    /// <summary>
    /// A view model for Stationary Hi-Bay.
    /// </summary>
    public class StationaryHiBayViewModel
    {
        /// <summary>
        /// The system being edited; Load reads from it, and Save writes to it and rebuilds it.
        /// Inside this class the name System resolves to this property rather than to the
        /// namespace.
        /// </summary>
        private StationaryHiBaySystem System { get; }

        /// <summary>
        /// The window title.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Number of systems to be added.
        /// </summary>
        public DataViewModel<int> Count { get; }


        /// <summary>
        /// Indicates the type of racking used
        /// </summary>
        public DataViewModel<string> Racking { get; }

        /// <summary>
        /// Gets the carriage length.
        /// </summary>
        public CarriageLengthViewModel CarriageLength { get; }

        /// <summary>
        /// Height of the system.
        /// </summary>
        public DataViewModel<float> Height { get; }

        /// <summary>
        /// Represents the level of additional shelves including the initial one in each bay.
        /// </summary>
        public DataViewModel<int> Tiers { get; }

        /// <summary>
        /// The type of shelf currently in use; this determines the nature of the shelving structure or unit being discussed.
        /// </summary>
        public DataViewModel<string> ShelfType { get; }

        /// <summary>
        /// The depth of the shelf can be utilized to determine the overall depth of the system.
        /// </summary>
        public DataViewModel<float> ShelfDepth { get; }
        public DataViewModel<float> FlueSpacer { get; }


        /// <summary>
        /// Gets the view model for Adding Rows.
        /// </summary>
        public AddingRowsViewModel AddingRows { get; }

        /// <summary>
        /// Gets the Kickstrip.
        /// </summary>
        public DataViewModel<bool> Kickstrip { get; }

        /// <summary>
        /// Gets the Tops.
        /// </summary>
        public DataViewModel<bool> Tops { get; }

        /// <summary>
        /// Gets the Full-Length Floor Angle.
        /// </summary>
        public DataViewModel<FullLengthFloorAngleEnum> FullLengthFloorAngle { get; }

        /// <summary>
        /// Gets the End Of Row Protection.
        /// </summary>
        public DataViewModel<EndRowProtectionEnum> EndRowProtection { get; }

        /// <summary>
        /// Gets the shelving color.
        /// </summary>
        public DataViewModel<string> ShelvingColor { get; }

        /// <summary>
        /// Builds a new shelving object from the current Racking value on every access, with null
        /// as the first argument; InitializeChoices reads it while Racking still holds the
        /// constructor default.
        /// </summary>
        private AbstractShelving CurrentShelving => AbstractShelving.CreateShelving(null, Racking.Value);

        /// <summary>
        /// Indicates whether this is a new system.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        public ICommand SaveCommand { get; }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand { get; }

        public StationaryHiBayViewModel(StationaryHiBaySystem system)
        {
            System = system;
            Title = "Stationary Hi-Bay";
            Count = new DataViewModel<int> { Title = "System Count" };
            Racking = new DataViewModel<string>()
            {
                Title = "Racking",
                Value = "HIBAYSHELVING"
            };
            CarriageLength = new CarriageLengthViewModel();
            Height = new DataViewModel<float>()
            {
                Title = $"Height",
                Value = 72
            };
            Tiers = new DataViewModel<int>
            {
                Title = $"Tiers",
                Value = 0
            };
            ShelfType = new DataViewModel<string>
            {
                Title = "Shelf Type",
                Value = "HIBAYBACK.SHELF"
            };
            ShelfDepth = new DataViewModel<float>
            {
                Title = "Shelf Depth",
                Value = 36
            };
            FlueSpacer = new DataViewModel<float>
            {
                Title = "Flue Spacer",
                Value = 3,
                Visible = false
            };
            AddingRows = new AddingRowsViewModel();
            Kickstrip = new DataViewModel<bool> { Title = "Kickstrip" };
            Tops = new DataViewModel<bool> { Title = "Tops" };
            FullLengthFloorAngle = new DataViewModel<FullLengthFloorAngleEnum> { Title = "Full-Length Floor Angle" };
            EndRowProtection = new DataViewModel<EndRowProtectionEnum> { Title = "End of Row Protection" };
            ShelvingColor = new DataViewModel<string> { Title = "Shelving Color" };
            SaveCommand = new DelegateCommand(SaveWindow);
            CancelCommand = new DelegateCommand(Cancel);
            // Choices are filled and the double-face handler is attached here, before Load can run
            // and assign any counts.
            InitializeChoices();
            InitializeEvents();

        }

        /// <summary>
        /// Loads data to this view model.
        /// </summary>
        public void Load()
        {           
            Racking.Value = System.GeneralOption.Shelving;
            // Load runs after InitializeChoices has put 54 into each section range, so any range
            // SetSections assigns replaces that default.
            CarriageLength.SetSections(System.GeneralOption.CarriageLength.Value.GetSectionWidths());
            Height.Value = System.DefaultOption.Height.Value;
            Tiers.Value = System.DefaultOption.Tiers;
            ShelfType.Value = System.DefaultOption.ShelfType;
            ShelfDepth.Value = System.DefaultOption.ShelfDepth.Value;
            FlueSpacer.Value = System.FlueSpacer.Value;
            
            Kickstrip.Value = System.Kickstrip;
            Tops.Value = System.GeneralOption.Tops.Value;
            FullLengthFloorAngle.Value = System.FullLengthFloorAngle;
            EndRowProtection.Value = System.EndRowProtection;
            // ShelvingColor holds a ColorChart key, matching the choice values built in
            // GetColorChoices.
            ShelvingColor.Value = System.ColorOption.System;

            IsNew = System.IsNew;
            Count.Value = System.SystemRef.GetCount();
            // A new system starts with three single-face carriages, no double-face ones and one
            // aisle 48 wide; an existing one takes its counts from its carriages, split by the
            // double-face flag.
            if (System.IsNew)
            {
                AddingRows.CountSingleFaceFixed.Value = 3;
                AddingRows.CountDoubleFaceFixed.Value = 0;
                AddingRows.AisleCount.Value = 1;
                AddingRows.AisleWidth.Value = 48;
            }
            else
            {
                AddingRows.CountSingleFaceFixed.Value = System.GetAllCarriages().Where(x => !x.IsDoubleFace).Count();
                AddingRows.CountDoubleFaceFixed.Value = System.GetAllCarriages().Where(x => x.IsDoubleFace).Count();
                // With no aisles, aisle count and width keep whatever AddingRows held before;
                // otherwise the width shown is the first aisle's, so differing aisle widths are
                // reduced to one.
                if (System.GetAllAisles().Count() > 0)
                {
                    AddingRows.AisleCount.Value = System.GetAllAisles().Count();
                    AddingRows.AisleWidth.Value = System.GetAllAisles().FirstOrDefault().Width;
                }
            }
        }

        /// <summary>
        /// Saves data to the system.
        /// </summary>
        public void Save()
        {
            System.GeneralOption.Shelving = Racking.Value;
            System.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            System.DefaultOption.Height.Value = Height.Value;
            System.DefaultOption.Tiers = Tiers.Value;
            System.DefaultOption.ShelfType = ShelfType.Value;
            System.DefaultOption.ShelfDepth.Value = ShelfDepth.Value;
            System.FlueSpacer.Value = FlueSpacer.Value;
            // One edited value sets both spacers, so they match after every save.
            System.DoubleFaceSpacer.Value = FlueSpacer.Value;
            System.Kickstrip = Kickstrip.Value;
            System.GeneralOption.Tops.Value = Tops.Value;
            System.FullLengthFloorAngle = FullLengthFloorAngle.Value;
            System.EndRowProtection = EndRowProtection.Value;
            System.ColorOption.System = ShelvingColor.Value;
            System.SystemRef.SetCount(Count.Value);
            // Existing rows are cleared and recreated from the counts, double-face carriages first
            // and then single-face ones.
            System.ClearRows();
            System.SetCarriageCount(AddingRows.CountDoubleFaceFixed.Value, isDoubleFace: true);
            System.SetCarriageCount(AddingRows.CountSingleFaceFixed.Value, isDoubleFace: false);
            // The aisle count is one less than the carriage total: 3 single-face plus 0
            // double-face gives 2 aisles of the chosen width, and with no carriages the count
            // passed is -1.
            System.SetAisleCount(AddingRows.CountDoubleFaceFixed.Value + AddingRows.CountSingleFaceFixed.Value - 1, AddingRows.AisleWidth.Value);
            // Arranging, building and initializing run in this order on the freshly recreated
            // rows.
            System.AutoArrange();
            System.Build();
            System.Initialize();
        }

        private void InitializeChoices()
        {
            Racking.SetChoices(GetRackingChoices());
            // Section 1 count choices start at 1, while sections 2 and 3 start at 0; all three
            // ranges share the same carriage length list and default to 54.
            CarriageLength.Sec1Count.SetChoices(ChoiceHelper.GetIntegerChoices(1, 30));
            CarriageLength.Sec1Range.SetChoices(GetCarriageChoices());
            CarriageLength.Sec1Range.Value = 54;

            CarriageLength.Sec2Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 30));
            CarriageLength.Sec2Range.SetChoices(GetCarriageChoices());
            CarriageLength.Sec2Range.Value = 54;

            CarriageLength.Sec3Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 30));
            CarriageLength.Sec3Range.SetChoices(GetCarriageChoices());
            CarriageLength.Sec3Range.Value = 54;
            Height.SetChoices(GetHeightChoices());
            Tiers.SetChoices(GetTiersChoices());
            // These lists come from CurrentShelving, built at this point from the constructor's
            // racking value, and nothing refills them when Racking changes later.
            ShelfType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
            ShelfDepth.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths()));
            FlueSpacer.SetChoices(GetFlueSpacerChoices());
            AddingRows.CountSingleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountDoubleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.AisleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.AisleWidth.SetChoices(ChoiceHelper.GetMeasureChoices(24, 96, 6));
            FullLengthFloorAngle.SetChoices(GetFullLengthFloorAngleChoices());
            EndRowProtection.SetChoices(GetEndRowProtectionChoices());
            ShelvingColor.SetChoices(GetColorChoices());
        }

        private void InitializeEvents()
        {
            AddingRows.CountDoubleFaceFixed.ValueChanged += () =>
            {
                // Visibility follows the double-face count on each change, so the flue spacer
                // shows only while at least one double-face carriage is requested; Save writes its
                // value either way.
                FlueSpacer.Visible = (AddingRows.CountDoubleFaceFixed.Value > 0);
            };
        }

        private static IList<Choice<string>> GetRackingChoices()
        {
            // Only the one racking code that the constructor sets as default is offered.
            return ChoiceHelper.GetRackingChoices(new string[] { "HIBAYSHELVING" });
        }

        private IList<Choice<float>> GetCarriageChoices()
        {
            // For Tortatia clients carriage lengths run 24 to 54 in 0.125 steps, giving 241
            // choices; for others they run 36 to 54 in steps of 6: 36, 42, 48, 54.
            return MoClientAccess.IsTortatia() ? ChoiceHelper.GetMeasureChoices(24, 54, 0.125f) : ChoiceHelper.GetMeasureChoices(36, 54, 6);
        }

        private IEnumerable<Choice<float>> GetHeightChoices()
        {
            return ChoiceHelper.GetMeasureChoices(84, 420, 3);
        }

        private IEnumerable<Choice<int>> GetTiersChoices()
        {
            return ChoiceHelper.GetTiers(35);
        }

        private IEnumerable<Choice<string>> GetShelfTypeChoices()
        {
            return new List<Choice<string>>()
            {
                new Choice<string>("Hi-Bay Shelf", "Hi-Bay Shelf"),
                new Choice<string>("Hi-Bay Shelf w/ Backstop", "Hi-Bay Shelf w/ Backstop")
            };
        }

        private IEnumerable<Choice<float>> GetFlueSpacerChoices()
        {
            return ChoiceHelper.GetMeasureChoices(3, 12, 1);
        }

        private IEnumerable<Choice<FullLengthFloorAngleEnum>> GetFullLengthFloorAngleChoices()
        {
            return new List<Choice<FullLengthFloorAngleEnum>>(4)
            {
                new Choice<FullLengthFloorAngleEnum>(FullLengthFloorAngleEnum.None, "None"),
                new Choice<FullLengthFloorAngleEnum>(FullLengthFloorAngleEnum.BothSides, "Both sides"),
                new Choice<FullLengthFloorAngleEnum>(FullLengthFloorAngleEnum.LeftOnly, "Left only"),
                new Choice<FullLengthFloorAngleEnum>(FullLengthFloorAngleEnum.RightOnly, "Right only")
            };
        }

        private IEnumerable<Choice<EndRowProtectionEnum>> GetEndRowProtectionChoices()
        {
            return new List<Choice<EndRowProtectionEnum>>(4)
            {
                new Choice<EndRowProtectionEnum>(EndRowProtectionEnum.None, "None"),
                new Choice<EndRowProtectionEnum>(EndRowProtectionEnum.BothEnds, "Both ends"),
                new Choice<EndRowProtectionEnum>(EndRowProtectionEnum.FrontOnly, "Front only"),
                new Choice<EndRowProtectionEnum>(EndRowProtectionEnum.RearOnly, "Rear only")
            };
        }

        private IEnumerable<Choice<string>> GetColorChoices()
        {
            var propertieChoice = ColorChart.ColorChoices;
            IList<Choice<string>> colorChoices = new List<Choice<string>>();
            // Each ColorChart entry becomes one choice whose value is the entry key, shown with
            // the entry's text and an image looked up through PackageManager from its ImageLink.
            foreach (var pair in propertieChoice)
            {
                colorChoices.Add(new Choice<string>(pair.Key, pair.Value.Text, PackageManager.Instance.GetImage(pair.Value.ImageLink)));
            }
            return colorChoices;
        }

        private void SaveWindow()
        {
            // Closing with true only reports acceptance; nothing here writes to the system, so the
            // caller's Save call does the writing.
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            // False marks the window as cancelled; the system keeps what it held, since edits live
            // only in this view model until Save.
            UIService.CloseWindow(this, false);
        }
    }
}
