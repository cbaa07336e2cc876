/*
 * A pot tray, 3 units tall, that adds its own part and one fixed extra part to the quote according
 * to Type, unless ShowOnly is set. In the 2D views it draws as a white rectangle with a black
 * outline color, and in 3D as a light gray box.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public class Tray : global::MoDraw.Product
    {
        /// <summary>
        /// When true the tray is still drawn but Calculate adds nothing to the quote.
        /// </summary>
        public bool ShowOnly { get; set; } = false;

        public TrayType Type { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }
        public double Height => 3;

        public enum TrayType
        {
            ABSTray, SmartDrain,
            // The tray of any pot that is not a SmartDrain one.
            Standard = ABSTray
        }

        public override void Calculate(MoMoney.BOM quote)
        {
            if (ShowOnly)
            {
                return;
            }
            switch (Type)
            {
                case TrayType.ABSTray:
                    CalculateABSTray(quote);
                    break;
                case TrayType.SmartDrain:
                    CalculateSmartDrain(quote);
                    break;
            }
        }

        private void CalculateSmartDrain(MoMoney.BOM quote)
        {
            var product = MoMoney.BOM.Format("C16.253.{0:8TH}.{1:0000_8TH}", Depth, Width);
            quote.AddProduct(1, product, "", "", MoMoney.Material.MaterialEnum.Normal);
            quote.AddProduct(1, "C16.250.003.01", "", "", MoMoney.Material.MaterialEnum.Normal);
        }

        private void CalculateABSTray(MoMoney.BOM quote)
        {
            var product = MoMoney.BOM.Format("C16.252.{0:8TH}.{1:0000_8TH}", Depth, Width);
            quote.AddProduct(1, product, "", "", MoMoney.Material.MaterialEnum.Normal);
            quote.AddProduct(1, "C16.250.003.01", "", "", MoMoney.Material.MaterialEnum.Normal);
        }

        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            // The front view places the tray at x 0 and height Location.Z, without using
            // Location.X.
            drawer.Translate(0, Location.Z);
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);
            drawer.DrawFillRectangle(0, 0, Depth, Height);
            drawer.Restore();
        }

        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            // The side view starts at a fixed x of 1 rather than at a Location coordinate.
            drawer.Translate(1, Location.Z);
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);
            drawer.DrawFillRectangle(0, 0, Width, Height);
            drawer.Restore();
        }


        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetMaterial(MoDrawMaterials.LightGray);
            // Box of Depth by Width by Height, starting at the placed origin rather than centered.
            drawer.DrawCube(Depth, Width, Height);
            drawer.Restore();
        }
    }
}
