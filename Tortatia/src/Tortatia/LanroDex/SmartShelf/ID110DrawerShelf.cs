/*
 * Defines the slotted industrial drawer, which can carry dividers. The Shelf's IndustrialDividers
 * text maps to a grid of columns across the width and rows across the depth. Calculate adds the
 * drawer first, then turns that grid into divider parts. Validate warns when a compartment would
 * be under 4. An unrecognized choice gives no grid, so only the drawer is listed and the size
 * check is skipped.
 */
using Foundation;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;
using System;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    public class ID110DrawerShelf : IDDrawerShelf
    {
        public const string ID = "ID110";

        public ID110DrawerShelf()
        {
            PrivateName = "INDUSTRIAL DRAWER 400LBS WITH SLOTS NO KEY";
            PrivateShortName = ID;
            PrivateDescription = "INDUSTRIAL DRAWER 400LBS WITH SLOTS NO KEY";
            ImageLink = "Tortatia/Resources/Shelves/ID110.png";
            PrivatePositionOffset = 0f;
            PrivateThickness = 0f;
        }

        public override void Calculate(BOM BOM, Section Section)
        {
            string color = Section.GetSystem().GetShelvingColor();
            BOM.AddProduct(1, ProductCode(), "", color, MaterialEnum.Normal);

            int xdiv, ydiv;
            // Dividers are added only when GetDivisions recognizes the choice.
            if (GetDivisions(out xdiv, out ydiv))
            {
                CalculateIndustrialDividers(BOM, xdiv, ydiv, color);
            }
        }

        public override bool HasIndustrialDividers() => true;

        protected override string ProductCode()
        {
            return ProductAPI.Format(
                 "ID.110.{0:00}.{1:8TH}.{2:8TH}",
                 Shelf.DrawerHeight,
                 Shelf.Width,
                 Shelf.Depth
                 );
        }

        private void CalculateIndustrialDividers(BOM BOM, int xdiv, int ydiv, string color)
        {
            // Columns need xdiv - 1 dividers spanning the depth, capped at 8 high; xdiv 4 on a 10
            // high drawer gives 3 dividers of height 8.
            BOM.AddProduct(
                xdiv - 1,
                ProductAPI.Format(
                    "ID.300.001.{0:8TH}.{1:8TH}",
                    Shelf.Depth,
                    Math.Min(8, Shelf.DrawerHeight)
                    ),
                    "",
                    color,
                    MaterialEnum.Normal);
            // Each column gets ydiv - 1 cross dividers cut to its share of width minus 4; with
            // choice "8" (4 by 2) that is one per column, and with ydiv 1 the quantity passed is
            // 0.
            foreach (float length in SplitDividers(Shelf.Width - 4, xdiv))
            {
                BOM.AddProduct(
                ydiv - 1,
                ProductAPI.Format(
                    "ID.451.{0:8TH}.{1:8TH}",
                    length,
                    Math.Min(8, Shelf.DrawerHeight)
                    ),
                    "",
                    color,
                    MaterialEnum.Normal);
            }
        }

        public override void Validate()
        {
            base.Validate();

            int xdiv, ydiv;
            if (GetDivisions(out xdiv, out ydiv))
            {

                // Uses the same width minus 4 as the divider parts. Width 24, depth 18 with "12"
                // (4 by 3) gives 5 by 6 and no warning; "44" gives 20 / 11, about 1.82, and warns.
                float xLength = (Shelf.Width - 4) / xdiv;
                float yLength = Shelf.Depth / ydiv;

                if (xLength < 4 || yLength < 4)
                {
                    MessageManager.Instance.AddWarning(Globalization.GetText("Some compartiments are smaller than 4\"."));
                }
            }
        }

        private bool GetDivisions(out int xdiv, out int ydiv)
        {
            // Each key is the compartment count xdiv times ydiv; "20" is 5 columns by 4 rows. On
            // the false path both outputs are 0.
            switch (Shelf.IndustrialDividers)
            {
                case "3":
                    xdiv = 3;
                    ydiv = 1;
                    break;
                case "4":
                    xdiv = 4;
                    ydiv = 1;
                    break;
                case "6":
                    xdiv = 3;
                    ydiv = 2;
                    break;
                case "8":
                    xdiv = 4;
                    ydiv = 2;
                    break;
                case "12":
                    xdiv = 4;
                    ydiv = 3;
                    break;
                case "16":
                    xdiv = 4;
                    ydiv = 4;
                    break;
                case "20":
                    xdiv = 5;
                    ydiv = 4;
                    break;
                case "24":
                    xdiv = 6;
                    ydiv = 4;
                    break;
                case "32":
                    xdiv = 8;
                    ydiv = 4;
                    break;
                case "44":
                    xdiv = 11;
                    ydiv = 4;
                    break;
                default:
                    xdiv = 0; ydiv = 0;
                    return false;
            }
            return true;
        }

        private List<float> SplitDividers(float length, int count)
        {
            // All pieces but the last get MathService.Floor of the even share, and the last takes
            // the rest, so the list sums to the input; if 6.67 floors to 6, then 20 in 3 gives 6,
            // 6 and 8.
            float l = MathService.Floor(length / count);
            List<float> res = new List<float>();
            for (int i = 0; i < count - 1; i++)
            {
                res.Add(l);
            }
            res.Add(length - l * (count - 1));
            return res;
        }
    }
} // Tortatia.MoSystems.SmartShelf
