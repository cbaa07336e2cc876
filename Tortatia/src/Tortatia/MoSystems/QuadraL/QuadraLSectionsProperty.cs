/*
 * Wraps a QuadraLSections object in bindable properties. Count, Depth and ten length properties
 * are field properties bound by member name, so edits through them land in the sections object.
 * Exists is shared with the caller when one is passed, Visible is local, and InitializeChoices
 * fills the allowed values from the system's choices.
 */
using System.Collections.Generic;
using Utils.Data;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLSectionsProperty
    {
        public Property<int> Count;

        public Property<float> Depth;

        public Property<bool> Exists;

        public List<Property<float>> Lengths;

        private readonly QuadraLSystem CurrentSystem;

        private readonly QuadraLSections Sections;

        public Property<bool> Visible;

        public QuadraLSectionsProperty(
            QuadraLSystem system,
            QuadraLSections sections,
            Property<bool> existsProperty)
        {
            CurrentSystem = system;

            this.Sections = sections;

            this.Visible = new VariableProperty<bool>(true);
            // Without a caller-supplied property, the group is treated as existing.
            this.Exists = existsProperty ?? new VariableProperty<bool>(true);
            this.Count = (Property<int>)FieldProperty<int>.Create(
                this.Sections,
                "Count");
            this.Lengths = new List<Property<float>>();
            
            this.Depth = FieldProperty<float>.Create(
                this.Sections,
                "Depth");

            for (int i = 0; i < 10; i++)
                this.Lengths.Add(
                    (Property<float>)FieldProperty<float>.Create(
                        this.Sections,
                        "Section" + i));

            this.InitializeChoices();
        }

        public void Update()
        {
        }

        private void InitializeChoices()
        {
            // The section count is offered as a range starting at 2 and ending at 10.
            this.Count.Add(DataFactory.RangeInteger(2, 10));

            this.Depth.SetChoices(
                DataFactory.RangeMeasure(CurrentSystem.GetChoices().AvailableShelfDepths));

            // Each length slot gets the same choice list, built from the available section widths.
            foreach (Property<float> length in this.Lengths)
                ((FieldProperty<float>)length).SetChoices(
                    DataFactory.RangeMeasure1M(CurrentSystem.GetChoices().AvailableSectionWidths));
        }
    }
}
