/*
 * A GreenRak shelf variant that keeps the base thickness and height of 4 and its light-duty names.
 * Its model comes from the light-duty beam entry of the design library.
 */
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products.GreenRak
{
    public class GreenRakLightDutyBeamShelf : GreenRakGenericShelf
    {
        public const string Id = "GREENRAK.SHELF.LIGHTDUTYBEAM";

        public GreenRakLightDutyBeamShelf()
        {
            PrivateName = "Light-Duty Beam";
            PrivateShortName = "Light-Duty";
            PrivateDescription = "LIGHT-DUTY BEAM";
        }

        /// <summary>
        /// Each call creates a new library product, which the base class configures in CreateShelf.
        /// </summary>
        protected override ProductRef CreateMoDesignerProduct()
        {
            return MoDesignerLibrary.CreateProduct("GreenRak.Shelf.LightDutyBeam");
        }
    }
}
