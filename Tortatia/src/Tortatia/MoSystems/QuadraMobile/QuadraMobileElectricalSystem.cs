/*
 * Powered QuadraMobile variant that differs from the generic system only in the core name it
 * reports.
 */
namespace Tortatia.MoSystems.QuadraMobile
{
    public class QuadraMobileElectricalSystem : QuadraMobileGenericSystem
    {
        public new const string NAME = "QuadraMobilePowered";

        public override string GetCoreName()
        {
            return NAME;
        }
    }
}
