using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Property editor of a column: shape, size, height and base elevation.
    /// </summary>
    public class ColumnPropertyControl : UserControl, IProperties
    {
        private readonly ComboBox shapeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly NumericUpDown widthUpDown = CreateMeasure();
        private readonly NumericUpDown depthUpDown = CreateMeasure();
        private readonly NumericUpDown heightUpDown = CreateMeasure();
        private readonly NumericUpDown zUpDown = CreateMeasure();

        public ColumnPropertyControl()
        {
            // Only these two shapes can be chosen.
            shapeComboBox.Items.AddRange(new object[] { Column.ColumnShape.Circle, Column.ColumnShape.Rectangle });
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Shape:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(shapeComboBox, 1, 0);
            layout.Controls.Add(new Label { Text = "Width:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(widthUpDown, 1, 1);
            layout.Controls.Add(new Label { Text = "Depth:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            layout.Controls.Add(depthUpDown, 1, 2);
            layout.Controls.Add(new Label { Text = "Height:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            layout.Controls.Add(heightUpDown, 1, 3);
            layout.Controls.Add(new Label { Text = "Elevation:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 4);
            layout.Controls.Add(zUpDown, 1, 4);
            Controls.Add(layout);
            Size = new System.Drawing.Size(300, 200);
        }

        /// <summary>
        /// Works only with a Column; any other Object2D makes the cast throw InvalidCastException.
        /// </summary>
        void IProperties.LoadObject(Object2D Obj)
        {
            var column = (Column)Obj;
            shapeComboBox.SelectedItem = column.Shape;
            // Values outside 0..100000 are clamped before being shown, because NumericUpDown
            // throws when Value leaves its range. For example, a width of -5 shows as 0, and a
            // later save writes 0 back.
            widthUpDown.Value = ToDecimal(column.Width, widthUpDown);
            // The column's depth is kept in Column.Height; its vertical size is ColumnHeight.
            depthUpDown.Value = ToDecimal(column.Height, depthUpDown);
            heightUpDown.Value = ToDecimal(column.ColumnHeight, heightUpDown);
            zUpDown.Value = ToDecimal(column.Z, zUpDown);
        }

        void IProperties.SaveObject(Object2D Obj)
        {
            var column = (Column)Obj;
            // Unboxing throws if nothing is selected. LoadObject selects the column's shape, so it
            // must run before a save.
            column.Shape = (Column.ColumnShape)shapeComboBox.SelectedItem;
            column.Width = (float)widthUpDown.Value;
            column.Height = (float)depthUpDown.Value;
            column.ColumnHeight = (float)heightUpDown.Value;
            column.Z = (float)zUpDown.Value;
        }

        private static NumericUpDown CreateMeasure()
        {
            return new NumericUpDown { Minimum = 0, Maximum = 100000, DecimalPlaces = 2, Width = 120 };
        }

        private static decimal ToDecimal(float value, NumericUpDown box)
        {
            // The float-to-decimal cast throws OverflowException for NaN or infinity before the
            // clamp is reached.
            return System.Math.Max(box.Minimum, System.Math.Min(box.Maximum, (decimal)value));
        }
    }
}
