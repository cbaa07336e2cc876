/*
 * Prices and renders a wood top for Galrotor shelving. Calculate adds nothing when
 * MoClientAccess.NoWoodTops is set. Otherwise it adds one part whose code combines a height-based
 * Type with Width and Length, tagged with Color. Render draws a solid box in Color's material.
 */
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using MoDraw;
using ProductsNET;
using Product = MoDraw.Product;

namespace Tortatia.Products.WheelBase
{
    public class GalrotorWoodTop : Product
    {
        private string Type
        {
            get
            {
                // The boundary is inclusive: a height of 66 gives B, and 66.5 gives 2.
                if (ShelvingHeight <= 66.0) return "B";
                return "2";
            }
        }

        public string Color { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        public double ShelvingHeight { get; set; }

        public override void Calculate(BOM quote)
        {
            if (MoClientAccess.NoWoodTops) return;
            string productId = ProductAPI.Format("TWL{0}.118.{1:8TH}.{2:0000_8TH}.01", Type, Width, Length);
            quote.AddProduct(1, productId, "", Color, Material.MaterialEnum.Normal);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            // The thickness is 1 + 3/16 = 1.1875.
            drawer.DrawCube(Width, Length, 1 + 3.0 / 16);
            drawer.Restore();
        }
    }
}
