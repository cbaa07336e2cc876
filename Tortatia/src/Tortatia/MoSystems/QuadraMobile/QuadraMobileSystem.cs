/*
 * Mechanical QuadraMobile variant that differs from the generic system only in the core name it
 * reports.
 */
namespace Tortatia.MoSystems.QuadraMobile
{
    public class QuadraMobileSystem : QuadraMobileGenericSystem
    {
        public new const string NAME = "QuadraMobileMechanical";

        public override string GetCoreName()
        {
            return NAME;
        }
    }
}
