using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Property editor of a wall: its thickness and height.
    /// </summary>
    public class WallPropertyControl : UserControl, IProperties
    {
        /// <summary>
        /// Depth is what the form labels Thickness.
        /// </summary>
        private readonly NumericUpDown depthUpDown = CreateMeasure();
        private readonly NumericUpDown wallHeightUpDown = CreateMeasure();

        public WallPropertyControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Thickness:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(depthUpDown, 1, 0);
            layout.Controls.Add(new Label { Text = "Height:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(wallHeightUpDown, 1, 1);
            Controls.Add(layout);
            Size = new System.Drawing.Size(300, 104);
        }

        void IProperties.LoadObject(Object2D Obj)
        {
            // Throws InvalidCastException if the object is not a Wall.
            var wall = (Wall)Obj;
            // Setting Value outside Minimum..Maximum throws, so stored values are clamped first.
            depthUpDown.Value = ToDecimal(wall.Depth, depthUpDown);
            wallHeightUpDown.Value = ToDecimal(wall.WallHeight, wallHeightUpDown);
        }

        void IProperties.SaveObject(Object2D Obj)
        {
            var wall = (Wall)Obj;
            wall.Depth = (float)depthUpDown.Value;
            wall.WallHeight = (float)wallHeightUpDown.Value;
        }

        private static NumericUpDown CreateMeasure()
        {
            return new NumericUpDown { Minimum = 0, Maximum = 100000, DecimalPlaces = 2, Width = 120 };
        }

        private static decimal ToDecimal(float value, NumericUpDown box)
        {
            // Clamps into the box's range: -3 gives 0, 150000 gives 100000.
            return System.Math.Max(box.Minimum, System.Math.Min(box.Maximum, (decimal)value));
        }
    }
}
