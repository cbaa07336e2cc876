/*
 * A GreenRak shelf variant with box-beam names and a thickness and height of 2. Its model comes
 * from the box-beam entry of the design library, and all other behaviour comes from
 * GreenRakGenericShelf.
 */
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products.GreenRak
{
    public class GreenRakBoxBeamShelf : GreenRakGenericShelf
    {
        public const string Id = "GREENRAK.SHELF.BOXBEAM";

        /// <summary>
        /// Runs after the base constructor, so these values replace the base thickness and height
        /// of 4.
        /// </summary>
        public GreenRakBoxBeamShelf()
        {
            PrivateName = "Light-Duty Box Beam";
            PrivateShortName = "Light-Duty";
            PrivateDescription = "LIGHT-DUTY BOX BEAM";
            PrivateThickness = 2f;
            PrivateHeight = 2f;
        }

        protected override ProductRef CreateMoDesignerProduct()
        {
            return MoDesignerLibrary.CreateProduct("GreenRak.Shelf.BoxBeam");
        }
    }
}
