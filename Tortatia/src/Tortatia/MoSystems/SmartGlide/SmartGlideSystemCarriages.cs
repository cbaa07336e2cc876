/*
 * Row manager for SmartGlide, built from the system's own rows; the cast throws if the system does
 * not implement IRows. Config turns section dimensions on, and the left and right shifts do
 * nothing.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideSystemCarriages : GenericSystemRows
    {
        public SmartGlideSystemCarriages(GenericSystem SystemTortatia) : base(SystemTortatia, ((IRows) SystemTortatia).GetRows())
        {
        }

        public override void Config()
        {
            ShowSectionDimensions(true);
        }

        public override void ShiftLeft()
        {
        }

        public override void ShiftRight()
        {
        }
    }
}
