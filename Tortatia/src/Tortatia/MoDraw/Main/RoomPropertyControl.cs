using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Property editor of a room: its name and the height of its walls.
    /// </summary>
    public class RoomPropertyControl : UserControl, IProperties
    {
        private readonly TextBox nameTextBox = new TextBox { Width = 160 };
        private readonly NumericUpDown wallHeightUpDown = CreateMeasure();

        public RoomPropertyControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Name:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(nameTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "Wall Height:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(wallHeightUpDown, 1, 1);
            Controls.Add(layout);
            Size = new System.Drawing.Size(300, 104);
        }

        void IProperties.LoadObject(Object2D Obj)
        {
            // Throws InvalidCastException if the object is not a Room.
            var room = (Room)Obj;
            nameTextBox.Text = room.Name;
            // Setting Value outside Minimum..Maximum throws, so the stored height is clamped
            // first.
            wallHeightUpDown.Value = ToDecimal(room.WallHeight, wallHeightUpDown);
        }

        void IProperties.SaveObject(Object2D Obj)
        {
            var room = (Room)Obj;
            room.Name = nameTextBox.Text;
            // Decimal to float; the box allows two decimal places.
            room.WallHeight = (float)wallHeightUpDown.Value;
        }

        private static NumericUpDown CreateMeasure()
        {
            return new NumericUpDown { Minimum = 0, Maximum = 100000, DecimalPlaces = 2, Width = 120 };
        }

        /// <summary>
        /// Clamps into the box's range: -5 gives 0, 250000 gives 100000, 12.5 stays 12.5.
        /// </summary>
        private static decimal ToDecimal(float value, NumericUpDown box)
        {
            return System.Math.Max(box.Minimum, System.Math.Min(box.Maximum, (decimal)value));
        }
    }
}
