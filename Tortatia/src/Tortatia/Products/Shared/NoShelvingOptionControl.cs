/*
 * Builds the editor for the no-shelving option. A check box bound to Exists sits above a group box
 * holding the Front Type combo, the Shelving combo and the Show Existing Shelving check box. The
 * group box is shown only while Exists is true and tracks it through the property's Changed event.
 * The overload taking a CustomOptionProperty builds two such editors, one over the default option
 * and one over the custom option, and hands both to the custom-option factory.
 */
using System;
using System.Runtime.ConstrainedExecution;
using Utils.Core;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class NoShelvingOptionControl
    {
        public static CustomLabeledControl Create(CustomOptionProperty<NoShelvingOption> noShelvingOptionProperty)
        {
            // Each editor gets its own NoShelvingOptionProperty, so the default editor and the
            // custom editor bind to different option objects.
            return CustomOptionControlFactory.CreateCustomOption(
                noShelvingOptionProperty, "", 
                Create(new NoShelvingOptionProperty(noShelvingOptionProperty.DefaultValue.Value)), 
                Create(new NoShelvingOptionProperty(noShelvingOptionProperty.CustomValue.Value)));
        }

        public static Control Create(NoShelvingOptionProperty noShelvingOptionProperty)
        {
            var flowLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            var noShelvingCheckBox = Factory.Current.CreateCheckBox("Carriage Only (No Shelving)", noShelvingOptionProperty.ExistsProperty);
            flowLayout.Add(noShelvingCheckBox);
            var noShelvingGroupBox = Factory.Current.CreateGroupBox("");
            var noShelvingFlowLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            noShelvingGroupBox.Add(noShelvingFlowLayout);
            flowLayout.Add(noShelvingGroupBox);
            var frontTypeControl = LabeledControlFactory.CreateLabledComboBox<string>("Front Type", noShelvingOptionProperty.FrontType).CreateLayout();
            noShelvingFlowLayout.Add(frontTypeControl);
            
            var shelvingControl = LabeledControlFactory.CreateLabledComboBox<string>("Shelving", noShelvingOptionProperty.Shelving).CreateLayout();
            noShelvingFlowLayout.Add(shelvingControl);

            noShelvingFlowLayout.Add(Factory.Current.CreateCheckBox("Show Existing Shelving", noShelvingOptionProperty.ShowExistingShelving));
            // Sets the starting visibility; the handler below keeps it in step when Exists changes
            // afterwards.
            noShelvingGroupBox.Visible = noShelvingOptionProperty.ExistsProperty.Value;
            noShelvingOptionProperty.ExistsProperty.Changed += (Property<bool> property) =>
            {
                noShelvingGroupBox.Visible = noShelvingOptionProperty.ExistsProperty.Value;
                noShelvingGroupBox.Update();
            };
            return flowLayout;
        }
    }
}
