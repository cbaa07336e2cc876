/*
 * Edits a system's general and default options through one titled view model per setting, plus
 * carriage-length and adding-rows sub-models. Load copies the system's values in. UpdateChoices
 * then saves the current selections back into that same system and asks it which options are now
 * allowed, so each picker's choices depend on the pickers filled before it. The Loading flag,
 * shared by Load, UpdateChoices and OnChanged, stops value changes made during those steps from
 * starting the recompute again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
namespace Tortatia.Products.Shared
{
    public class SystemGeneralViewModel
    {
        /// <summary>
        /// Set by Load and kept afterwards. UpdateChoices does nothing while it is null.
        /// </summary>
        private BaseSystem System;
        /// <summary>
        /// True while Load or UpdateChoices writes values or choices. OnChanged checks it so those
        /// writes don't trigger another UpdateChoices.
        /// </summary>
        private bool Loading;
        public DataViewModel<string> Shelving
        {
            get;
        }
        public CarriageLengthViewModel CarriageLength
        {
            get;
        }
        public DataViewModel<ShelfSupportOption> ShelfSupport
        {
            get;
        }
        public DataViewModel<float> Height
        {
            get;
        }
        public DataViewModel<int> Tiers
        {
            get;
        }
        public DataViewModel<string> ShelfType
        {
            get;
        }
        public DataViewModel<float> ShelfDepth
        {
            get;
        }
        public DataViewModel<float> BaseShelfDepth
        {
            get;
        }
        public DataViewModel<float> FolderSize
        {
            get;
        }
        public AddingRowsViewModel AddingRows
        {
            get;
        }
        public DataViewModel<bool> AddingRowsGroup
        {
            get;
        }
        /// <summary>
        /// Read by LoadAddingRows during Load, so it must be set before Load for the adding-rows
        /// group to show.
        /// </summary>
        public bool HasAddingRows
        {
            get;
            set;
        }
        public bool IsNew
        {
            get;
            private set;
        }
        public SystemGeneralViewModel()
        {
            Shelving = new DataViewModel<string>
            {
                Title = Foundation.Globalization.SysString("Shelving :")
            };
            CarriageLength = new CarriageLengthViewModel();
            ShelfSupport = new DataViewModel<ShelfSupportOption>
            {
                Title = Foundation.Globalization.SysString("Shelf Support :")
            };
            Height = new DataViewModel<float>
            {
                Title = Foundation.Globalization.SysString("Height :")
            };
            Tiers = new DataViewModel<int>
            {
                Title = Foundation.Globalization.SysString("Tiers :")
            };
            ShelfType = new DataViewModel<string>
            {
                Title = Foundation.Globalization.SysString("Shelf Type :")
            };
            ShelfDepth = new DataViewModel<float>
            {
                Title = Foundation.Globalization.SysString("Shelf Depth :")
            };
            BaseShelfDepth = new DataViewModel<float>
            {
                Title = Foundation.Globalization.SysString("Base Shelf Depth :")
            };
            FolderSize = new DataViewModel<float>
            {
                Title = Foundation.Globalization.SysString("Folder Size :")
            };
            AddingRows = new AddingRowsViewModel();
            AddingRowsGroup = new DataViewModel<bool>();
            InitializeEvents();
        }
        public void Load(BaseSystem system)
        {
            System = system;
            // Both option objects get the system attached before any of their values are read
            // below, such as the section widths taken from the carriage length.
            system.GeneralOption.CarriageLength.Value.SetSystem(system);
            system.DefaultOption.ShelfSupportOption.Value.SetSystem(system);
            // Raised before the values are copied, so each change event from these assignments is
            // ignored. The single UpdateChoices call after the flag is cleared then refreshes
            // every picker at once.
            Loading = true;
            // Must be known before LoadAddingRows, which uses it for the group's visibility.
            IsNew = system.IsNew;
            Shelving.Value = system.GeneralOption.Shelving;
            CarriageLength.SetSections(system.GeneralOption.CarriageLength.Value.GetSectionWidths());
            ShelfSupport.Value = system.DefaultOption.ShelfSupportOption.Value;
            Height.Value = system.DefaultOption.Height.Value;
            Tiers.Value = system.DefaultOption.Tiers;
            ShelfType.Value = system.DefaultOption.ShelfType;
            ShelfDepth.Value = system.DefaultOption.ShelfDepth.Value;
            BaseShelfDepth.Value = system.DefaultOption.BaseShelfDepth.Value;
            FolderSize.Value = system.DefaultOption.FolderSize;
            LoadAddingRows();
            Loading = false;
            UpdateChoices();
        }
        /// <summary>
        /// UpdateChoices also calls this partway through its refresh. The shelf support is copied
        /// into the existing option object. The carriage length, however, is replaced by a new
        /// object from CarriageLength, which is why SetSystem is called on it at the end, as Load
        /// does.
        /// </summary>
        public void Save(BaseSystem system)
        {
            system.GeneralOption.Shelving = Shelving.Value;
            system.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            system.DefaultOption.ShelfSupportOption.Value.Copy(ShelfSupport.Value);
            system.DefaultOption.Height.Value = Height.Value;
            system.DefaultOption.Tiers = Tiers.Value;
            system.DefaultOption.ShelfType = ShelfType.Value;
            system.DefaultOption.ShelfDepth.Value = ShelfDepth.Value;
            system.DefaultOption.BaseShelfDepth.Value = BaseShelfDepth.Value;
            system.DefaultOption.FolderSize = FolderSize.Value;
            system.GeneralOption.CarriageLength.Value.SetSystem(system);
        }
        public void SaveAddingRows(GenericSystem system)
        {
            if (!HasAddingRows || !IsNew)
            {
                return;
            }
            // Existing rows are cleared so the counts below replace them rather than add to them,
            // and AutoArrange runs only once every carriage and aisle is set. The first flag of
            // SetCarriageCount is true for the double-face counts and the second is true for the
            // mobile counts.
            system.ClearRows();
            system.SetCarriageCount(AddingRows.CountDoubleFaceMobile.Value, true, true);
            system.SetCarriageCount(AddingRows.CountSingleFaceMobile.Value, false, true);
            system.SetCarriageCount(AddingRows.CountDoubleFaceFixed.Value, true, false);
            system.SetCarriageCount(AddingRows.CountSingleFaceFixed.Value, false, false);
            system.SetAisleCount(AddingRows.AisleCount.Value, AddingRows.AisleWidth.Value);
            system.AutoArrange();
        }
        private void LoadAddingRows()
        {
            // Shown only when both HasAddingRows and IsNew hold. The four carriage counts share
            // the bounds 0 and 50.
            AddingRowsGroup.Visible = GetVisible(HasAddingRows && IsNew);
            AddingRows.CountSingleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 50));
            AddingRows.CountSingleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 50));
            AddingRows.CountDoubleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 50));
            AddingRows.CountDoubleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 50));
            AddingRows.AisleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.AisleWidth.SetChoices(ChoiceHelper.GetMeasureChoices(36f, 96f, 1f));
        }
        /// <summary>
        /// Only these five settings recompute the choices. Tiers, BaseShelfDepth, FolderSize and
        /// the carriage length do not.
        /// </summary>
        private void InitializeEvents()
        {
            Shelving.ValueChanged += OnChanged;
            ShelfType.ValueChanged += OnChanged;
            ShelfDepth.ValueChanged += OnChanged;
            ShelfSupport.ValueChanged += OnChanged;
            Height.ValueChanged += OnChanged;
        }
        private void OnChanged()
        {
            if (!Loading)
            {
                UpdateChoices();
            }
        }
        /// <summary>
        /// Save runs before each query, so the system reports what is allowed for the selections as
        /// they stand at that moment. Shelving's choices are set first, then ShelfType's, then the
        /// rest. The last Save lets HasBaseShelfDepth and HasXRay see the refreshed values.
        /// </summary>
        public void UpdateChoices()
        {
            if (System == null)
            {
                return;
            }
            Loading = true;
            Save(System);
            Shelving.SetChoices(ChoiceHelper.GetShelvings(System.AvailableShelvings(System)));
            Save(System);
            ShelfType.SetChoices(ChoiceHelper.GetShelfs(System.GetChoices().AvailableShelfs));
            Save(System);
            SystemChoices choices = System.GetChoices();
            // GetCurrentShelf reads ShelfType.Value, so this call must come after ShelfType's
            // choices are set.
            ShelfSupport.SetChoices(ChoiceHelper.GetShelfSupports(System, GetCurrentShelf()));
            Height.SetChoices(ChoiceHelper.GetMeasures(choices.AvailableHeights));
            Tiers.SetChoices(GetTiersChoices(choices.AvailableTiers));
            ShelfDepth.SetChoices(ChoiceHelper.GetMeasures(choices.AvailableShelfDepths));
            BaseShelfDepth.SetChoices(ChoiceHelper.GetMeasures(choices.AvailableBaseShelfDepths));
            // Folder sizes come from this fixed list, not from the system's choices.
            FolderSize.SetChoices(ChoiceHelper.GetMeasures(new float[4]
            {
                17.5f,
                18.5f,
                19f,
                19.25f
            }));
            CarriageLength.Sec1Range.SetChoices(ChoiceHelper.GetMeasures(choices.AvailableSectionWidths));
            CarriageLength.Sec2Range.SetChoices(ChoiceHelper.GetMeasures(choices.AvailableSectionWidths));
            CarriageLength.Sec3Range.SetChoices(ChoiceHelper.GetMeasures(choices.AvailableSectionWidths));
            // The first section's count starts at 1 and the other two start at 0, so a first
            // section is always offered.
            CarriageLength.Sec1Count.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            CarriageLength.Sec2Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 50));
            CarriageLength.Sec3Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 50));
            Save(System);
            BaseShelfDepth.Visible = GetVisible(System.HasBaseShelfDepth());
            FolderSize.Visible = GetVisible(System.HasXRay());
            Loading = false;
        }
        /// <summary>
        /// Builds a temporary shelf of the selected type, parented to the loaded system, only so
        /// ShelfSupport choices can be computed for it.
        /// </summary>
        private Shelf GetCurrentShelf()
        {
            Shelf shelf = Shelf.NewShelf(ShelfType.Value);
            shelf.SetParent(System);
            return shelf;
        }
        /// <summary>
        /// For "GreenRak" shelving when IsTortatia() is false, tiers above 5 are dropped. For
        /// example, available tiers 3, 5, 6 and 7 yield choices for 3 and 5 only.
        /// </summary>
        private IEnumerable<Choice<int>> GetTiersChoices(IEnumerable<int> availableTiers)
        {
            if (Shelving.Value == "GreenRak" && !Tortatia.MoClient.MoClientAccess.IsTortatia())
            {
                return ChoiceHelper.GetTiers(from x in availableTiers
                                             where x <= 5
                                             select x);
            }
            return ChoiceHelper.GetTiers(availableTiers);
        }
        /// <summary>
        /// Maps true to true and false to null, never to false.
        /// </summary>
        private static bool? GetVisible(bool visible)
        {
            if (visible)
            {
                return true;
            }
            return default(bool?);
        }
    }
}
