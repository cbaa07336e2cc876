/*
 * Backs a locker configuration dialog. Each option of a PersonalLockerSystem is held in a
 * DataViewModel whose value, enabled flag and choice list the view binds to. The constructor sets
 * defaults, builds every choice list and then wires the ValueChanged handlers. Load copies the
 * model's values in, and Save writes them back and then calls Initialize on the model. Shelves,
 * inside drawers, hook brackets and support bars share two capacity budgets, one for the side
 * walls and one for the back, so changing any of them rebuilds the choice lists of the others.
 * Door, width, drawer and slope options switch related options on or off, and SaveWindow keeps the
 * window open until a locker position is picked.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using static Tortatia.Products.PersonalLocker.PersonalLockerSystem;
using static Tortatia.Products.Shared.ChoiceHelper;
using Tortatia.Config;

namespace Tortatia.Products.PersonalLocker
{
    public class PersonalLockerViewModel
    {
        #region Properties

        /// <summary>
        /// Capacity of the side walls. It is shared by side hook brackets, side support bars, both
        /// shelf kinds and inside drawers, and it also caps each side support bar list. The same
        /// value is used as the stored value and default of the 20 DEG sloped top choice, so
        /// changing this constant changes that stored value too.
        /// </summary>
        const int MaxSideLockerAccessories = 20;
        /// <summary>
        /// Capacity of the back wall. It is shared by back hook brackets, back support bars, both
        /// shelf kinds and inside drawers, and it also caps both shelf lists and each back support
        /// bar list.
        /// </summary>
        const int MaxBackLockerAccessories = 10;

        /// <summary>
        /// The model being edited. Load reads from it and Save writes to it; nothing else in this
        /// class touches it.
        /// </summary>
        PersonalLockerSystem System { get; }

        /// <summary>
        /// Resource paths of the pictures shown beside the locker position choices;
        /// GetLockerPositionChoices loads them through PackageManager.
        /// </summary>
        string LockerPositionLeft = "Tortatia/Resources/LockerLeft.jpg";
        string LockerPositionCenter = "Tortatia/Resources/LockerCenter.jpg";
        string LockerPositionRight = "Tortatia/Resources/LockerRight.jpg";
        string LockerPositionIsolated = "Tortatia/Resources/LockerIsolated.jpg";

        public string Title { get; }

        public DataViewModel<string> LockerType { get; }
        public DataViewModel<float> Width { get; }
        public DataViewModel<float> Height { get; }
        public DataViewModel<float> Depth { get; }
        public DataViewModel<bool> Perforated { get; }
        public DataViewModel<int> PlainShelf { get; }
        public DataViewModel<int> PerforatedShelf { get; }
        public DataViewModel<bool> LockableBox { get; }
        public DataViewModel<LockableBoxPositionEnum> LockableBoxPosition { get; }
        public DataViewModel<bool> LockableBoxSideHooks { get; }
        public DataViewModel<bool> HangingBar { get; }
      


        public DataViewModel<int> LockerSide3HooksBracket { get; }
        public DataViewModel<int> LockerBack3HooksBracket { get; }

        public DataViewModel<int> UniSupportBarStraightSide { get; }
        public DataViewModel<int> UniSupportBarInclinedSide { get; }
        public DataViewModel<int> UniSupportBarStraightBack { get; }
        public DataViewModel<int> UniSupportBarInclinedBack { get; }

        public DataViewModel<int> InsideDrawers { get; }
        public DataViewModel<float> InsideDrawersHeight { get; }
        public DataViewModel<bool> BottomDrawer { get; }

        public DataViewModel<bool> PerforatedTrayBottomDrawer { get; }

        public DataViewModel<bool> Bench { get; }
        public DataViewModel<LockerPositionEnum> LockerPosition { get; }

        /// <summary>
        /// Free side capacity: 20 minus side hooks, both side support bars, both shelf kinds and
        /// inside drawers, floored at 0. For example, 2 side hooks, 3 plain shelves and 1 drawer
        /// leave 20 - 6 = 14.
        /// </summary>
        int SideLockerTotalAccessorries
        {
            get
            {
                var calculationOfAccessories = MaxSideLockerAccessories
                        - (LockerSide3HooksBracket.Value +
                        UniSupportBarStraightSide.Value +
                        UniSupportBarInclinedSide.Value +
                        PlainShelf.Value +
                        PerforatedShelf.Value +
                        InsideDrawers.Value);


                // The floor at zero keeps an over-full selection from giving a negative count.
                // Each choice method then adds back only its own item's count.
                if (calculationOfAccessories < 0)
                    return 0;

                return calculationOfAccessories;
            }
        }
        /// <summary>
        /// Free back capacity, worked out like the side figure but from a base of 10. Shelves and
        /// inside drawers count against both walls, so 3 plain shelves and 1 drawer alone leave 10
        /// - 4 = 6 here.
        /// </summary>
        int BackLockerTotalAccessorries
        {
            get
            {
                var calculationOfAccessories = MaxBackLockerAccessories
                        - (LockerBack3HooksBracket.Value +
                        UniSupportBarStraightBack.Value +
                        UniSupportBarInclinedBack.Value +
                        PlainShelf.Value +
                        PerforatedShelf.Value +
                        InsideDrawers.Value);


                if (calculationOfAccessories < 0)
                    return 0;

                return calculationOfAccessories;
            }
        }


        public DataViewModel<bool> Door { get; }
        public DataViewModel<DoorSideEnum> DoorSide { get; }
        public DataViewModel<int> DoorCount { get; }
        public DataViewModel<LockMechanismEnum> LockingMechanism { get; }
        public DataViewModel<int> DocumentHolder { get; }
        public DataViewModel<int> Door3HooksBracket { get; }
        public DataViewModel<int> SlopedTop { get; }
        public DataViewModel<bool> USBPowerOutlet { get; }
        public DataViewModel<bool> VentilatedLiningSloped { get; }
        public DataViewModel<string> LockerColor { get; }
        public DataViewModel<string> AccessoriesColor { get; }

        public DataViewModel<bool> SystemCountSnap { get; }
        public DataViewModel<int> Count { get; }

        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        #endregion

        /// <summary>
        /// The order of steps matters. Defaults are set first, then InitializeChoices computes the
        /// capacity-limited lists from those defaults. Only afterwards does InitializeEvents attach
        /// the handlers, so none of them are present while the first lists are built.
        /// </summary>
        public PersonalLockerViewModel(PersonalLockerSystem system)
        {

            System = system;

            Title = "Locker";

            LockerType = new DataViewModel<string>()
            {
                Value = "PERSONAL"
            };

            Width = new DataViewModel<float>()
            {
                Value = 18F
            };

            Height = new DataViewModel<float>()
            {
                Value = 72F
            };

            Depth = new DataViewModel<float>()
            {
                Value = 18F
            };

            Perforated = new DataViewModel<bool>();
            PlainShelf = new DataViewModel<int>() { Value = 0 };
            PerforatedShelf = new DataViewModel<int>() { Value = 0 };

            LockableBox = new DataViewModel<bool>()
            {
                Value = false
            };

            // Starts disabled. The LockableBox and Door handlers enable it only while a lockable
            // box is chosen and there is no door.
            LockableBoxPosition = new DataViewModel<LockableBoxPositionEnum>()
            {
                Value = LockableBoxPositionEnum.Left,
                Enabled = false
            };

            // Starts disabled. The LockableBox handler enables it when a box is chosen and clears
            // and disables it again when the box is removed.
            LockableBoxSideHooks = new DataViewModel<bool>()
            {
                Value = false,
                Enabled = false
            };

            // The LockableBox handler changes this title to Half Hanging Bar while a lockable box
            // is chosen and changes it back afterwards.
            HangingBar = new DataViewModel<bool>()
            {
                Title = "Hanging Bar",
                Value = false
            };


            // Side hook brackets count against side capacity only, and back hook brackets below
            // count against back capacity only.
            LockerSide3HooksBracket = new DataViewModel<int>()
            {
                Value = 0
            };
            LockerBack3HooksBracket = new DataViewModel<int>()
            {
                Value = 0
            };

            // Straight and inclined bars are counted separately, but each counts against its own
            // wall's single budget.
            UniSupportBarStraightSide = new DataViewModel<int>() { Value = 0 };
            UniSupportBarInclinedSide = new DataViewModel<int>() { Value = 0 };
            UniSupportBarStraightBack = new DataViewModel<int>() { Value = 0 };
            UniSupportBarInclinedBack = new DataViewModel<int>() { Value = 0 };

            InsideDrawers = new DataViewModel<int>
            {
                Value = 0
            };

            // The InsideDrawers handler disables this field whenever fewer than one drawer is
            // chosen.
            InsideDrawersHeight = new DataViewModel<float>
            {
                Value = 4
            };

            BottomDrawer = new DataViewModel<bool>()
            {
                Value = false
            };

            // Starts disabled. The BottomDrawer handler enables it only while a bottom drawer is
            // chosen and the width is at least 15.
            PerforatedTrayBottomDrawer = new DataViewModel<bool>()
            {
                Value = false,
                Enabled = false
            };

            Bench = new DataViewModel<bool>()
            {
                Value = false
            };

            // None means that no position has been picked yet. SaveWindow keeps the window open
            // while the value stays None.
            LockerPosition = new DataViewModel<LockerPositionEnum>
            {
                Title = "Locker Position",
                Value = LockerPositionEnum.None
            };

            // While Door is false, the door-related list builders disable their fields, and the
            // Door handler disables and resets the door options.
            Door = new DataViewModel<bool>();

            DoorSide = new DataViewModel<DoorSideEnum>()
            {
                Value = DoorSideEnum.Left
            };

            // Both branches of the Door handler keep this field disabled.
            DoorCount = new DataViewModel<int>()
            {
                Value = 0,
                Enabled = false
            };

            LockingMechanism = new DataViewModel<LockMechanismEnum>()
            {
                Value = LockMechanismEnum.Electronic
            };

            // The default of 1 is reset to 0 by the Door handler when the door is removed, by the
            // Width handler below width 18, and by a double door side.
            DocumentHolder = new DataViewModel<int>()
            {
                Value = 1
            };

            Door3HooksBracket = new DataViewModel<int>()
            {
                Value = 1
            };

            // Defaults to the 20 DEG choice, whose value is the MaxSideLockerAccessories constant.
            SlopedTop = new DataViewModel<int>()
            {
                Value = MaxSideLockerAccessories
            };

            USBPowerOutlet = new DataViewModel<bool>()
            {
                Value = false
            };

            VentilatedLiningSloped = new DataViewModel<bool>()
            {
                Value = false
            };

            LockerColor = new DataViewModel<string>()
            {
                Title = "Locker Color",
            };
            AccessoriesColor = new DataViewModel<string>()
            {
                Title = "Accessories Color",
            };

            SystemCountSnap = new DataViewModel<bool>()
            {
                Title = "System Count Snap",
            };
            Count = new DataViewModel<int>()
            {
                Title = "System Count",
            };

            // Saving runs SaveWindow, which checks the locker position before closing the window.
            // It does not write to the model itself.
            SaveCommand = new DelegateCommand(SaveWindow, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);

            // The lists are built before the handlers are wired, so the capacity lists start from
            // all-zero counts. That gives upper bounds of 10 for each shelf kind, 4 side hooks, 2
            // back hooks, 20 for each side bar, 10 for each back bar and 9 drawers. While Door is
            // false, the door list builders also disable their fields here.
            InitializeChoices();
            InitializeEvents();
        }

        /// <summary>
        /// Copies every model value into its view model. The handlers wired in the constructor are
        /// already attached when this runs, and the method does not call SetChoices directly.
        /// </summary>
        public void Load()
        {
            LockerType.Value = System.LockerType;
            Width.Value = System.Width;
            Height.Value = System.Height;
            Depth.Value = System.Depth;
            Perforated.Value = System.Perforated;
            PlainShelf.Value = System.PlainShelf;
            PerforatedShelf.Value = System.PerforatedShelf;
            LockableBox.Value = System.LockableBox;
            LockableBoxPosition.Value = System.LockableBoxPosition;
            LockableBoxSideHooks.Value = System.LockableBoxSideHooks;
            HangingBar.Value = System.HangingBar;
            LockerSide3HooksBracket.Value = System.LockerSide3HooksBracket;
            LockerBack3HooksBracket.Value = System.LockerBack3HooksBracket;

            UniSupportBarStraightSide.Value = System.UniSupportBarStraightSide;
            UniSupportBarInclinedSide.Value = System.UniSupportBarInclinedSide;
            UniSupportBarStraightBack.Value = System.UniSupportBarStraightBack;
            UniSupportBarInclinedBack.Value = System.UniSupportBarInclinedBack;

            InsideDrawers.Value = System.InsideDrawers;
            InsideDrawersHeight.Value = System.InsideDrawersHeight;
            BottomDrawer.Value = System.BottomDrawer;
            PerforatedTrayBottomDrawer.Value = System.PerforatedTrayBottomDrawer;
            Bench.Value = System.Bench;
            LockerPosition.Value = System.LockerPosition;
            Door.Value = System.Door;
            DoorSide.Value = System.DoorSide;
            LockableBoxPosition.Value = System.LockableBoxPosition;
            DoorCount.Value = System.DoorCount;
            LockingMechanism.Value = System.LockingMechanism;
            DocumentHolder.Value = System.DocumentHolder;
            Door3HooksBracket.Value = System.Door3HooksBracket;
            SlopedTop.Value = System.SlopedTop;
            USBPowerOutlet.Value = System.USBPowerOutlet;
            VentilatedLiningSloped.Value = System.VentilatedLiningSloped;
            LockerColor.Value = System.LockerColor;
            AccessoriesColor.Value = System.AccessoriesColor;
            SystemCountSnap.Value = System.SystemCountSnap;
            // The count is not a field of the locker model; it is read through SystemRef, and Save
            // writes it back the same way.
            Count.Value = System.SystemRef.GetCount();
        }
        /// <summary>
        /// Writes every view model value back to the model. Initialize is called only after all
        /// fields are set, so it works from the complete new configuration.
        /// </summary>
        public void Save()
        {
            System.LockerType = LockerType.Value;
            System.Width = Width.Value;
            System.Height = Height.Value;
            // LockerHeight is derived as the chosen height less 4. For example, a height of 72
            // gives a LockerHeight of 68.
            System.LockerHeight = Height.Value - 4F;
            System.Depth = Depth.Value;
            System.Perforated = Perforated.Value;
            System.PlainShelf = PlainShelf.Value;
            System.PerforatedShelf = PerforatedShelf.Value;
            System.LockableBox = LockableBox.Value;
            System.LockableBoxPosition = LockableBoxPosition.Value;
            System.LockableBoxSideHooks = LockableBoxSideHooks.Value;
            System.HangingBar = HangingBar.Value;
            System.LockerSide3HooksBracket = LockerSide3HooksBracket.Value;
            System.LockerBack3HooksBracket = LockerBack3HooksBracket.Value;
            System.UniSupportBarStraightSide = UniSupportBarStraightSide.Value;
            System.UniSupportBarInclinedSide = UniSupportBarInclinedSide.Value;
            System.UniSupportBarStraightBack = UniSupportBarStraightBack.Value;
            System.UniSupportBarInclinedBack = UniSupportBarInclinedBack.Value;
            System.InsideDrawers = InsideDrawers.Value;
            System.InsideDrawersHeight = InsideDrawersHeight.Value;
            System.BottomDrawer = BottomDrawer.Value;
            System.PerforatedTrayBottomDrawer = PerforatedTrayBottomDrawer.Value;
            System.Bench = Bench.Value;
            System.LockerPosition = LockerPosition.Value;
            System.Door = Door.Value;
            System.DoorSide = DoorSide.Value;
            System.DoorCount = DoorCount.Value;
            System.LockingMechanism = LockingMechanism.Value;
            System.DocumentHolder = DocumentHolder.Value;
            System.Door3HooksBracket = Door3HooksBracket.Value;
            System.SlopedTop = SlopedTop.Value;
            System.USBPowerOutlet = USBPowerOutlet.Value;
            System.VentilatedLiningSloped = VentilatedLiningSloped.Value;
            System.LockerColor = LockerColor.Value;
            System.AccessoriesColor = AccessoriesColor.Value;
            System.SystemCountSnap = SystemCountSnap.Value;
            System.SystemRef.SetCount(Count.Value);

            // This runs last, after every field and the count have been written.
            System.Initialize();
        }

        /// <summary>
        /// Builds each field's choice list once. Later, the ValueChanged handlers rebuild the
        /// capacity-limited lists and the shelf lists, and the Width handler rebuilds the door side
        /// list. The other lists stay as built here.
        /// </summary>
        private void InitializeChoices()
        {
            LockerType.SetChoices(new[] { new Choice<string>("PERSONAL", "PERSONAL") });
            // Width, height, depth and drawer height come from GetMeasureChoices. The count fields
            // use GetIntegerChoices with a lower and an upper bound.
            Width.SetChoices(GetWidthChoices());
            Height.SetChoices(GetHeightChoices());
            Depth.SetChoices(GetDepthChoices());
            PlainShelf.SetChoices(GetPlainShelfChoices());
            PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
            LockableBoxPosition.SetChoices(GetLockableBoxPositionChoices());
            LockerSide3HooksBracket.SetChoices(GetSideTripleHookChoices());
            LockerBack3HooksBracket.SetChoices(GetBackTripleHookChoices());

            UniSupportBarStraightSide.SetChoices(UniSupportBarStraightSideChoices());
            UniSupportBarInclinedSide.SetChoices(UniSupportBarInclinedSideChoices());
            UniSupportBarStraightBack.SetChoices(UniSupportBarStraightBackChoices());
            UniSupportBarInclinedBack.SetChoices(UniSupportBarInclinedBackChoices());


            InsideDrawers.SetChoices(GetInsideDrawerChoices());
            InsideDrawersHeight.SetChoices(GetInsideDrawerHeightChoices());
            LockerPosition.SetChoices(GetLockerPositionChoices());
            DoorSide.SetChoices(GetDoorSideChoices());
            DoorCount.SetChoices(GetDoorCountChoices());
            LockingMechanism.SetChoices(GetLockingMechanismChoices());
            DocumentHolder.SetChoices(GetDocumentHolderChoices());
            Door3HooksBracket.SetChoices(GetDoorTripleHookChoices());
            SlopedTop.SetChoices(GetSlopedTopChoices());
            LockerColor.SetChoices(GetColorsChoices());
            AccessoriesColor.SetChoices(GetColorsChoices());
        }

        /// <summary>
        /// Wires the dependency rules between fields. The capacity handlers only rebuild choice
        /// lists. The width, door, door side, drawer, bench and slope handlers change Enabled flags
        /// and reset values that no longer apply.
        /// </summary>
        void InitializeEvents()
        {
            #region Width
            Width.ValueChanged += () =>
            {
                // A locker 12 wide takes no lockable box, side hooks, inside drawers, bottom
                // drawer or bench, so each of these is cleared and disabled. Any other width
                // re-enables them but does not restore their earlier values.
                if (Width.Value == 12)
                {
                    LockableBox.Value = false;
                    LockableBox.Enabled = false;
                    LockableBoxSideHooks.Value = false;
                    LockableBoxSideHooks.Enabled = false;
                    InsideDrawers.Value = 0;
                    InsideDrawers.Enabled = false;
                    BottomDrawer.Value = false;
                    BottomDrawer.Enabled = false;
                    Bench.Value = false;
                    Bench.Enabled = false;
                }
                else
                {
                    LockableBox.Enabled = true;
                    LockableBoxSideHooks.Enabled = true;
                    InsideDrawers.Enabled = true;
                    BottomDrawer.Enabled = true;
                    Bench.Enabled = true;
                }

                // The document holder needs a door and a width of at least 18. Narrower widths
                // also reset its value to 0.
                if (Width.Value >= 18)
                {
                    DocumentHolder.Enabled = Door.Value;
                }
                else
                {
                    DocumentHolder.Enabled = false;
                    DocumentHolder.Value = 0;
                }

                // The door side list depends on width, because Double is offered only at width 30.
                DoorSide.SetChoices(GetDoorSideChoices());
            };
            #endregion

            #region Hooks and Shelf Bracket
            LockableBox.ValueChanged += () =>
            {
                if (LockableBox.Value == true)
                {
                    LockableBoxSideHooks.Enabled = true;
                    // The position can be picked only when there is no door. With a door, the
                    // DoorSide handler sets the box position to match the door side.
                    if(Door.Value == false)
                    {
                        LockableBoxPosition.Enabled = true;
                    }
                    HangingBar.Title = "Half Hanging Bar";
                }
                else
                {
                    LockableBoxSideHooks.Value = false;
                    LockableBoxSideHooks.Enabled = false;
                    LockableBoxPosition.Enabled = false;
                    HangingBar.Title = "Hanging Bar";
                }
                // The shelf minimum depends on LockableBox, so both shelf lists are rebuilt. While
                // a box is chosen and there is no shelf of the other kind, each list starts at 1.
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
            };
            #endregion

            #region Side 3 Hooks
            // A side hook change affects only side capacity. Side bars, shelves and drawers are
            // rebuilt, and back items are left alone. The hook list itself is not rebuilt: adding
            // its own count back makes its bound independent of that count while the budget stays
            // at or above zero.
            LockerSide3HooksBracket.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                UniSupportBarStraightSide.SetChoices(UniSupportBarStraightSideChoices());
                UniSupportBarInclinedSide.SetChoices(UniSupportBarInclinedSideChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };
            #endregion

            #region Back 3 Hooks
            // Same as the side hooks, but for back capacity, so only back bars, shelves and
            // drawers are rebuilt.
            LockerBack3HooksBracket.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                UniSupportBarStraightBack.SetChoices(UniSupportBarStraightBackChoices());
                UniSupportBarInclinedBack.SetChoices(UniSupportBarInclinedBackChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };
            #endregion

            #region Uni Support Bar
            // Each support bar handler rebuilds the other items on the same wall. It also rebuilds
            // both shelf kinds and the drawers, which draw on both walls.
            UniSupportBarStraightSide.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                LockerSide3HooksBracket.SetChoices(GetSideTripleHookChoices());
                UniSupportBarInclinedSide.SetChoices(UniSupportBarInclinedSideChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };

            UniSupportBarInclinedSide.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                LockerSide3HooksBracket.SetChoices(GetSideTripleHookChoices());
                UniSupportBarStraightSide.SetChoices(UniSupportBarStraightSideChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };
            UniSupportBarStraightBack.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                LockerBack3HooksBracket.SetChoices(GetBackTripleHookChoices());
                UniSupportBarInclinedBack.SetChoices(UniSupportBarInclinedBackChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };

            UniSupportBarInclinedBack.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                LockerBack3HooksBracket.SetChoices(GetBackTripleHookChoices());
                UniSupportBarStraightBack.SetChoices(UniSupportBarStraightBackChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };
            #endregion

            #region Shelf
            // Shelves use both budgets, so every other capacity list is rebuilt. The perforated
            // shelf list is also rebuilt because its minimum depends on PlainShelf.
            PlainShelf.ValueChanged += () =>
            {
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                LockerSide3HooksBracket.SetChoices(GetSideTripleHookChoices());
                LockerBack3HooksBracket.SetChoices(GetBackTripleHookChoices());
                UniSupportBarStraightSide.SetChoices(UniSupportBarStraightSideChoices());
                UniSupportBarInclinedSide.SetChoices(UniSupportBarInclinedSideChoices());
                UniSupportBarStraightBack.SetChoices(UniSupportBarStraightBackChoices());
                UniSupportBarInclinedBack.SetChoices(UniSupportBarInclinedBackChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };

            // Mirrors the PlainShelf handler. The plain shelf minimum depends on PerforatedShelf.
            PerforatedShelf.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                LockerSide3HooksBracket.SetChoices(GetSideTripleHookChoices());
                LockerBack3HooksBracket.SetChoices(GetBackTripleHookChoices());
                UniSupportBarStraightSide.SetChoices(UniSupportBarStraightSideChoices());
                UniSupportBarInclinedSide.SetChoices(UniSupportBarInclinedSideChoices());
                UniSupportBarStraightBack.SetChoices(UniSupportBarStraightBackChoices());
                UniSupportBarInclinedBack.SetChoices(UniSupportBarInclinedBackChoices());
                InsideDrawers.SetChoices(GetInsideDrawerChoices());
            };
            #endregion

            #region Drawers
            // Drawers use both budgets, so every shelf, hook and bar list is rebuilt. The drawer
            // list itself is not rebuilt.
            InsideDrawers.ValueChanged += () =>
            {
                PlainShelf.SetChoices(GetPlainShelfChoices());
                PerforatedShelf.SetChoices(GetPerforatedShelfChoices());
                LockerSide3HooksBracket.SetChoices(GetSideTripleHookChoices());
                LockerBack3HooksBracket.SetChoices(GetBackTripleHookChoices());
                UniSupportBarStraightSide.SetChoices(UniSupportBarStraightSideChoices());
                UniSupportBarInclinedSide.SetChoices(UniSupportBarInclinedSideChoices());
                UniSupportBarStraightBack.SetChoices(UniSupportBarStraightBackChoices());
                UniSupportBarInclinedBack.SetChoices(UniSupportBarInclinedBackChoices());

                // Drawer height is selectable only while at least one inside drawer is chosen.
                if (InsideDrawers.Value < 1)
                {
                    InsideDrawersHeight.Enabled = false;
                }
                else
                {
                    InsideDrawersHeight.Enabled = true;
                }
            };
            #endregion

            #region Bench and BottomDrawer
            Bench.ValueChanged += () =>
            {
                // A bench needs a bottom drawer, so turning the bench on also turns the drawer on.
                // The BottomDrawer handler turns the bench off when the drawer is removed.
                if (Bench.Value == true)
                {
                    BottomDrawer.Value = true;
                }
            };
            BottomDrawer.ValueChanged += () =>
            {
                if (!BottomDrawer.Value)
                {
                    Bench.Value = false;
                }
                // The perforated tray needs a bottom drawer and a width of at least 15: width 15
                // with a drawer enables it, and width 12 does not. The tray is also cleared
                // whenever the drawer is removed.
                PerforatedTrayBottomDrawer.Enabled = BottomDrawer.Value && Width.Value >= 15;
                if (!BottomDrawer.Value) PerforatedTrayBottomDrawer.Value = false;
            };
            #endregion

            #region DoorSide
            DoorSide.ValueChanged += () =>
            {
                switch (DoorSide.Value)
                {
                    case DoorSideEnum.Left:
                        // Left and Right keep the bench available except at width 12. They allow
                        // the document holder only with a door at width 18 or more, and they move
                        // the lockable box position to the door's side.
                        if (Width.Value == 12)
                        {
                            Bench.Enabled = false;
                        }
                        else
                        {
                            Bench.Enabled = true;
                        }
                        DocumentHolder.Enabled = Door.Value && Width.Value >= 18;
                        Door3HooksBracket.Enabled = Door.Value;
                        LockableBoxPosition.Value = LockableBoxPositionEnum.Left;
                        break;
                    case DoorSideEnum.Right:
                        if (Width.Value == 12)
                        {
                            Bench.Enabled = false;
                        }
                        else
                        {
                            Bench.Enabled = true;
                        }
                        DocumentHolder.Enabled = Door.Value && Width.Value >= 18;
                        Door3HooksBracket.Enabled = Door.Value;
                        LockableBoxPosition.Value = LockableBoxPositionEnum.Right;
                        break;
                    // A double door leaves no bench, document holder or door hooks, so each of
                    // these is disabled and reset.
                    case DoorSideEnum.Double:
                        Bench.Enabled = false;
                        Bench.Value = false;
                        DocumentHolder.Enabled = false;
                        DocumentHolder.Value = 0;
                        Door3HooksBracket.Enabled = false;
                        Door3HooksBracket.Value = 0;
                        break;
                }
            };
            #endregion

            #region Door
            Door.ValueChanged += () =>
            {
                if (Door.Value == true)
                {
                    DoorSide.Enabled = Door.Value;
                    // The door count stays disabled whether or not there is a door.
                    DoorCount.Enabled = false;
                    LockingMechanism.Enabled = Door.Value;
                    // The document holder and door hooks are not offered with a double door, and
                    // the holder also needs a width of 18 or more.
                    DocumentHolder.Enabled = Door.Value && Width.Value >= 18 && DoorSide.Value != DoorSideEnum.Double;
                    Door3HooksBracket.Enabled = Door.Value && DoorSide.Value != DoorSideEnum.Double;
                    if (Width.Value == 12)
                    {
                        Bench.Enabled = false;
                    }
                    else
                    {
                        Bench.Enabled = Door.Value;
                    }
                    // With a door, the lockable box position follows DoorSide, so its picker is
                    // disabled.
                    LockableBoxPosition.Enabled = false;

                    // A double door rules out the bench even when the width allows one, which
                    // overrides the width check above.
                    if (DoorSide.Value == DoorSideEnum.Double)
                    {
                        Bench.Enabled = false;
                        Bench.Value = false;
                    }
                }
                else
                {
                    // Without a door, every door option is disabled and the counted ones are reset
                    // to 0. The bench stays available except at width 12.
                    if (Width.Value == 12)
                    {
                        Bench.Enabled = false;
                    }
                    else
                    {
                        Bench.Enabled = true;
                    }
                    DoorSide.Enabled = false;
                    DoorCount.Enabled = false;
                    LockingMechanism.Enabled = false;
                    DocumentHolder.Enabled = false;
                    DocumentHolder.Value = 0;
                    Door3HooksBracket.Enabled = false;
                    Door3HooksBracket.Value = 0;

                    // The lockable box position becomes selectable again only if a box is chosen.
                    if(LockableBox.Value == true)
                    {
                        LockableBoxPosition.Enabled = true;
                    }
                }
            };
            #endregion

            #region LockerPosition
            LockerPosition.ValueChanged += () =>
            {
                // Clears the red highlight that SaveWindow sets when the window is saved without a
                // position.
                if (LockerPosition.Value != LockerPositionEnum.None)
                {
                    LockerPosition.Background = "Transparent";
                }
            };
            #endregion

            #region SlopedTop
            SlopedTop.ValueChanged += () =>
            {
                // A ventilated lining needs a sloped top. A value of 0 means flat, so the lining
                // is cleared and disabled.
                if (SlopedTop.Value == 0)
                {
                    VentilatedLiningSloped.Enabled = false;
                    VentilatedLiningSloped.Value = false;
                }
                else
                {
                    VentilatedLiningSloped.Enabled = true;
                }
            };
            #endregion
        }

        /// <summary>
        /// Combines two ranges from GetMeasureChoices into one width list.
        /// </summary>
        IEnumerable<Choice<float>> GetWidthChoices()
        {
            var list = new List<Choice<float>>();
            list.AddRange(GetMeasureChoices(12, 15, 3));
            list.AddRange(GetMeasureChoices(18, 24, 6));
            return list;
        }

        IEnumerable<Choice<float>> GetDepthChoices()
        {
            return GetMeasureChoices(18, 24, 6);
        }

        IEnumerable<Choice<float>> GetHeightChoices()
        {
            return GetMeasureChoices(64, 88, 4);
        }

        /// <summary>
        /// The upper bound is the smaller of the two free budgets, each with this field's own count
        /// added back, capped at 10. For example, with 2 plain shelves and 2 side hooks the side
        /// figure is 20 - 4 + 2 = 18 and the back figure is 10 - 2 + 2 = 10. The smaller figure,
        /// 10, is within the cap, so the bound is 10.
        /// </summary>
        IEnumerable<Choice<int>> GetPlainShelfChoices()
        {
            // The budgets already subtract PlainShelf, so adding it back keeps the current choice
            // inside the list.
            var sideLockerAccTotal = SideLockerTotalAccessorries + PlainShelf.Value;
            var backLockerAccTotal = BackLockerTotalAccessorries + PlainShelf.Value;
            int value = sideLockerAccTotal < backLockerAccTotal ? sideLockerAccTotal : backLockerAccTotal;

            // With a lockable box and no perforated shelf, the list starts at 1.
            var minValue = LockableBox.Value == true && PerforatedShelf.Value < 1 ? 1 : 0;

            var calculationForShelvesLimit = MaxBackLockerAccessories;
            var maxValue = (value < calculationForShelvesLimit) ? value : calculationForShelvesLimit;

            return GetIntegerChoices(minValue, maxValue);
        }

        /// <summary>
        /// Mirror of GetPlainShelfChoices for perforated shelves. Here the minimum of 1 applies
        /// while a lockable box is chosen and there is no plain shelf.
        /// </summary>
        IEnumerable<Choice<int>> GetPerforatedShelfChoices()
        {
            var sideLockerAccTotal = SideLockerTotalAccessorries + PerforatedShelf.Value;
            var backLockerAccTotal = BackLockerTotalAccessorries + PerforatedShelf.Value;
            int value = sideLockerAccTotal < backLockerAccTotal ? sideLockerAccTotal : backLockerAccTotal;

            var minValue = LockableBox.Value == true && PlainShelf.Value < 1 ? 1 : 0;

            var calculationForShelvesLimit = MaxBackLockerAccessories;
            var maxValue = (value < calculationForShelvesLimit) ? value : calculationForShelvesLimit;

            return GetIntegerChoices(minValue, maxValue);
        }

        /// <summary>
        /// The bound is the free side capacity plus the current side hook count, capped at 4. For
        /// example, with 18 other side items the bound is 2, whatever the current hook count.
        /// </summary>
        IEnumerable<Choice<int>> GetSideTripleHookChoices()
        {

            var value = SideLockerTotalAccessorries + LockerSide3HooksBracket.Value;
            var calculationForHooksLimit = 4;
            var maxValue = (value < calculationForHooksLimit) ? value : calculationForHooksLimit;

            return GetIntegerChoices(0, maxValue);

        }


        /// <summary>
        /// The bound is the free back capacity plus the current back hook count, capped at 2. For
        /// example, 5 shelves and 4 drawers leave 10 - 9 = 1 free, so the bound is 1.
        /// </summary>
        IEnumerable<Choice<int>> GetBackTripleHookChoices()
        {
            var value = BackLockerTotalAccessorries + LockerBack3HooksBracket.Value;
            var calculationForHooksLimit = 2;
            var maxValue = (value < calculationForHooksLimit) ? value : calculationForHooksLimit;
            return GetIntegerChoices(0, maxValue);

        }

        /// <summary>
        /// Door hooks have a fixed list and do not count against either wall budget.
        /// </summary>
        IEnumerable<Choice<int>> GetDoorTripleHookChoices()
        {
            return GetIntegerChoices(0, 2);
        }


        /// <summary>
        /// The cap equals the side capacity, so the bound is the free side capacity plus this bar's
        /// current count.
        /// </summary>
        IEnumerable<Choice<int>> UniSupportBarStraightSideChoices()
        {

            var value = SideLockerTotalAccessorries + UniSupportBarStraightSide.Value;
            var calculationForBarsLimit = MaxSideLockerAccessories;
            var maxValue = (value < calculationForBarsLimit) ? value : calculationForBarsLimit;

            return GetIntegerChoices(0, maxValue);
        }

        IEnumerable<Choice<int>> UniSupportBarInclinedSideChoices()
        {

            var value = SideLockerTotalAccessorries + UniSupportBarInclinedSide.Value;
            var calculationForBarsLimit = MaxSideLockerAccessories;
            var maxValue = (value < calculationForBarsLimit) ? value : calculationForBarsLimit;

            return GetIntegerChoices(0, maxValue);
        }

        /// <summary>
        /// The cap equals the back capacity, so the bound is the free back capacity plus this bar's
        /// current count.
        /// </summary>
        IEnumerable<Choice<int>> UniSupportBarStraightBackChoices()
        {
            var value = BackLockerTotalAccessorries + UniSupportBarStraightBack.Value;
            var calculationForBarsLimit = MaxBackLockerAccessories;
            var maxValue = (value < calculationForBarsLimit) ? value : calculationForBarsLimit;

            return GetIntegerChoices(0, maxValue);
        }

        IEnumerable<Choice<int>> UniSupportBarInclinedBackChoices()
        {
            var value = BackLockerTotalAccessorries + UniSupportBarInclinedBack.Value;
            var calculationForBarsLimit = MaxBackLockerAccessories;
            var maxValue = (value < calculationForBarsLimit) ? value : calculationForBarsLimit;

            return GetIntegerChoices(0, maxValue);
        }

        /// <summary>
        /// Drawers count against both walls, like shelves. The bound is the smaller free budget
        /// plus the current drawer count, capped at 9. With nothing else chosen that is min(20, 10)
        /// = 10, cut to 9.
        /// </summary>
        IEnumerable<Choice<int>> GetInsideDrawerChoices()
        {

            var sideLockerAccTotal = SideLockerTotalAccessorries + InsideDrawers.Value;
            var backLockerAccTotal = BackLockerTotalAccessorries + InsideDrawers.Value;
            int value = sideLockerAccTotal < backLockerAccTotal ? sideLockerAccTotal : backLockerAccTotal;


            var calculationForInsideDrawersLimit = 9;
            var maxValue = (value < calculationForInsideDrawersLimit) ? value : calculationForInsideDrawersLimit;

            return GetIntegerChoices(0, maxValue);
        }

        IEnumerable<Choice<float>> GetInsideDrawerHeightChoices()
        {
            return GetMeasureChoices(4, 8, 2);

        }

        IEnumerable<Choice<LockableBoxPositionEnum>> GetLockableBoxPositionChoices()
        {
            return new[]
            {
                new Choice<LockableBoxPositionEnum>(LockableBoxPositionEnum.Left, "Left"),
                new Choice<LockableBoxPositionEnum>(LockableBoxPositionEnum.Right, "Right"),
            };
        }

        /// <summary>
        /// Each real position carries a picture loaded from the resource paths above. None is the
        /// placeholder that SaveWindow rejects.
        /// </summary>
        IEnumerable<Choice<LockerPositionEnum>> GetLockerPositionChoices()
        {
            return new[]
            {
                new Choice<LockerPositionEnum>(LockerPositionEnum.None, "Select a Position"),
                new Choice<LockerPositionEnum>(LockerPositionEnum.Left, "Left", PackageManager.Instance.GetImage(LockerPositionLeft)),
                new Choice<LockerPositionEnum>(LockerPositionEnum.Center, "Center",  PackageManager.Instance.GetImage(LockerPositionCenter)),
                new Choice<LockerPositionEnum>(LockerPositionEnum.Right, "Right",  PackageManager.Instance.GetImage(LockerPositionRight)),
                new Choice<LockerPositionEnum>(LockerPositionEnum.Isolated, "Stand-Alone",  PackageManager.Instance.GetImage(LockerPositionIsolated)),
            };
        }

        IEnumerable<Choice<int>> GetAdditionalShelfChoices()
        {
            return GetIntegerChoices(1, 3);
        }

        IEnumerable<Choice<LockMechanismEnum>> GetLockingMechanismChoices()
        {
            // Building this list also disables the field while there is no door. The document
            // holder and door side builders have the same side effect.
            if (Door.Value == false) LockingMechanism.Enabled = false;
            return new[]
            {
                new Choice<LockMechanismEnum>(LockMechanismEnum.Electronic, "Electronic"),
                new Choice<LockMechanismEnum>(LockMechanismEnum.Combination, "Combination Lock"),
                new Choice<LockMechanismEnum>(LockMechanismEnum.Keyed, "Keyed"),
                new Choice<LockMechanismEnum>(LockMechanismEnum.Padlock, "Padlock"),
            };
        }

        IEnumerable<Choice<int>> GetDocumentHolderChoices()
        {
            if (Door.Value == false) DocumentHolder.Enabled = false;
            return GetIntegerChoices(0, 1);
        }

        IEnumerable<Choice<DoorSideEnum>> GetDoorSideChoices()
        {
            // Disables the field while there is no door, even when the list is rebuilt from the
            // Width handler.
            if (Door.Value == false) DoorSide.Enabled = false;

            var list = new List<Choice<DoorSideEnum>>()
            {
                new Choice<DoorSideEnum>(DoorSideEnum.Left, "Left"),
                new Choice<DoorSideEnum>(DoorSideEnum.Right, "Right"),
            };

            // Double is added only at width 30. This builder is rerun on every width change so the
            // list follows the width.
            if (Width.Value == 30)
            {
                list.Add(new Choice<DoorSideEnum>(DoorSideEnum.Double, "Double"));
            }
            return list;
        }

        IEnumerable<Choice<int>> GetDoorCountChoices()
        {
            return GetIntegerChoices(1, 9);
        }
        /// <summary>
        /// Each value is the angle in its label. A value of 0 means flat, and the SlopedTop handler
        /// then clears and disables the ventilated lining.
        /// </summary>
        IEnumerable<Choice<int>> GetSlopedTopChoices()
        {
            return new[]
            {
                new Choice<int>(0, "0 DEG"),
                new Choice<int>(MaxSideLockerAccessories, "20 DEG"),
                new Choice<int>(30, "30 DEG"),
                new Choice<int>(45, "45 DEG"),
            };

        }

        IEnumerable<Choice<float>> GetShelvingHeightChoices()
        {
            return GetMeasureChoices(72, 84, 6);
        }

        IEnumerable<Choice<string>> GetColorsChoices()
        {
            // The locker and accessories colour lists are built from the same chart.
            return GetColors(ColorChart.ChoosableColors);
        }

        void SaveWindow()
        {
            // The position is required. While it is None, the field is turned red and the window
            // stays open; the LockerPosition handler clears the colour once a position is picked.
            if(LockerPosition.Value == LockerPositionEnum.None)
            {
                LockerPosition.Background = "IndianRed";
                return;
            }
            // Closes with a true result. This method does not call Save.
            UIService.CloseWindow(this, true);
        }

        void Cancel()
        {
            // Closes with a false result and writes nothing to the model.
            UIService.CloseWindow(this, false);
        }
    }
}
