/*
 * Prices and draws a single column. Calculate adds one column part, chosen by DualAccess. Draw
 * fills the column's plan footprint, and Render extrudes the same footprint to Height in Color.
 * ColumnGuard only adds one guard part.
 */
using System;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class Column : Product
    {
        public const double Width = 12.875;
        public const double Depth = 3.5625;
        public const double Height = 47.75;

        public String Color { get; set; }
        public bool DualAccess { get; set; }

        public override void Calculate(BOM quote)
        {
            // Dual access swaps the part number and returns early, so exactly one column line is
            // added either way.
            if (DualAccess)
            {
                quote.AddProduct(1, "SR32.140.011", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
                return;
            }
            quote.AddProduct(1, "SR32.140.010", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            PlaceLayout(drawer);

            drawer.SetBackColor(Color4.White);
            // Shifting by half the width and the full depth centres the footprint on the placement
            // X and puts it on the negative-Y side: x runs from -6.4375 to 6.4375 and y from
            // -3.5625 to 0.
            drawer.Translate(-(Width / 2.0), -Depth);
            drawer.DrawFillRectangle(0, 0, Width, Depth);

            drawer.Restore();
        }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(Tortatia.MoMoney.ColorChart.GetMaterial(Color));
            Place(drawer);

            // This is the same offset as the plan view, so the cube sits over the drawn rectangle.
            drawer.Translate(-(Width / 2), -Depth, 0);
            drawer.DrawCube(Width, Depth, Height);

            drawer.Restore();
        }
    }


    public class ColumnGuard : Product
    {
        public String Color { get; set; }
        public override void Calculate(BOM quote)
        {
            quote.AddProduct(1, "SR32.135.001", "", Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }
    }
}
