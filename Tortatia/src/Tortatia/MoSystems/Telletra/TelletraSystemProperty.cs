/*
 * Exposes the Telletra system's fields as observable properties for the option screen and keeps
 * dependent options consistent. The constructor binds each property to a named field, then
 * InitializeRules fills in the skirt choices. It also applies each rule once for the current
 * values and subscribes it to later changes. Low profile rail clears floor and ramps, Column gates
 * the carriage covers, and GreenRak shelving locks floor and ramps off.
 */
using Tortatia.Products.Shared;
using Utils.Data;

namespace Tortatia.MoSystems.Telletra {
    /// <summary>
    /// Binds the option-screen properties to fields of one TelletraSystem and wires the rules that
    /// enable or clear dependent options.
    /// </summary>
    public class TelletraSystemProperty : GenericSystemProperty {
        /// <summary>
        /// The system the field bindings write to; the option screen passes its clone here.
        /// </summary>
        public TelletraSystem CurrentSystem;

        public FloorOptionProperty FloorOption;

        public Property<bool> HasRails;
        public Property<bool> LowProfileRail;
        public Property<bool> StainlessRail;
        public Property<bool> MechanicalSafetyBrake;
        public Property<bool> NewTelletraCarriage;
        public Property<bool> NoGrout;
        public Property<bool> NoRailsHardware;
        public Property<bool> RailsCover;
        public Property<bool> RailsWithSelfLevelingScrew;
        public Property<int> SkirtCount;
        public Property<bool> FrontCarriageCover;
        public Property<bool> RearCarriageCover;

        public TelletraSystemProperty(TelletraSystem system) : base(system) {
            CurrentSystem = system;
            SkirtCount = FieldProperty<int>.Create(CurrentSystem, "SkirtCount");
            NoGrout = FieldProperty<bool>.Create(CurrentSystem, "NoGrout");
            NoRailsHardware = FieldProperty<bool>.Create(CurrentSystem, "NoRailsHardware");
            HasRails = FieldProperty<bool>.Create(CurrentSystem, "HasRails");
            LowProfileRail = FieldProperty<bool>.Create(CurrentSystem, "LowProfileRail");
            StainlessRail = FieldProperty<bool>.Create(CurrentSystem, "StainlessRail");
            RailsCover = FieldProperty<bool>.Create(CurrentSystem, "RailsCover");
            // Bound to the field named RailsTypeF, not to a field named after the property.
            RailsWithSelfLevelingScrew = FieldProperty<bool>.Create(CurrentSystem, "RailsTypeF");
            MechanicalSafetyBrake = FieldProperty<bool>.Create(CurrentSystem, "MechanicalSafetyBrake");
            NewTelletraCarriage = FieldProperty<bool>.Create(CurrentSystem, "NewTelletraCarriage");
            // Wraps the system's GeneralOption.FloorOption rather than a single field, so the
            // rules reach it through its Exists property.
            FloorOption = new FloorOptionProperty(CurrentSystem, CurrentSystem.GeneralOption.FloorOption);
            FrontCarriageCover = FieldProperty<bool>.Create(CurrentSystem, "FrontCarriageCover");
            RearCarriageCover = FieldProperty<bool>.Create(CurrentSystem, "RearCarriageCover");
            // The rules must run last because they read and write the properties created above, as
            // well as the inherited Column, Shelving and ramp options.
            InitializeRules();
        }

        private void InitializeRules() {
            // Any existing choices are dropped before the four skirt counts, 0 to 3, are listed.
            SkirtCount.Clear();
            SkirtCount.Add(0, "None"); 
            SkirtCount.Add(1, "One Side");
            SkirtCount.Add(2, "Two Sides");
            SkirtCount.Add(3, "Two Sides + One Spare");
            // The inherited InitializeBumpersChoices is rerun so that the bumper choices follow
            // the brake setting.
            MechanicalSafetyBrake.Changed += delegate { InitializeBumpersChoices(); };
            UpdateBbo(LowProfileRail);
            LowProfileRail.Changed += UpdateBbo;
            UpdateCoversOption(Column);
            Column.Changed += UpdateCoversOption;
            Shelving.Changed += ShelvingOnChanged;

            UpdateGreenRak();
        }

        private void ShelvingOnChanged(Property<string> property) {
            UpdateGreenRak();
        }

        /// <summary>
        /// One-way rule: turning low profile rail on clears the front ramp, rear ramp and floor,
        /// but turning it off restores nothing.
        /// </summary>
        private void UpdateBbo(Property<bool> property) {
            if(!LowProfileRail.Value) return;
            FrontRampOption.Exists.Value = false;
            RearRampOption.Exists.Value = false;
            FloorOption.Exists.Value = false;
        }

        /// <summary>
        /// With Column false, both covers are set false and disabled. With Column true, they are
        /// enabled and keep their current values.
        /// </summary>
        private void UpdateCoversOption(Property<bool> property) {
            if(!Column.Value) {
                FrontCarriageCover.Value = Column.Value;
                RearCarriageCover.Value = Column.Value;
            }
            FrontCarriageCover.Enable = Column.Value;
            RearCarriageCover.Enable = Column.Value;
        }

        /// <summary>
        /// Matches the shelving name exactly. GreenRak disables and clears floor and ramps; any
        /// other name re-enables them but leaves their values cleared.
        /// </summary>
        private void UpdateGreenRak() {
            if(Shelving.Value == "GreenRak") {
                FloorOption.Exists.Enable = false;
                FrontRampOption.Exists.Enable = false;
                RearRampOption.Exists.Enable = false;
                FloorOption.Exists.Value = false;
                FrontRampOption.Exists.Value = false;
                RearRampOption.Exists.Value = false;
            }
            else {
                FrontRampOption.Exists.Enable = true;
                RearRampOption.Exists.Enable = true;
                FloorOption.Exists.Enable = true;
            }
        }
    }
}
