/*
 * An aisle row whose width comes from AisleWidth: Configure copies it into the rectangle, Draw
 * fills a translucent green rectangle only while the aisle is selected, and Edit offers the width
 * as a list of choices.
 */
using Foundation.Drawing;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Aisle : Row
    {
        public double AisleWidth { get; set; }

        public Aisle()
        {
            Description = "Aisle";
            // 3 * 12 = 36, three feet in inches, the unit the SafeRAK cable lengths use.
            AisleWidth = 3 * 12;
        }

        public override void Configure()
        {
            Rectangle.Width = this.AisleWidth;
        }

        public override void Draw(IDrawer drawer)
        {
            if (Selected)
            {
                drawer.SetBackColor(Color.FromArgb(100, Color.LightGreen));
                drawer.FillRectangle(Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
            }
        }

        public override bool Edit()
        {
            var form = new UIForm();
            form.SetTitle("Aisle Properties");
            form.AddComboBox(this, nameof(this.AisleWidth), "Aisle", "Aisle Width", SafeRAK.GetChoicesAisleWidth());
            // The combo box is bound to AisleWidth by name; Edit returns false when the form is
            // cancelled.
            if (!form.Open())
                return false;

            return true;
        }
    }
}
