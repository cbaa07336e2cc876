/*
 * Defines the base universal display shelf sloped at 35 degrees, built the same way as L36UD23BSA.
 * Only the angle passed to ShelfUtility changes, 35 instead of 23, which alters both the computed
 * thickness given to ConfigShelf and the Y of the comment point. The depth arguments 10 and 32,
 * the kick strip size of 4 and the sizing of LxxUDBSA and LUDBSA are the same.
 */
using Tortatia.MoSystems;
using AlsaRo.Galrotor;
using System.Collections.Generic;
using System.Drawing;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36UDBSA : GalrotorBaseShelf
    {
        public const string Id = "L36UDBSA";

        public L36UDBSA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEUDB.360A",
                OldCode = L36UDBSA.Id,
                BaseDescriptionEnglish = "KIT BASE 35° SLOPED PLAIN UNIVERSAL DISPLAY SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE UNI PRESENTOIR INCLINE 35°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ConfigShelf(L36UDBSA.Id, "UNIVERSAL DISPLAY BASE SHELF", this.GetThickness(), false);
            this.ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LxxUDBSA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override PointF GetCommentPoint()
        {
            // This keeps the base X; Y comes from the point (5.548, 0) processed with the
            // arguments 0, 3 and 35.
            return new PointF(base.GetCommentPoint().X, ShelfUtility.GetPoint(0f, 3f, 35f, new PointF(5.548f, 0f)).Y);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            return base.GetAvailableDepths(10f, 32f);
        }

        public override float GetThickness()
        {
            // This reads no instance state, so the value passed to ConfigShelf in the constructor
            // equals the results of later calls.
            return ShelfUtility.GetThickness(0f, 3f, 35f, 8.048f);
        }

        public override float GetKickStripSize()
        {
            return 4f;
        }

        protected override void Build()
        {
            this.Part = new LUDBSA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
