/*
 * Chooses motor figures from carriage length in feet, with 30 feet as the cutoff: longer carriages
 * get the tighter limits.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalMotor
    {
        /// <summary>
        /// Example: 40 ft with 8 carriages gives 30, while 20 ft with 12 carriages gives 15,
        /// because the short-carriage threshold is above 12. A length of exactly 30 ft counts as
        /// short.
        /// </summary>
        public static int GetAmperage(float carriageLengthFeet, int carriageCount)
        {
            if (carriageLengthFeet > 30)
            {
                if (carriageCount > 7)
                {
                    return 30;
                }
                return 15;
            }
            if (carriageCount > 12)
            {
                return 30;
            }
            return 15;
        }

        public static int GetMobileCountMax(float carriageLengthFeet)
        {
            if (carriageLengthFeet > 30)
            {
                return 15;
            }
            return 24;
        }

        /// <summary>
        /// Returns 2 for carriages over 30 ft and 1 otherwise, the same cutoff used above.
        /// </summary>
        public static int GetMotorsCode(Carriage carriage)
        {
            CarriageLength carriageLength = new CarriageLength(carriage);
            if (carriageLength.FeetLength > 30)
            {
                return 2;
            }
            return 1;
        }
    }
}
