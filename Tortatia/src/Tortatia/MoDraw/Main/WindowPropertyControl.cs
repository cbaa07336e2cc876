using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Property editor of a window: its width.
    /// </summary>
    public class WindowPropertyControl : UserControl, IProperties
    {
        private readonly NumericUpDown widthUpDown = CreateMeasure();

        public WindowPropertyControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Width:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(widthUpDown, 1, 0);
            Controls.Add(layout);
            Size = new System.Drawing.Size(300, 72);
        }

        void IProperties.LoadObject(Object2D Obj)
        {
            // Throws InvalidCastException if the object is not a Window.
            var window = (Window)Obj;
            // Clamped because a Value outside 0..100000 would throw.
            widthUpDown.Value = ToDecimal(window.Width, widthUpDown);
        }

        void IProperties.SaveObject(Object2D Obj)
        {
            var window = (Window)Obj;
            window.Width = (float)widthUpDown.Value;
        }

        private static NumericUpDown CreateMeasure()
        {
            return new NumericUpDown { Minimum = 0, Maximum = 100000, DecimalPlaces = 2, Width = 120 };
        }

        private static decimal ToDecimal(float value, NumericUpDown box)
        {
            // Clamps into the box's range: -1 gives 0, 200000 gives 100000.
            return System.Math.Max(box.Minimum, System.Math.Min(box.Maximum, (decimal)value));
        }
    }
}
