/*
 * Closed wheel base whose geometry comes from the library product "WheelBase.Base.Closed". Each
 * drawing call builds that product afresh from Length, Width and Color and hands it a 2D or 3D
 * adapter around the given drawer. If creation yields null, nothing is drawn. Calculate only
 * formats a part code.
 */
using Foundation.Drawing3D;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;
using Tortatia.MoMoney;
using MoDraw;
using System;
using BOM = Tortatia.MoMoney.BOM;

namespace Tortatia.Products.WheelBase
{
    public class ClosedBase : Product
    {
        public double Width { get; set; }
        public double Length { get; set; }
        public string Color { get; set; }

        public override void Calculate(global::MoDraw.Quote quote)
        {
            // Length is floored before formatting, e.g. 48.7 becomes 48, while Width passes
            // unchanged.
            quote.AddProduct(1, "AF.020.{0:8TH}.{1:8TH}.01", Math.Floor(Length), Width);
        }

        /// <summary>
        /// Width is stored as the library's Depth property.
        /// </summary>
        private ProductRef CreateProduct()
        {
            var pp = MoDesignerLibrary.CreateProduct("WheelBase.Base.Closed");
            pp.InitializeDefaultProperties();
            pp.SetProperty("Length", Length);
            pp.SetProperty("Depth", Width);
            // Color is wrapped in single quotes, e.g. White becomes 'White'.
            pp.SetProperty("Color", "'" + Color + "'");
            return pp;
        }

        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            CreateProduct()?.DrawFront(new MoDesignerDrawer2D(drawer));
        }

        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            CreateProduct()?.DrawSide(new MoDesignerDrawer2D(drawer));
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            // Only Render translates to Location before delegating. Restore then undoes the
            // translation.
            drawer.Translate(Location.X, Location.Y, Location.Z);
            CreateProduct()?.DrawThreeD(new MoDesignerDrawer3D(drawer));
            drawer.Restore();
        }
    }
}
