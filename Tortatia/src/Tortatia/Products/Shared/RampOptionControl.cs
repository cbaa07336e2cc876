/*
 * Builds a group box with an Enabled check box and a nested panel holding the ramp combo box and
 * both anti-slip check boxes, each bound to a RampOptionProperty member. Two listeners keep
 * visibility in step with the data. The nested panel shows only while the ramp exists, and the
 * paint option shows only for choices that IsPaintable accepts.
 */
namespace Tortatia.Products.Shared
{
    using Foundation;
    using Utils.Windows;

    public class RampOptionControl
    {
        #region Public Methods

        /// <summary>
        /// Creates the ramp option control.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="rampOptionProperty">The ramp option property.</param>
        /// <returns>Control's instance</returns>
        public static Utils.Windows.Control Create(string title, RampOptionProperty rampOptionProperty)
        {
            var groupBox = Factory.Current.CreateGroupBox(title);
            var rampLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            var optionsLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            var existsCheckBox = Factory.Current.CreateCheckBox("Enabled", rampOptionProperty.Exists);
            var rampComboBox = Factory.Current.CreateComboBox<string>(rampOptionProperty.Choice);
            var antiSlipCheckBox = Factory.Current.CreateCheckBox("3M™ Safety-Walk™ Anti-Slip Tape", rampOptionProperty.AntiSlipTape);
            var antiSlipPaintCheckBox = Factory.Current.CreateCheckBox("Anti-Slip Black Paint", rampOptionProperty.AntiSlipBlackPaint);
            rampLayout.Add(existsCheckBox);
            optionsLayout.Add(LabeledControlFactory.CreateLabeledControl("Ramp", rampComboBox).CreateLayout());
            optionsLayout.Add(antiSlipCheckBox);
            optionsLayout.Add(antiSlipPaintCheckBox);
            rampLayout.Add(optionsLayout);
            groupBox.Add(rampLayout);
            // Initial visibility is set here because the listeners below react only to later
            // changes.
            optionsLayout.Visible = rampOptionProperty.Exists.Value;
            // Visibility is set on the property rather than on the check box. The Choice listener
            // repeats this and then calls Update on the check box.
            rampOptionProperty.AntiSlipBlackPaint.Visible = RampOption.IsPaintable(rampOptionProperty.RampOption.Choice);

            // Listeners
            rampOptionProperty.Exists.Changed += (property) =>
            {
                existsCheckBox.Update();
                // Reads the field on RampOption itself, which the Exists property was created on.
                optionsLayout.Visible = rampOptionProperty.RampOption.Exists;
            };
            rampOptionProperty.Choice.Changed += (property) =>
            {
                rampOptionProperty.AntiSlipBlackPaint.Visible = RampOption.IsPaintable(rampOptionProperty.RampOption.Choice);
                antiSlipPaintCheckBox.Update();
            };

            return groupBox;
        }

        #endregion
    }
}
