/*
 * Builds a column of UI controls for editing one set of SmartGlide section lengths and keeps their
 * visibility in step with the property values. SmartGlideSectionsProperty wraps a
 * SmartGlideSections object in properties for count, depth and ten lengths, and fills their
 * choices from the system's choice lists. SmartGlideSectionsControl creates one control per
 * property in a fixed order and re-runs Update whenever Exists, Visible or Count changes.
 * SetVisibility finds controls by position, so the order in which the constructor adds them must
 * be kept.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Tortatia.Products.Shared;

using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideSectionsControl
    {
        public List<Control> Controls = new List<Control>();
        public SmartGlideSectionsProperty SectionsProperty;
        public ComboBox<int> countComboBox;
        public List<ComboBox<float>> lengthsComboBox = new List<ComboBox<float>>();
        public CheckBox existsCheckBox;

        private SmartGlideSystem CurrentSystem = null;

        /// <summary>
        /// Each branch below adds exactly one control, so the title sits at position 0, the depth
        /// slot at 1, the count at 2, and the lengths at 3 onward.
        /// </summary>
        public SmartGlideSectionsControl(SmartGlideSystem system, string title, SmartGlideSectionsProperty sections, bool hasCheckBox, bool hasDepth)
        {
            CurrentSystem = system;
            SectionsProperty = sections;

            if (hasCheckBox){
                this.existsCheckBox = Factory.Current.CreateCheckBox(title, SectionsProperty.Exists);
                Controls.Add(this.existsCheckBox);
            }
            else
                Controls.Add(Factory.Current.CreateLabel(title));

            if (hasDepth)
                Controls.Add(Factory.Current.CreateComboBox(SectionsProperty.Depth, false));
            else
                Controls.Add(Factory.Current.CreateLabel(""));

            this.countComboBox = Factory.Current.CreateComboBox(SectionsProperty.Count, false);
            Controls.Add(this.countComboBox);
            foreach (Property<float> section in SectionsProperty.Lengths)
                Controls.Add(Factory.Current.CreateComboBox(section, false));

            // Rules are attached last because Update indexes into Controls and needs every control
            // in place.
            InitializeRules();
        }

        public void Update()
        {
            // If Visible is false, everything is hidden. If Visible is true but Exists is false,
            // only the title shows. If both are true, depth, count and the first Count length
            // boxes show.
            if (SectionsProperty.Visible.Value)
            {
                if (SectionsProperty.Exists.Value)
                    SetVisibility(true, true, true);
                else
                    SetVisibility(true, false, false);
            }
            else
                SetVisibility(false, false, false);
        }

        #region Helpers

        private void InitializeRules()
        {
            Update();

            SectionsProperty.Exists.Changed += delegate (Property<bool> property) { this.Update(); };
            SectionsProperty.Visible.Changed += delegate (Property<bool> property) { this.Update(); };
            // Count changes re-run Update so the number of visible length boxes follows it. For
            // example, Count 4 shows the boxes at positions 3 to 6.
            SectionsProperty.Count.Changed += delegate (Property<int> property) { this.Update(); };
        }

        private void SetVisibility(bool first, bool second, bool others)
        {
            this.Controls[0].Visible = first;
            this.Controls[1].Visible = second;
            // The count box shares the depth slot's flag, so both appear and vanish together.
            this.Controls[2].Visible = second;

            // The loop covers ten length boxes, matching the ten Lengths the property creates.
            for (int i = 0; i < 10; ++i)
                this.Controls[3+ i].Visible = others & i < SectionsProperty.Count.Value;

        }

        #endregion Helpers
    }

    public class SmartGlideSectionsProperty
    {
        #region Values
        public Property<int> Count;
        public Property<float> Depth;
        public Property<bool> Visible, Exists;
        public List<Property<float>> Lengths;

        readonly SmartGlideSystem CurrentSystem;
        readonly SmartGlideSections Sections;
        #endregion Values

        public SmartGlideSectionsProperty(SmartGlideSystem system, SmartGlideSections sections, Property<bool> existsProperty = null)
        {
            CurrentSystem = system;
            Sections = sections;

            this.Visible = new VariableProperty<bool>(true);
            // Passing existsProperty lets an outside property drive the check box and the
            // visibility rules. Otherwise a fresh property starting at true is used.
            this.Exists = (existsProperty != null) ? existsProperty : new VariableProperty<bool>(true);
            // These strings name members of SmartGlideSections. Since i runs from 0 to 9,
            // Section10 is never bound.
            this.Count = FieldProperty<int>.Create(Sections, "Count");
            this.Lengths = new List<Property<float>>();
            this.Depth = FieldProperty<float>.Create(Sections, "Depth");
            for (int i = 0; i < 10; ++i)
                this.Lengths.Add(FieldProperty<float>.Create(Sections, "Section" + i));

            InitializeChoices();
        }

        public void Update()
        {

        }

        #region Helpers
        private void InitializeChoices()
        {
            // The count range's upper bound of 10 matches the ten length properties. Depth and
            // length choices come from the system's available shelf depths and section widths.
            this.Count.Add(DataFactory.RangeInteger(2, 10));
            this.Depth.SetChoices(DataFactory.RangeMeasure(CurrentSystem.GetChoices().AvailableShelfDepths));
            foreach (Property<float> p in this.Lengths)
                p.SetChoices(DataFactory.RangeMeasure1M(CurrentSystem.GetChoices().AvailableSectionWidths));
        }

        /// <summary>
        /// Applies ForceValidValue to all ten lengths, not just the first Count, and leaves Count
        /// and Depth untouched.
        /// </summary>
        public void Correct()
        {
            foreach (Property<float> section in Lengths)
                section.ForceValidValue();
        }
        #endregion Helpers
    }
}
