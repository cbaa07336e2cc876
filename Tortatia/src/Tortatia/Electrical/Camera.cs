/*
 * Camera product that Render draws as a small 2 × 2 × 1 box, coloured by CameraID: 1 blue, 2
 * green, any other id red. Calculate adds one unit of a fixed item to the quote. The row, aisle
 * entry and twin properties are only stored here.
 */
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.Mobile;

namespace Tortatia.Electrical
{
    public class Camera : Product
    {
        public const double WIDTH = 2;
        public const double LENGTH = 2;
        public const double HEIGHT = 1;

        public int CameraID { get; set; }
        public Camera TwinCamera { get; set; }
        public AisleEntry AisleEntry { get; set; }
        public Row Row { get; set; }

        public override void Calculate(Quote quote)
        {
            // Adds the same item code for every camera, whatever its id.
            quote.AddProduct(1d, "ELS.LGA.004.LEFT");
        }

        public static Camera Create(int id)
        {
            return new Camera()
            {
                CameraID = id,
            };
        }
        public override void Render(IDrawer3D drawer)
        {
            // Save and Restore bracket the placement and colour so they do not carry over to
            // whatever is drawn next.
            drawer.Save();
            Place(drawer);
            drawer.SetColor(GetColor());
            drawer.DrawCube(0, 0, 0, WIDTH, LENGTH, HEIGHT);
            drawer.Restore();
        }
        private Color GetColor()
        {
            switch (CameraID)
            {
                case 1:
                    return Color.Blue;
                case 2:
                    return Color.Green;
                default:
                    return Color.Red;
            }
        }
    }
}
