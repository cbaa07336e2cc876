/*
 * Defines the base pivoted periodical display shelf with a divider. Besides the codes, text and
 * shelf settings, the constructor enables dividers with an FHDivider instance. CalculateDividers
 * adds one FHDivider per call to a bill of materials, and CreateProduct copies the divider count
 * and height held by the base class onto the LxxPHBADV product. GetDividerOptions exposes a single
 * divider choice.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36PHBADV : GalrotorBaseShelf
    {
        public const string ID = "L36PHBADV";

        public L36PHBADV()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPHCB.360-140A",
                OldCode = L36PHBADV.ID,
                BaseDescriptionEnglish = "KIT BASE PIVOTED PERIODICAL DIVIDER SHELF\nDISPLAY 14\"H LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIOQUE PIVOTANT DE BASE PERFORE\nPRES. 14\" REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ConfigShelf(L36PHBADV.ID, "PIVOTED PERIODICAL DISPLAY BASE SHELF WITH DIVIDER", 3.75f, false);
            // This turns the divider option on with three zero numeric arguments and an FHDivider
            // instance.
            this.ConfigDivider(true, 0f, 0f, 0f, new FHDivider());
        }

        /// <summary>
        /// Each call adds exactly one divider line to the BOM at normal material. It is sized with
        /// zero width and the given Depth and Height; for Depth 12 and Height 14 the product is an
        /// FHDivider sized 0 x 12 x 14.
        /// </summary>
        public override void CalculateDividers(BOM BOM, Shelf shelf, float Depth, float Height, string Install, string Color)
        {
            FHDivider product = new FHDivider();
            product.SetSize(0f, Depth, Height);
            BOM.AddProduct(1, product.GetProduct(), Install, Color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            // The product is built by hand instead of through Product.Create so the divider count
            // and height can be set after SetSize. Those values are read from the base class at
            // the moment of the call.
            AlsaRo.Galrotor.LxxPHBADV lxxPHBADV = new AlsaRo.Galrotor.LxxPHBADV();
            lxxPHBADV.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
            lxxPHBADV.SetDividerCount(base.GetDividerCount());
            lxxPHBADV.SetDividerHeight(base.GetDividerHeight());
            return lxxPHBADV;
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
            yield break;
        }

        public override Dictionary<string, string> GetDividerOptions()
        {
            // A new dictionary is returned on each call, with one entry keyed "6", so a caller
            // that changes it does not affect later calls.
            return new Dictionary<string, string>
            {
                {
                    "6",
                    "DIVIDER FOR PIVOTED PERIODICAL DISPLAY SHELF"
                }
            };
        }

        public override float GetExtraPanelWidth()
        {
            return 1f;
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
            this.Part = new LPHBADV();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
