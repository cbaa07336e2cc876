/*
 * Builds a top-to-bottom layout holding one labeled combo box bound to a row's aisle width
 * property.
 */
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class RowControl
    {
        #region Public Methods

        public static Control Create(RowProperty rowProperty)
        {
            var LayoutControl = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.TopToBottom);
            LayoutControl.Add(LabeledControlFactory.CreateLabledComboBox(
                "Aisle Width", rowProperty.AisleWidth).CreateLayout());
            return LayoutControl;
        }

        #endregion
    }
}
