/*
 * Holds one editable field per shelving-wide option and copies the values to and from a
 * GenericSystem's general and default options. The constructor creates the fields, fills the fixed
 * closing-partition and gusset lists, and attaches two change handlers. Load sets the canopy
 * choices, copies each stored value into its field and then runs UpdateVisibility. Save copies the
 * same fields back in the same order. UpdateVisibility asks the current shelving which option
 * groups it offers, and the two handlers keep the closing-partition kind list and the gusset
 * warning in step when the user edits those fields.
 */
using static Foundation.Globalization;
using Tortatia.MoClient;
using Tortatia.MoSystems.Galrotor;
using MoDraw.Core;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The properties of all the different shelving options
    /// </summary>
    public class ShelvingOptionsViewModel
    {
        /// <summary>
        /// Shown when the gusset height is set to anything but Normal.
        /// </summary>
        const string GussetWarningText =
            "WARNING:\r\n\r\n" +
            "You have manually modified steel gussets.\r\n" +
            "Tortatia does not take any responsability\r\n" +
            "regarding the unit stability.";

        /// <summary>
        /// FramesGroup is used only for its Visible flag, which UpdateVisibility always sets to
        /// true; its Value is never loaded or saved here.
        /// </summary>
        public DataViewModel<bool> FramesGroup { get; }
        public DataViewModel<CanopyTop.TypeEnum> CanopyTopType { get; }
        public DataViewModel<bool> WeldedFrames { get; }
        public DataViewModel<bool> ClosedBack { get; }
        public DataViewModel<bool> WoodWarning { get; }
        public DataViewModel<bool> ClosingPartitionExists { get; }
        /// <summary>
        /// Has no title, and its choice list is fixed in the constructor; whether it is shown
        /// depends on ClosingPartitionExists.
        /// </summary>
        public DataViewModel<ClosingPartitionOption.ClosingPartitionEnum> ClosingPartitionKind { get; }
        public DataViewModel<bool> DisableClosingPartitionSeismicZone { get; }
        public DataViewModel<bool> PanelsGroup { get; }
        public DataViewModel<bool> HasOldPanel { get; }
        public DataViewModel<bool> FrontPanels { get; }
        public DataViewModel<bool> EndPanels { get; }
        public IDataViewModel FrontPanelType { get; set; }
        public IDataViewModel RearPanelType { get; set; }
        public IDataViewModel SlatWallHint { get; set; }
        public DataViewModel<bool> CardHolders { get; }
        /// <summary>
        /// Nested view model that reads and writes the system's UpFrontOptions value object itself,
        /// in Load and Save.
        /// </summary>
        public UpFrontViewModel UpFront { get; }
        public DataViewModel<bool> FullBackGroup { get; }
        public DataViewModel<bool> FullBackSingleFaceFixed { get; }
        public DataViewModel<bool> FullBackSingleFaceMobile { get; }
        public DataViewModel<bool> FullBackDoubleFaceFixed { get; }
        public DataViewModel<bool> FullBackDoubleFaceMobile { get; }
        public DataViewModel<bool> GussetGroup { get; }
        /// <summary>
        /// Has no title of its own; any value other than Normal turns on GussetWarning.
        /// </summary>
        public DataViewModel<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum> GussetHeight { get; }
        /// <summary>
        /// Serves only as a shown or hidden label carrying the warning text; its Value is never
        /// read or written in this class.
        /// </summary>
        public DataViewModel<bool> GussetWarning { get; }

        public ShelvingOptionsViewModel()
        {
            FramesGroup = new DataViewModel<bool>() { Title = SysString("Frames") };
            CanopyTopType = new DataViewModel<CanopyTop.TypeEnum>() { Title = SysString("Canopy Top :") };
            WeldedFrames = new DataViewModel<bool>() { Title = SysString("Welded Frames") };
            ClosedBack = new DataViewModel<bool>() { Title = SysString("Closed Back") };
            WoodWarning = new DataViewModel<bool>() { Title = MoDrawMessages.WoodNotProvidedUI };
            ClosingPartitionExists = new DataViewModel<bool>() { Title = SysString("Closing Partition") };
            ClosingPartitionKind = new DataViewModel<ClosingPartitionOption.ClosingPartitionEnum>();
            DisableClosingPartitionSeismicZone = new DataViewModel<bool> { Title = SysString("Do not impose closing partition based on seismic zone") };
            PanelsGroup = new DataViewModel<bool>() { Title = SysString("Panels") };
            HasOldPanel = new DataViewModel<bool>() { Title = SysString("Use Old Panels") };
            FrontPanels = new DataViewModel<bool>() { Title = SysString("Front Panels") };
            EndPanels = new DataViewModel<bool>() { Title = SysString("End Panels") };
            CardHolders = new DataViewModel<bool>() { Title = SysString("Card Holders") };
            UpFront = new UpFrontViewModel();
            FullBackGroup = new DataViewModel<bool>() { Title = SysString("Full Back Panels") };
            FullBackSingleFaceFixed = new DataViewModel<bool>() { Title = SysString("Single Face Fixed") };
            FullBackSingleFaceMobile = new DataViewModel<bool>() { Title = SysString("Single Face Mobile") };
            FullBackDoubleFaceFixed = new DataViewModel<bool>() { Title = SysString("Double Face Fixed") };
            FullBackDoubleFaceMobile = new DataViewModel<bool>() { Title = SysString("Double Face Mobile") };
            GussetGroup = new DataViewModel<bool>() { Title = SysString("Gusset") };
            GussetHeight = new DataViewModel<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum>();
            GussetWarning = new DataViewModel<bool>() { Title = SysString(GussetWarningText) };

            // Must follow the field creation above, because both calls dereference the fields.
            // Because the handlers are attached here, before any Load, the values set in Load
            // already run them.
            InitializeChoices();
            InitializeEvents();
        }

        /// <summary>
        /// Canopy choices are set before the value so the loaded type matches an existing entry.
        /// </summary>
        public void Load(GenericSystem system)
        {
            CanopyTopType.SetChoices(GetCanopyTopChoices(system));
            CanopyTopType.Value = system.GeneralOption.CanopyTopType.Value;
            WeldedFrames.Value = system.GeneralOption.WeldedFrames;
            ClosedBack.Value = system.DefaultOption.CloseBack.Value;
            // Setting this value can already re-run the kind visibility through the handler, but
            // UpdateVisibility at the end of Load recomputes it against the current shelving
            // anyway.
            ClosingPartitionExists.Value = system.GeneralOption.ClosingPartitions.Exists;
            ClosingPartitionKind.Value = system.GeneralOption.ClosingPartitions.Kind;
            DisableClosingPartitionSeismicZone.Value = system.GeneralOption.DisableClosingPartitionSeismicZone;
            HasOldPanel.Value = system.HasOldPanel;
            FrontPanels.Value = system.GeneralOption.FrontPanels.Value;
            EndPanels.Value = system.GeneralOption.EndPanels.Value;
            CardHolders.Value = system.GeneralOption.CardHolders.Value;
            // UpFront reads from the UpFrontOptions value object, so that value must be non-null
            // when Load runs.
            UpFront.Load(system.UpFrontOptions.Value);
            FullBackSingleFaceFixed.Value = system.DefaultOption.FullBackSFF.Value;
            FullBackSingleFaceMobile.Value = system.DefaultOption.FullBackSFM.Value;
            FullBackDoubleFaceFixed.Value = system.DefaultOption.FullBackDFF.Value;
            FullBackDoubleFaceMobile.Value = system.DefaultOption.FullBackDFM.Value;
            // Reads GussetOption.Value directly, so the gusset option must exist even on shelvings
            // without gussets.
            GussetHeight.Value = system.GeneralOption.GussetOption.Value.Height;

            // Visibility is refreshed after loading, because it depends on the loaded
            // ClosingPartitionExists and GussetHeight values.
            UpdateVisibility(system);
        }

        /// <summary>
        /// Hidden fields are saved too, so values for options the shelving lacks are written back
        /// unchanged.
        /// </summary>
        public void Save(GenericSystem system)
        {
            system.GeneralOption.CanopyTopType.Value = CanopyTopType.Value;
            system.GeneralOption.WeldedFrames = WeldedFrames.Value;
            system.DefaultOption.CloseBack.Value = ClosedBack.Value;
            system.GeneralOption.ClosingPartitions.Exists = ClosingPartitionExists.Value;
            system.GeneralOption.ClosingPartitions.Kind = ClosingPartitionKind.Value;
            system.GeneralOption.DisableClosingPartitionSeismicZone = DisableClosingPartitionSeismicZone.Value;
            system.HasOldPanel = HasOldPanel.Value;
            system.GeneralOption.FrontPanels.Value = FrontPanels.Value;
            system.GeneralOption.EndPanels.Value = EndPanels.Value;
            system.GeneralOption.CardHolders.Value = CardHolders.Value;
            // UpFront writes into the existing UpFrontOptions value object rather than assigning a
            // new one.
            UpFront.Save(system.UpFrontOptions.Value);
            system.DefaultOption.FullBackSFF.Value = FullBackSingleFaceFixed.Value;
            system.DefaultOption.FullBackSFM.Value = FullBackSingleFaceMobile.Value;
            system.DefaultOption.FullBackDFF.Value = FullBackDoubleFaceFixed.Value;
            system.DefaultOption.FullBackDFM.Value = FullBackDoubleFaceMobile.Value;
            // Height is written onto the existing gusset option object, so that object must be
            // non-null here, as it must be in Load.
            system.GeneralOption.GussetOption.Value.Height = GussetHeight.Value;
        }

        /// <summary>
        /// Can be called again after the shelving changes; it rebuilds the canopy choices and
        /// recomputes every flag.
        /// </summary>
        public void UpdateVisibility(GenericSystem system)
        {
            // Fetched once and then queried once for each option flag below.
            var shelving = system.Shelving();
            // Rebuilds the canopy list because the offered types come from the system. When called
            // from Load, the choices are therefore set twice, and the value loaded in between must
            // still match an entry.
            CanopyTopType.SetChoices(GetCanopyTopChoices(system));

            // Always shown, whatever options the shelving offers.
            FramesGroup.Visible = true;
            CanopyTopType.Visible = GetVisible(shelving.HasOption(ShelvingOptions.TopShelf));
            // Depends on a client-wide flag, not on the shelving.
            WoodWarning.Visible = GetVisible(MoClientAccess.NoWoodShowUIWarning);

            ClosingPartitionExists.Visible = GetVisible(shelving.HasOption(ShelvingOptions.ClosingPartitions));
            // The seismic-zone checkbox is shown exactly when closing partitions are offered.
            DisableClosingPartitionSeismicZone.Visible = ClosingPartitionExists.Visible;
            
            // Must follow the ClosingPartitionExists visibility update, since the kind is shown
            // only when that checkbox is both visible and checked.
            UpdateClosingPartitionKindVisibility();
            // Only the group flag is set. FrontPanels, EndPanels and CardHolders get no Visible
            // value of their own here.
            PanelsGroup.Visible = GetVisible(shelving.HasOption(ShelvingOptions.Panels));
            // Depends on MoClientAccess.IsTortatia() rather than on the shelving, so it can be
            // shown on any shelving.
            HasOldPanel.Visible = GetVisible(MoClientAccess.IsTortatia());
            // Front panels stay shown but are disabled unless the system is fixed on the floor.
            FrontPanels.Enabled = system.IsFixedOnFloor();
            FullBackGroup.Visible = GetVisible(shelving.HasOption(ShelvingOptions.FullBackPanels));
            // Only the group flag follows the shelving. GussetWarning is computed from the height
            // alone, so it can be set visible while this group is hidden.
            GussetGroup.Visible = GetVisible(shelving.HasOption(ShelvingOptions.Gusset));

            // Recomputed here so the warning matches the loaded height even if
            // GussetHeight.ValueChanged did not fire during Load.
            UpdateGussetWarning();
        }

        private void InitializeChoices()
        {
            // Both lists are fixed and are built once. The canopy list is the only one rebuilt per
            // system.
            ClosingPartitionKind.SetChoices(GetClosingPartitionKinds());
            GussetHeight.SetChoices(GetGussetHeights());
        }

        /// <summary>
        /// Handlers are attached once in the constructor, so Load and the visibility refresh reuse
        /// them.
        /// </summary>
        private void InitializeEvents()
        {
            // Keeps the kind list in step when the user ticks or clears the checkbox;
            // UpdateVisibility covers changes caused by the shelving.
            ClosingPartitionExists.ValueChanged += UpdateClosingPartitionKindVisibility;
            // Re-evaluates the warning on each height change the user makes.
            GussetHeight.ValueChanged += UpdateGussetWarning;
        }

        /// <summary>
        /// Example: the checkbox is visible and checked, so the kind list is true (shown). If the
        /// shelving lacks ClosingPartitions, the checkbox's Visible is null, the left operand reads
        /// false, and the kind list is null (hidden) even when the stored Value is true.
        /// </summary>
        private void UpdateClosingPartitionKindVisibility()
        {
            // Visible is nullable; a hidden checkbox reads as false, so a stale checked value does
            // not show the kind list.
            ClosingPartitionKind.Visible = GetVisible(ClosingPartitionExists.Visible.GetValueOrDefault() && ClosingPartitionExists.Value);
        }

        /// <summary>
        /// Reads only GussetHeight, so the result is the same whether the gusset group is shown or
        /// not.
        /// </summary>
        private void UpdateGussetWarning()
        {
            // None, Small and Large all show the warning, since only Normal is the default.
            GussetWarning.Visible = GetVisible(GussetHeight.Value != Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum.Normal);
        }

        /// <summary>
        /// Maps each key and label pair from the system into a Choice, passing the label through
        /// SysString. The order follows the order in which the system returns its pairs.
        /// </summary>
        private static IEnumerable<Choice<CanopyTop.TypeEnum>> GetCanopyTopChoices(BaseSystem system)
        {
            return system.GetCanopyTopChoices().Select(x => new Choice<CanopyTop.TypeEnum>(x.Key, SysString(x.Value)));
        }

        private static IEnumerable<Choice<ClosingPartitionOption.ClosingPartitionEnum>> GetClosingPartitionKinds()
        {
            // Order here is the order shown in the list.
            yield return new Choice<ClosingPartitionOption.ClosingPartitionEnum>(ClosingPartitionOption.ClosingPartitionEnum.ALL, SysString("All Frames"));
            yield return new Choice<ClosingPartitionOption.ClosingPartitionEnum>(ClosingPartitionOption.ClosingPartitionEnum.BOTH, SysString("Front And Rear Frames"));
            yield return new Choice<ClosingPartitionOption.ClosingPartitionEnum>(ClosingPartitionOption.ClosingPartitionEnum.REAR, SysString("Rear Frame Only"));
        }
        /// <summary>
        /// Normal is listed first under the label Default. The Small and Large labels carry their
        /// heights in the display text.
        /// </summary>
        private static IEnumerable<Choice<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum>> GetGussetHeights()
        {
            yield return new Choice<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum>(Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum.Normal, SysString("Default"));
            yield return new Choice<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum>(Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum.None, SysString("None"));
            yield return new Choice<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum>(Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum.Small, SysString("Small (32\")"));
            yield return new Choice<Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum>(Tortatia.MoSystems.Galrotor.GussetOption.HeightEnum.Large, SysString("Large (48\")"));

        }

        /// <summary>
        /// Returns null rather than false when hidden; no other state is used.
        /// </summary>
        private static bool? GetVisible(bool visible)
        {
            // GetVisible(true) gives true and GetVisible(false) gives null, so a field is hidden
            // by clearing its flag rather than by setting it to false.
            return visible ? (bool?)true : null;
        }
    }
}
