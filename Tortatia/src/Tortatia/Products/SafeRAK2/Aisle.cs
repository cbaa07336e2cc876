using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    /// <summary>
    /// An aisle between two rows: only its width, shown as a fill while selected.
    /// </summary>
    public class Aisle : Row
    {
        public double AisleWidth { get; set; }

        public Aisle()
        {
            Description = "Aisle";
            // The default width is 36, written as 3 * 12.
            AisleWidth = 3 * 12;
        }

        public override void Configure()
        {
            // Rectangle.Width follows AisleWidth only when Configure runs, not when the property
            // is set.
            Rectangle.Width = AisleWidth;
        }

        public override void Draw(IDrawer drawer)
        {
            // An aisle draws nothing unless selected; the fill is LightGreen at alpha 100 of 255.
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
            form.AddComboBox(this, nameof(AisleWidth), "Aisle", "Aisle Width", SafeRAKGen2.GetChoicesAisleWidth());
            return form.Open();
        }
    }
}
