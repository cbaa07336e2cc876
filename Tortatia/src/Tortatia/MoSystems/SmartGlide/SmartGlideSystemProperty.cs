/*
 * Editable property set for a SmartGlide system, binding each field to a named system member. The
 * constructor builds the doors, rails, color, lock, panel and section properties, then wires the
 * rules. Update keeps the mobile section-count choices and the visibility of mobile B in line with
 * the fixed section count and the shelving. InitializeHeightChoices offers the system's heights up
 * to 96.
 */
using Foundation;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Data;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideSystemProperty : GenericSystemProperty
    {
        public Property<string> Color;
        public Property<SmartGlideSystem.SmartGlideDoorsEnum> Doors;
        public Property<bool> FloorLock;

        public Property<bool> MobileB;
        public Property<bool> PanelFixedBack;
        public Property<bool> PanelFixedLateral;
        public Property<bool> PanelMobileBack;
        public Property<bool> PanelMobileLateral;
        public Property<SmartGlideSystem.SmartGlideRailsEnum> Rails;

        public SmartGlideSectionsProperty SectionsFixed;

        public SmartGlideSectionsProperty SectionsMobileA;

        public SmartGlideSectionsProperty SectionsMobileB;

        public SmartGlideSystemProperty(SmartGlideSystem system) : base(system)
        {
            Doors = FieldProperty<SmartGlideSystem.SmartGlideDoorsEnum>.Create(CurrentSystem, "Doors");
            Doors.Add(SmartGlideSystem.SmartGlideDoorsEnum.None, "None");
            Doors.Add(SmartGlideSystem.SmartGlideDoorsEnum.Front, "Front");
            Doors.Add(SmartGlideSystem.SmartGlideDoorsEnum.Custom, "Custom");
            Doors.Add(SmartGlideSystem.SmartGlideDoorsEnum.All, "All");

            Rails =
                FieldProperty<SmartGlideSystem.SmartGlideRailsEnum>.Create(CurrentSystem,
                    "SmartGlideRails");
            Rails.Add(SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor, "Plywood Floor");
            Rails.Add(SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail, "Floor-Mounted Rail");

            Color = FieldProperty<string>.Create(CurrentSystem.ColorOption, "System");
            Color.SetChoices(ColorChart.ColorChoices);
            FloorLock = FieldProperty<bool>.Create(CurrentSystem, "LockKey");

            MobileB = FieldProperty<bool>.Create(CurrentSystem, "MobileB");
            PanelFixedLateral = FieldProperty<bool>.Create(CurrentSystem, "FixedLateralPanel");
            PanelFixedBack = FieldProperty<bool>.Create(CurrentSystem, "FixedBackPanel");
            PanelMobileLateral = FieldProperty<bool>.Create(CurrentSystem, "MobileLateralPanel");
            PanelMobileBack = FieldProperty<bool>.Create(CurrentSystem, "MobileBackPanel");
            SectionsFixed = new SmartGlideSectionsProperty(CurrentSystem, CurrentSystem.SectionsFixed);
            SectionsMobileA = new SmartGlideSectionsProperty(CurrentSystem, CurrentSystem.SectionsMobileA);
            // Only the mobile B sections take the MobileB property.
            SectionsMobileB = new SmartGlideSectionsProperty(CurrentSystem, CurrentSystem.SectionsMobileB, MobileB);
            // Must run after the section properties exist, since Update reads and changes them.
            InitializeRules();
        }

        public SmartGlideSystem CurrentSystem => base.CurrentSystem as SmartGlideSystem;

        private void InitializeRules()
        {
            // Runs once so the choices are valid at construction, then again whenever the fixed
            // count or the shelving changes.
            Update();
            SectionsFixed.Count.Changed += a => { Update(); };
            Shelving.Changed += a => { Update(); };
        }


        /// <summary>
        /// Sets the mobile choices from the fixed count. With 4 fixed sections, CabinetStyle allows
        /// exactly 3 and other shelving allows 1 to 3. With 1 fixed section, other shelving gets no
        /// choices, because the range runs from 1 to 0.
        /// </summary>
        private void Update()
        {
            int count = SectionsFixed.Count.Value;

            if (Shelving.Value == "CabinetStyle")
            {
                SectionsMobileB.Visible.Value = true;
                UpdateMobile(SectionsMobileA, count - 1, count - 1);
                UpdateMobile(SectionsMobileB, count - 1, count - 1);
            }
            else
            {
                // Mobile B is hidden for any shelving other than CabinetStyle, but its choices are
                // still updated.
                SectionsMobileB.Visible.Value = false;
                UpdateMobile(SectionsMobileA, 1, count - 1);
                UpdateMobile(SectionsMobileB, 1, count - 1);
            }

            SectionsMobileB.Update();
        }

        /// <summary>
        /// Replaces the count choices with every integer from min to max inclusive, each labeled
        /// with its number.
        /// </summary>
        private void UpdateMobile(SmartGlideSectionsProperty section, int min, int max)
        {
            section.Count.Choices.Clear();
            for (int a = min; a <= max; a++)
            {
                section.Count.Add(a, a.ToString());
            }

            section.Count.UpdateChoices();
        }

        protected override void InitializeHeightChoices()
        {
            Height.Clear();
            foreach (float height in CurrentSystem.GetChoices().AvailableHeights)
            {
                // Heights above 96 are left out, and the rest are labeled in the current measure
                // system.
                if (height <= 96)
                {
                    Height.Add(height, UnitSystem.Current.MeasureSystem.Format(height));
                }
            }

            Height.UpdateChoices();
        }
    }
}
