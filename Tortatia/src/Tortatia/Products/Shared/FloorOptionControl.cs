/*
 * Floor option data and its editor. FloorOption holds the existence flag, the floor choice and the
 * grooved flag. FloorOptionProperty binds each of these fields to a property and fills the choice
 * list from the system's available floors. FloorOptionControl.Create builds a group box on those
 * properties in which the choice and grooved rows appear only while Exists is true.
 */
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class FloorOption : SystemOption
    {
        public bool Grooved;

        public FloorOption()
        {
        }

        public FloorOption(bool Exists, string Choice, bool Grooved)
        {
            this.Exists = Exists;
            this.Choice = Choice;
            this.Grooved = Grooved;
        }
    }

    public class FloorOptionControl
    {
        /// <summary>
        /// Display the floor options including grooved
        /// </summary>
        public static Control Create(GenericSystem system, FloorOptionProperty floorOptionProperty)
        {
            LabeledControlCollection labeledControlCollection = new LabeledControlCollection();
            GroupBox groupBox = Factory.Current.CreateGroupBox("Floor");
            FlowLayout optionsLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            CheckBox existsCheckBox = Factory.Current.CreateCheckBox("Enabled", floorOptionProperty.Exists);
            ComboBox<string> floorsChoice = Factory.Current.CreateComboBox<string>(floorOptionProperty.Choice);
            CheckBox grooved = Factory.Current.CreateCheckBox("Pre-Grooved 1/8\"", floorOptionProperty.Grooved);

            optionsLayout.Add(existsCheckBox);
            labeledControlCollection.Add(LabeledControlFactory.CreateLabeledControl("Floor", floorsChoice));
            // A null label puts the grooved check box in its own row with no caption.
            labeledControlCollection.Add(null, grooved);
            Control tableControl = labeledControlCollection.CreateTable();
            optionsLayout.Add(tableControl);

            groupBox.Add(optionsLayout);

            // Visibility is set once up front to match Exists, then kept in step by the Changed
            // handler, which also refreshes the check box.
            tableControl.Visible = floorOptionProperty.Exists.Value;
            floorOptionProperty.Exists.Changed += (FloorOptionProperty) =>
            {
                existsCheckBox.Update();
                tableControl.Visible = floorOptionProperty.Exists.Value;
            };

            return groupBox;
        }
    }

    public class FloorOptionProperty
    {
        public Property<string> Choice;
        public Property<bool> Exists;
        public FloorOption FloorOption;
        public Property<bool> Grooved;

        public FloorOptionProperty(BaseSystem system, FloorOption floorOption)
        {
            this.FloorOption = floorOption;

            // The field names are passed as strings and must match FloorOption's Exists, Choice
            // and Grooved fields; renaming a field breaks its binding.
            Exists = FieldProperty<bool>.Create(floorOption, "Exists");
            Choice = FieldProperty<string>.Create(floorOption, "Choice");
            foreach (ItemComment floor in system.GetChoices().AvailableFloors)
            {
                // Each available floor adds its Name and Description as one choice.
                Choice.Add(floor.Name, floor.Description);
            }

            Grooved = FieldProperty<bool>.Create(floorOption, "Grooved");
        }
    }
}
