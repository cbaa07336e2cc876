/*
 * Adds one QMQLLOCKELE per master directly to the BOM, under the ELECTRICAL and mechanical floor
 * locking device labels, only when that option is set. No quote or option wrapper is used, so
 * nothing is listed when the option is off.
 */
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{
    public class MechanicalFloorLockingDevice
    {
        public const string LABEL = "MECHANICALFLOORLOCKINGDEVICE";
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            if (!HasOption(system))
            {
                return;
            }

            int count = ElectricalSystemCommand.GetMasterCount(system);

            string sku = "QMQLLOCKELE";

            BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
            BOM.AddProduct(count, sku);
        }

        static bool HasOption (BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions (system).MechanicalFloorLockingDevice;
        }
    }
}
