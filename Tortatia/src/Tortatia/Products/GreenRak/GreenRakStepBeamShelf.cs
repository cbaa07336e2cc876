/*
 * Defines the step-beam shelf for the light-duty rack, with fixed names, a 3.00 thickness and
 * height, and a model created from the MoDesigner library.
 */
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;
using static Tortatia.Products.Shared.Choices;

namespace Tortatia.Products.GreenRak
{
    public class GreenRakStepBeamShelf : GreenRakGenericShelf
    {
        public const string Id = "GREENRAK.SHELF.STEPBEAM";

        public GreenRakStepBeamShelf()
        {
            PrivateName = "Light-Duty Step Beam";
            PrivateShortName = "Light-Duty";
            PrivateDescription = "LIGHT DUTY STEP BEAM";
            // This thickness is what GetTopShelf subtracts when it places a step-beam top shelf.
            PrivateThickness = 3.00f;
            PrivateHeight = 3.00f;
        }

        protected override ProductRef CreateMoDesignerProduct()
        {
            return MoDesignerLibrary.CreateProduct("GreenRak.Shelf.StepBeam");
        }
    }
}
