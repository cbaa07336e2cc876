/*
 * Defines the picture book shelf, whose base counterpart is named by the string "L36BRABSA".
 * Construction sets codes, descriptions, the image LSBRAA.png and a 0.75 shelf setting, then turns
 * the reference shelf option off. CreateProduct and Build size an LSxxBRAA product and an LSBRAA
 * part from the Shelf width and depth. Book support and dividers are off, and the back height is
 * 10.
 */
using System.Drawing;
namespace Tortatia.MoSystems.Galrotor
{
    public class LS36BRAA : GalrotorShelf
    {
        public const string ID = "LS36BRAA";

        public LS36BRAA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "LS360BRAA",
                OldCode = LS36BRAA.ID,
                BaseDescriptionEnglish = "KIT PICTURE BOOK SHELF",
                DimDescriptionEnglish = "{0}W X {1:+-1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENSENS. RAYON ALBUM / BD",
                DimDescriptionFrench = "{0}L X {1:+-1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LSBRAA.png";
            this.ConfigShelf(LS36BRAA.ID, "PICTURE BOOK SHELF", 0.75f, false);
            this.ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LSxxBRAA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            return "L36BRABSA";
        }

        public override PointF GetCommentPoint()
        {
            // The comment point keeps the base X. Its Y is the Y of the point (Shelf.Depth, 2)
            // after transformation by a matrix built from 0, 0 and 5.1, so it moves with the shelf
            // depth.
            Utils.Core.Matrix3x3 matrix3x = Utils.Core.Matrix3x3.NewXYA(0f, 0f, 5.1f);
            PointF commentPoint = base.GetCommentPoint();
            // PointF is a struct, so setting Y changes only this local copy, which is then
            // returned.
            commentPoint.Y = matrix3x.Transform(new PointF(this.Shelf.Depth, 2f)).Y;
            return commentPoint;
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        public override bool HasDividerOption()
        {
            return false;
        }

        protected override float BackHeight()
        {
            return 10f;
        }

        protected override void Build()
        {
            this.Part = new LSBRAA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
