/*
 * Defines three Galrotor shelf kits. Each one fills in its English and French description, image
 * path and shelf settings in its constructor, then overrides the hooks the base shelf calls for
 * its product, base-shelf code, allowed depths, geometry and 3D part. The pivoted periodical shelf
 * also turns on dividers and adds them to the bill of materials. The two sloped display shelves
 * are the same except for the slope angle (23 or 35) that they pass to ShelfUtility, and the 23°
 * shelf also sets a kick strip size.
 */
using AlsaRo.Galrotor;
using System.Collections.Generic;

namespace Tortatia.MoSystems.Galrotor
{
    public class LS36PHADV : GalrotorShelf
    {
        public const string ID = "LS36PHADV";

        public LS36PHADV()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPHC.360-140A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT PIVOTED PERIODICAL DIVIDER SHELF\nDISPLAY 14\"H LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIQUE PIVOTANT PERFORE\nPRES. 14\"REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)",
            };

            ImageLink = "Tortatia/Resources/Shelves/L36PHA-DV11.png";

            ConfigShelf(ID, Name: "PIVOTED PERIODICAL DISPLAY SHELF WITH DIVIDERS", Thickness: 0.75f);
            // Dividers are enabled with an FHDivider instance. CalculateDividers below creates and
            // sizes its own FHDivider rather than reusing this one.
            ConfigDivider(true, 0, 0, 0, new FHDivider());
        }

        public override void CalculateDividers(MoMoney.BOM BOM, Products.Shared.Shelf shelf, float Depth, float Height, string Install, string Color)
        {
            //Dividers
            var divider = new FHDivider();
            // The width passed is 0, so only the depth and height from the caller size the
            // divider.
            divider.SetSize(0, Depth, Height);

            // Each call adds a quantity of 1, using the caller's installation and color codes.
            BOM.AddProduct(1, divider.GetProduct(), Install, Color);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            // The product takes its size and divider settings from the current Shelf and from
            // base-class getters, so the shelf must be set before this runs.
            var product = new LSxxPHADV();
            product.SetSize(Shelf.Width, Shelf.Depth);
            product.SetDividerCount(GetDividerCount());
            product.SetDividerHeight(GetDividerHeight());

            return product;
        }

        /// <summary>
        /// The depths are a fixed list of five, from 11 to 15 in steps of 1, rather than the range
        /// helper the other shelves use.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths()
        {
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
        }

        public override string GetBaseShelf()
        {
            return "L36PHBADV";
        }

        public override Dictionary<string, string> GetDividerOptions()
        {
            // There is only one divider option, keyed "6".
            return new Dictionary<string, string>()
            {
                { "6", "DIVIDER FOR PIVOTED PERIODICAL DISPLAY SHELF" }
            };
        }

        public override float GetExtraPanelWidth()
        {
            return 1;
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        protected override float BackHeight()
        {
            return 11.675f;
        }

        protected override void Build()
        {
            Part = new LSPHADV();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }
    }

    public class LS36UD23A : GalrotorShelf
    {
        public const string Id = "LS36UD23A";

        public LS36UD23A()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEUD23.360A",
                OldCode = Id,
                BaseDescriptionEnglish = "KIT 23° SLOPED PLAIN UNIVERSAL DISPLAY SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON UNI PRESENTOIR INCLINE 23°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)",
            };

            ImageLink = "Tortatia/Resources/Shelves/LS36UD23A.png";

            // GetThickness is virtual and is called from the constructor. This works because the
            // override below uses only constants, not instance state.
            ConfigShelf(Id, Name: "UNIVERSAL DISPLAY SHELF 23°", Thickness: GetThickness());
            ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LSxxUD23A>(Shelf.Width, Shelf.Depth);
        }

        /// <summary>
        /// The base helper receives the bounds 10 and 32.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths() => GetAvailableDepths(10, 32);

        public override string GetBaseShelf()
        {
            return "L36UD23BSA";
        }

        public override System.Drawing.PointF GetCommentPoint()
        {
            // The base X is kept, and Y is replaced by the Y of point (5.548, 0) after
            // ShelfUtility.GetPoint applies the 23° slope.
            return new System.Drawing.PointF(base.GetCommentPoint().X, ShelfUtility.GetPoint(0, 0, 23, new System.Drawing.PointF(5.548f, 0)).Y);
        }

        public override float GetThickness()
        {
            // The thickness is derived from the 23° slope and 8.048, the same length that appears
            // in the 35° shelf below.
            return ShelfUtility.GetThickness(0, 0, 23, 8.048f);
        }

        public override float GetKickStripSize()
        {
            return 4;
        }

        protected override void Build()
        {
            Part = new LSUD23A();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }
    }

    public class LS36UDA : GalrotorShelf
    {
        public const string Id = "LS36UDA";

        public LS36UDA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEUD.360A",
                OldCode = Id,
                BaseDescriptionEnglish = "KIT 35° SLOPED PLAIN UNIVERSAL DISPLAY SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON UNI PRESENTOIR INCLINE 35°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)",
            };

            ImageLink = "Tortatia/Resources/Shelves/LS36UDA.png";

            ConfigShelf(Id, Name: "UNIVERSAL DISPLAY SHELF", Thickness: GetThickness());
            ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LSxxUDA>(Shelf.Width, Shelf.Depth);
        }

        public override IEnumerable<float> GetAvailableDepths() => GetAvailableDepths(10, 32);

        public override string GetBaseShelf()
        {
            return "L36UDBSA";
        }

        public override System.Drawing.PointF GetCommentPoint()
        {
            // This is the same as the 23° shelf, but with a 35° slope angle.
            return new System.Drawing.PointF(base.GetCommentPoint().X, ShelfUtility.GetPoint(0, 0, 35, new System.Drawing.PointF(5.548f, 0)).Y);
        }

        public override float GetThickness()
        {
            return ShelfUtility.GetThickness(0, 0, 35, 8.048f);
        }

        protected override void Build()
        {
            Part = new LSUDA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }
    }
}
