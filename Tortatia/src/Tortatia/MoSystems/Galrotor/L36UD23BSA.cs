/*
 * Defines the base universal display shelf sloped at 23 degrees. ShelfUtility computes its
 * thickness and comment point from the angle 23 together with the constants 0 and 3 and either
 * 8.048 or 5.548. The constructor passes that computed thickness to ConfigShelf. Depths come from
 * the base class helper, and a kick strip size of 4 is reported.
 */
using Tortatia.MoSystems;
using AlsaRo.Galrotor;
using System.Collections.Generic;
using System.Drawing;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36UD23BSA : GalrotorBaseShelf
    {
        public const string Id = "L36UD23BSA";

        public L36UD23BSA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEUDB23.360A",
                OldCode = L36UD23BSA.Id,
                BaseDescriptionEnglish = "KIT BASE 23° SLOPED PLAIN UNIVERSAL DISPLAY SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE UNI PRESENTOIR INCLINE 23°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            // GetThickness reads only constants, so calling this virtual override in the
            // constructor gives the same value it returns later.
            this.ConfigShelf(L36UD23BSA.Id, "UNIVERSAL DISPLAY BASE SHELF 23°", this.GetThickness(), false);
            this.ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LxxUD23BSA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Depths come from the base overload given 10 and 32 rather than from a fixed list.
            return base.GetAvailableDepths(10f, 32f);
        }

        public override PointF GetCommentPoint()
        {
            // Only Y is replaced; X stays at the base comment point. Y comes from the point
            // (5.548, 0) passed through ShelfUtility.GetPoint with the same 0, 3 and 23 that
            // GetThickness uses.
            return new PointF(base.GetCommentPoint().X, ShelfUtility.GetPoint(0f, 3f, 23f, new PointF(5.548f, 0f)).Y);
        }

        public override float GetThickness()
        {
            return ShelfUtility.GetThickness(0f, 3f, 23f, 8.048f);
        }

        public override float GetKickStripSize()
        {
            return 4f;
        }

        protected override void Build()
        {
            this.Part = new LUD23BSA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
