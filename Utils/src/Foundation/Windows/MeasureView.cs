/*
 * MeasureView edits a measure in a TextBox, converting through UnitSystem.Measure. It recolors the
 * box on each text change: Color.Empty when the text validates, white on red when it doesn't.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class MeasureView : View
    {
        public float Value { get => UnitSystem.Measure.Parse(TextBox.Text); set => TextBox.Text = UnitSystem.Measure.Format(value); }

        TextBox TextBox { get; }

        public MeasureView()
        {
            TextBox = new TextBox();
            TextBox.TextChanged += Validate;
        }

        /// <summary>
        /// Returns the same TextBox on every call.
        /// </summary>
        public override Foundation.Windows.Control CreateControl()
        {
            return TextBox;
        }

        void Validate()
        {
            bool ok = UnitSystem.Measure.Validate(TextBox.Text);
            TextBox.ForeColor = ok ? Color.Empty : Color.White;
            TextBox.BackColor = ok ? Color.Empty : Color.Red;
        }
    }
}
