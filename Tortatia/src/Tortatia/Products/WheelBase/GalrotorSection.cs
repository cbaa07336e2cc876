using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Galrotor;
using Tortatia.Products.Shared;
using MoDraw;

namespace Tortatia.Products.WheelBase
{
    /// <summary>
    /// This is a mobile-base section built on Galrotor shelving. Gussets are turned off for it.
    /// </summary>
    public class GalrotorSection : CoreSection
    {
        /// <summary>
        /// A new shelving object is created on every call, so it carries no state between calls.
        /// </summary>
        protected override AbstractShelving CreateShelving()
        {
            return new GalrotorShelving()
            {
                FilterGusset = (bool x) => false //Prevents gussets from being created
            };
        }

        /// <summary>
        /// Frames, back panels and tops come from the shelving rules. The section then adds its own
        /// items.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            GalrotorShelving.CalculateBOM_Frames(quote, Section);
            GalrotorShelving.CalculateBOM_BackPanels(quote, Section);
            GalrotorShelving.CalculateBOM_Tops(quote, Section);
            Section.Calculate(quote);
        }

        /// <summary>
        /// This renders through a new shelving object, so the gusset filter also applies when
        /// drawing.
        /// </summary>
        protected override void RenderFrames(IDrawer3D drawer)
        {
            CreateShelving().Render(drawer, Section);
        }
    }
}
