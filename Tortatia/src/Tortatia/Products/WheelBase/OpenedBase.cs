/*
 * Models an opened wheel base that prices itself by wheel type and leaves all drawing to the
 * library product "WheelBase.Base.Opened". Each view builds a fresh product through CreateProduct
 * from Length, Width and Color. It then draws the product through a MoDesigner 2D or 3D drawer
 * adapter, skipping the draw when the product is null.
 */
using Foundation.Drawing3D;
using Foundation.Drawing;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products.WheelBase
{
    public class OpenedBase : global::MoDraw.Product
    {
        public WheelBaseSystem.WheelType Wheels { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        public string Color { get; set; }

        public override void Calculate(global::MoDraw.Quote quote)
        {
            // Only FourSwivelsTwoLocks gets the 01AL item; every other wheel type, FourSwivels
            // included, gets 01A. Length fills {0} and Width fills {1}.
            switch (Wheels)
            {
                case WheelBaseSystem.WheelType.FourSwivels:
                    quote.AddProduct(1, "MODCAR{0:NNDDD}.{1:NNDDD}.01A", this.Length, this.Width);
                    break;

                case WheelBaseSystem.WheelType.FourSwivelsTwoLocks:
                    quote.AddProduct(1, "MODCAR{0:NNDDD}.{1:NNDDD}.01AL", this.Length, this.Width);
                    break;

                default:
                    quote.AddProduct(1, "MODCAR{0:NNDDD}.{1:NNDDD}.01A", this.Length, this.Width);
                    break;
            }
        }

        private ProductRef CreateProduct()
        {
            var product = MoDesignerLibrary.CreateProduct("WheelBase.Base.Opened");

            // Defaults are set first so that the three properties below override them.
            product.InitializeDefaultProperties();
            product.SetProperty("Length", this.Length);
            // The library's Depth property takes this product's Width.
            product.SetProperty("Depth", this.Width);
            // Color is wrapped in single quotes, so the library receives it as a quoted string
            // value.
            product.SetProperty("Color", "'" + this.Color + "'");
            
            return product;
        }

        public override void DrawFront(IDrawer drawer)
        {
            var product = CreateProduct();
            // No translation is applied here, unlike the side and 3D views.
            product?.DrawFront(new MoDesigner.MoDesignerDrawer2D(drawer));
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // The side view is offset only by height before the library product draws.
            drawer.Translate(0, this.Location.Z);
            var product = CreateProduct();
            product?.DrawSide(new MoDesigner.MoDesignerDrawer2D(drawer));
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // The 3D view is offset by the full Location before the product draws.
            drawer.Translate(this.Location.X, this.Location.Y, this.Location.Z);
            var product = CreateProduct();
            product?.DrawThreeD(new MoDesigner.MoDesignerDrawer3D(drawer));
            drawer.Restore();
        }
    }
}
