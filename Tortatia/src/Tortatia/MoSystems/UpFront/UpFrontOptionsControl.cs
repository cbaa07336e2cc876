/*
 * Builds the editor for up-front options. It has a checkbox for whether the up-front exists and a
 * group box with shelving and depth choices, shown only while the box is checked. The first
 * overload builds two such editors, one for the default value and one for the custom value, and
 * passes both to the custom-option factory.
 */
using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontOptionsControl
  {
    public static CustomLabeledControl Create(CustomOptionProperty<UpFrontOptions> optionProperty)
    {
      return CustomOptionControlFactory.CreateCustomOption(optionProperty, "",
        Create(optionProperty.DefaultValue.Value),
        Create(optionProperty.CustomValue.Value));
    }

    public static Control Create(UpFrontOptions options)
    {
      return Create(new UpFrontOptionsProperty(options));
    }

    public static Control Create(UpFrontOptionsProperty optionsProperty)
    {
      FlowLayout _VBox = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);

      CheckBox _ExistsCheckBox = Factory.Current.CreateCheckBox("SpaceFront", optionsProperty.ExistsProperty);
      GroupBox _MainGroupBox = Factory.Current.CreateGroupBox("");

      FlowLayout _VBoxExists = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);

      TableLayout _Table = Factory.Current.CreateTableLayout(2, 2);
      ComboBox<UpFrontOptions.ShelvingEnum> _ShelvingComboBox = Factory.Current.CreateComboBox(optionsProperty.ShelvingProperty);

      ComboBox<float> _DepthComboBox = Factory.Current.CreateComboBox(optionsProperty.DepthProperty, false);

      _Table.Add(Factory.Current.CreateLabel("Shelving : "));
      _Table.Add(_ShelvingComboBox);
      _Table.Add(Factory.Current.CreateLabel("Depth : "));
      _Table.Add(_DepthComboBox);

      _VBoxExists.Add(_Table);

      // Visibility is set once from the current value, then kept in step by the Changed handler,
      // which reads the checkbox rather than the event argument.
      _MainGroupBox.Visible = _ExistsCheckBox.Value.Value;

      optionsProperty.ExistsProperty.Changed += a =>
      {
        _MainGroupBox.Visible = _ExistsCheckBox.Value.Value;
      };

      _MainGroupBox.Add(_VBoxExists);

      _VBox.Add(_ExistsCheckBox);
      _VBox.Add(_MainGroupBox);

      return _VBox;
    }
  }
}
