/*
 * Exposes a base system's settings as Property objects that each carry a value and a list of
 * allowed choices. Most fields are made with FieldProperty.Create over a named member of the
 * system's GeneralOption or DefaultOption. The counts and the aisle width are VariableProperty
 * values held here. The constructor builds every property, wires the change rules, then fills the
 * choice lists. A change to Shelving, ShelfType, ShelfDepth or Bumpers rebuilds all the lists.
 * Several lists come from CurrentSystem.GetChoices(); panel spacings come from
 * BaseSystemChoicesCommand directly.
 */
using System.Collections.Generic;
using Foundation;
using Utils.Core;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class BaseSystemProperty : CoreSystemProperty
    {
        /// <summary>
        /// The system every property here is built over; it is set first in the constructor because
        /// each later step goes through CurrentSystem.
        /// </summary>
        private readonly BaseSystem _CurrentSystem;
        public readonly Property<int> AisleCount;
        public readonly Property<float> AisleWidth;
        public readonly Property<float> BaseShelfDepth;
        public readonly Property<float> Bumpers;
        public readonly Property<CanopyTop.TypeEnum> CanopyTopType;
        public readonly Property<bool> CardHolders;
        public readonly CarriageLengthProperty CarriageLength;
        public readonly Property<bool> ClosedBack;
        public readonly Property<ClosingPartitionOption.ClosingPartitionEnum> ClosingPartitionKind;
        public readonly Property<bool> ClosingPartitionExists;
        public readonly Property<bool> DisableClosingPartitionSeismicZone;
        public readonly Property<int> DoubleFaceFixedCount;
        public readonly Property<int> DoubleFaceMobileCount;
        public readonly Property<int> SingleFaceFixedCount;
        public readonly Property<int> SingleFaceMobileCount;
        public readonly Property<bool> DoubleFaceFixed;
        public readonly Property<bool> DoubleFaceMobile;
        public readonly Property<bool> EndPanels;
        public readonly Property<float> FolderSize;
        public readonly Property<bool> FrontPanels;
        public readonly Property<float> Height;
        public readonly KickStripOptionProperty KickStrip;
        public readonly NoShelvingOptionProperty NoShelvingOption;
        public readonly Property<float> PanelSpacing;
        /// <summary>
        /// A Shelf of the selected shelf type, parented to the system; the ShelfType rule keeps its
        /// type in step with ShelfType.Value.
        /// </summary>
        public readonly Shelf Shelf;
        public readonly Property<float> ShelfDepth;
        public readonly ShelfSupportOptionProperty ShelfSupportOption;
        public readonly Property<string> ShelfType;
        public readonly Property<string> Shelving;
        public readonly Property<string> ShelvingOption;
        public readonly Property<bool> SingleFaceFixed;
        public readonly Property<bool> SingleFaceMobile;
        public readonly Property<int> Tiers;
        public readonly Property<bool> WeldedFrames;

        public BaseSystem CurrentSystem => _CurrentSystem;

        /// <summary>
        /// Protected, so only subclasses create this. InitializeChoices runs here and calls the
        /// virtual InitializeHeightChoices, so an override runs before that subclass's own
        /// constructor body and cannot rely on fields set there.
        /// </summary>
        protected BaseSystemProperty(BaseSystem system) : base(system)
        {
            _CurrentSystem = system;
            SingleFaceFixedCount = new VariableProperty<int>();
            SingleFaceMobileCount = new VariableProperty<int>();
            DoubleFaceFixedCount = new VariableProperty<int>();
            DoubleFaceMobileCount = new VariableProperty<int>();
            AisleCount = new VariableProperty<int>();
            AisleWidth = new VariableProperty<float>();
            // Shelf must exist before shelfProperty, which is built around it and used only to
            // create ShelfSupportOption.
            Shelf = Shelf.NewShelf(CurrentSystem.DefaultOption.ShelfType);
            Shelf.SetParent(CurrentSystem);
            ShelfProperty shelfProperty = new ShelfProperty(CurrentSystem, CurrentSystem.GetDefaultGroupShelf(), Shelf);
            // The carriage length and shelf support option objects receive the system before any
            // property is built over them.
            CurrentSystem.GeneralOption.CarriageLength.Value.SetSystem(CurrentSystem);
            CurrentSystem.DefaultOption.ShelfSupportOption.Value.SetSystem(CurrentSystem);
            CarriageLength = CarriageLengthProperty.Create(null, CurrentSystem.GeneralOption.CarriageLength.Value);
            Shelving = FieldProperty<string>.Create(CurrentSystem.GeneralOption, nameof(GeneralOption.Shelving));
            ShelvingOption = FieldProperty<string>.Create(CurrentSystem.GeneralOption.ShelvingOption, nameof(CustomOption<object>.Value));
            ShelfSupportOption = new ShelfSupportOptionProperty(CurrentSystem.DefaultOption.ShelfSupportOption.Value, shelfProperty);
            Height = FieldProperty<float>.Create(CurrentSystem.DefaultOption.Height, nameof(CustomOption<object>.Value));
            Tiers = FieldProperty<int>.Create(CurrentSystem.DefaultOption, nameof(DefaultOption.Tiers));
            ShelfType = FieldProperty<string>.Create(CurrentSystem.DefaultOption, nameof(DefaultOption.ShelfType));
            ShelfDepth = FieldProperty<float>.Create(CurrentSystem.DefaultOption.ShelfDepth, nameof(CustomOption<object>.Value));
            BaseShelfDepth = FieldProperty<float>.Create(CurrentSystem.DefaultOption.BaseShelfDepth, nameof(CustomOption<object>.Value));
            CanopyTopType = FieldProperty<CanopyTop.TypeEnum>.Create(system.GeneralOption.CanopyTopType, nameof(CustomOption<object>.Value));
            WeldedFrames = FieldProperty<bool>.Create(system.GeneralOption, nameof(GeneralOption.WeldedFrames));
            ClosedBack = FieldProperty<bool>.Create(system.DefaultOption.CloseBack, nameof(CustomOption<object>.Value));
            ClosingPartitionExists = FieldProperty<bool>.Create(system.GeneralOption.ClosingPartitions, nameof(ClosingPartitionOption.Exists));
            ClosingPartitionKind = FieldProperty<ClosingPartitionOption.ClosingPartitionEnum>.Create(system.GeneralOption.ClosingPartitions, nameof(ClosingPartitionOption.Kind));
            // These three labels are added only here, and InitializeChoices never clears
            // ClosingPartitionKind, so they remain across every rebuild.
            ClosingPartitionKind.Add(ClosingPartitionOption.ClosingPartitionEnum.ALL, "All Frames");
            ClosingPartitionKind.Add(ClosingPartitionOption.ClosingPartitionEnum.BOTH, "Front And Rear Frames");
            ClosingPartitionKind.Add(ClosingPartitionOption.ClosingPartitionEnum.REAR, "Rear Frame Only");
            DisableClosingPartitionSeismicZone = FieldProperty<bool>.Create(system.GeneralOption, nameof(GeneralOption.DisableClosingPartitionSeismicZone));
            FrontPanels = FieldProperty<bool>.Create(system.GeneralOption.FrontPanels, nameof(CustomOption<object>.Value));
            EndPanels = FieldProperty<bool>.Create(system.GeneralOption.EndPanels, nameof(CustomOption<object>.Value));
            CardHolders = FieldProperty<bool>.Create(system.GeneralOption.CardHolders, nameof(CustomOption<object>.Value));
            SingleFaceFixed = FieldProperty<bool>.Create(system.DefaultOption.FullBackSFF, nameof(CustomOption<object>.Value));
            SingleFaceMobile = FieldProperty<bool>.Create(system.DefaultOption.FullBackSFM, nameof(CustomOption<object>.Value));
            DoubleFaceFixed = FieldProperty<bool>.Create(system.DefaultOption.FullBackDFF, nameof(CustomOption<object>.Value));
            DoubleFaceMobile = FieldProperty<bool>.Create(system.DefaultOption.FullBackDFM, nameof(CustomOption<object>.Value));
            KickStrip = new KickStripOptionProperty(CurrentSystem.GeneralOption.KickStrip.Value);
            NoShelvingOption = new NoShelvingOptionProperty(CurrentSystem.GeneralOption.NoShelvingOption.Value);
            Bumpers = FieldProperty<float>.Create(system.GeneralOption.Bumper, nameof(CustomOption<object>.Value));
            PanelSpacing = FieldProperty<float>.Create(system.GeneralOption.PanelSpacing, nameof(CustomOption<object>.Value));
            FolderSize = FieldProperty<float>.Create(system.DefaultOption, nameof(DefaultOption.FolderSize));
            FieldProperty<bool>.Create(system.GetAnnotationManager().Annotations().CmtDetails, nameof(Foundation.Canvas.Object2D.IsVisible));
            // The rules are wired before the first fill, and the fill comes last so every property
            // it touches already exists.
            InitializeRules();
            InitializeChoices();
        }

        /// <summary>
        /// Rebuilds the bumper choices from the sizes the system reports as available, each
        /// labelled in the current unit system. Like the other list builders, it clears, adds, then
        /// calls UpdateChoices once at the end.
        /// </summary>
        public void InitializeBumpersChoices()
        {
            Bumpers.Clear();
            foreach (float size in CurrentSystem.AvailableBumpers(CurrentSystem))
            {
                Bumpers.Add(size, UnitSystem.Current.MeasureSystem.Format(size));
            }
            Bumpers.UpdateChoices();
        }

        /// <summary>
        /// Rebuilds every choice list; it runs once from the constructor and again on each change
        /// caught by InitializeRules.
        /// </summary>
        private void InitializeChoices()
        {
            SingleFaceFixedCount.SetChoices(DataFactory.RangeInteger(0, 50));
            SingleFaceMobileCount.SetChoices(DataFactory.RangeInteger(0, 50));
            DoubleFaceFixedCount.SetChoices(DataFactory.RangeInteger(0, 50));
            DoubleFaceMobileCount.SetChoices(DataFactory.RangeInteger(0, 50));
            AisleCount.SetChoices(DataFactory.RangeInteger(0, 10));
            AisleWidth.Clear();
            foreach (float width in GenericService.GetFloats(36, 96, 1))
            {
                AisleWidth.Add(width, UnitSystem.Current.MeasureSystem.Format(width));
            }
            AisleWidth.UpdateChoices();
            CarriageLength.InitializeChoices();
            InitializeHeightChoices();
            InitializeTiersChoices();
            InitializeShelfTypeChoices();
            InitializeShelfDepthChoices();
            InitializeBaseShelfDepthChoices();
            ShelfSupportOption.InitializeChoices();
            InitializeBumpersChoices();
            // Panel spacings are capped by the current bumper value, which is why a bumper change
            // reruns this whole method.
            InitializePanelSpacingChoices();
            InitializeFolderSizeChoices();
            InitializeTopTypeChoices();
            InitializeShelvingOptionChoices();
        }

        /// <summary>
        /// Fills a throwaway SystemChoices with only the panel-spacing step instead of calling
        /// GetChoices. With a bumper of 2 the choices are 0.5, 1, 2 and 4.
        /// </summary>
        private void InitializePanelSpacingChoices()
        {
            SystemChoices systemChoice = new SystemChoices();
            BaseSystemChoicesCommand.InitializeAvailablePanelSpacings(CurrentSystem, systemChoice);
            PanelSpacing.Clear();
            foreach (float size in systemChoice.AvailablePanelSpacings)
            {
                PanelSpacing.Add(size, UnitSystem.Current.MeasureSystem.Format(size));
            }
            PanelSpacing.UpdateChoices();
        }

        /// <summary>
        /// Each handler reruns InitializeChoices in full. The ShelfType handler first moves the
        /// Shelf field to the new type and reparents it, so that field matches the selection.
        /// </summary>
        private void InitializeRules()
        {
            Shelving.Changed += a =>
            {
                InitializeChoices();
            };
            ShelfType.Changed += a =>
            {
                Shelf.ShelfType = ShelfType.Value;
                Shelf.SetParent(CurrentSystem);
                InitializeChoices();
            };
            ShelfDepth.Changed += a =>
            {
                InitializeChoices();
            };
            Bumpers.Changed += a =>
            {
                InitializeChoices();
            };
        }

        private void InitializeBaseShelfDepthChoices()
        {
            BaseShelfDepth.Clear();
            // Every list builder that uses GetChoices calls it again, so one InitializeChoices
            // pass calls it four times.
            foreach (float Width in CurrentSystem.GetChoices().AvailableBaseShelfDepths)
            {
                BaseShelfDepth.Add(Width, UnitSystem.Current.MeasureSystem.Format(Width));
            }
            BaseShelfDepth.UpdateChoices();
        }

        /// <summary>
        /// The four folder sizes are fixed and the same for every system; only their labels follow
        /// the unit system.
        /// </summary>
        private void InitializeFolderSizeChoices()
        {
            FolderSize.Clear();
            FolderSize.Add(17.5f, UnitSystem.Current.MeasureSystem.Format(17.5f));
            FolderSize.Add(18.5f, UnitSystem.Current.MeasureSystem.Format(18.5f));
            FolderSize.Add(19f, UnitSystem.Current.MeasureSystem.Format(19f));
            FolderSize.Add(19.25f, UnitSystem.Current.MeasureSystem.Format(19.25f));
            FolderSize.UpdateChoices();
        }

        /// <summary>
        /// Virtual so a subclass can supply its own height list.
        /// </summary>
        protected virtual void InitializeHeightChoices()
        {
            Height.Clear();
            foreach (float height in CurrentSystem.GetChoices().AvailableHeights)
            {
                Height.Add(height, UnitSystem.Current.MeasureSystem.Format(height));
            }
            Height.UpdateChoices();
        }

        private void InitializeTiersChoices()
        {
            // GetTiers supplies tier counts as keys and their labels as values.
            Dictionary<int, string> tiers = TiersControl.GetTiers(CurrentSystem);

            // When the shelving is "GreenRak" and IsTortatia() is false, tiers above 5 are left
            // out; otherwise there is no cap.
            bool greenrakSelected = this.Shelving.Value == "GreenRak";
            bool notTortatia = !Tortatia.MoClient.MoClientAccess.IsTortatia();
            int max = greenrakSelected && notTortatia ? 5 : int.MaxValue;

            Tiers.Clear();
            foreach (var tier in tiers)
            {
                // For example, with tier keys 1 to 8 and the cap of 5 in force, keys 1 to 5 are
                // kept; with no cap, all eight are kept.
                if (tier.Key <= max)
                {
                    Tiers.Add(tier.Key, tier.Value);
                }
            }
            Tiers.UpdateChoices();
        }

        private void InitializeShelfDepthChoices()
        {
            ShelfDepth.Clear();
            foreach (float width in CurrentSystem.GetChoices().AvailableShelfDepths)
            {
                ShelfDepth.Add(width, UnitSystem.Current.MeasureSystem.Format(width));
            }
            ShelfDepth.UpdateChoices();
        }

        private void InitializeShelfTypeChoices()
        {
            // Dictionary.Add throws if two available shelves share a ShelfType, so that list must
            // not repeat a type.
            Dictionary<string, PropertyChoice> choices = new Dictionary<string, PropertyChoice>();
            foreach (Shelf shelf in CurrentSystem.GetChoices().AvailableShelfs)
            {
                choices.Add(shelf.ShelfType, new PropertyChoice(shelf.GetImageLink(), shelf.Name));
            }
            ShelfType.SetChoices(choices);
        }

        private void InitializeShelvingOptionChoices()
        {
            ShelvingOption.SetChoices(CurrentSystem.Shelving().GetAvailableShelvingOptions());
        }

        private void InitializeTopTypeChoices()
        {
            CanopyTopType.Clear();
            CanopyTopType.Add(CurrentSystem.GetCanopyTopChoices());
            CanopyTopType.UpdateChoices();
        }
    }
}
