/*
 * Adds the smart box line to a BOM, with its quantity taken from the system's master count.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{
    public class SmartBox
    {
        public static void Calculate(BOM quote, BaseSystem system)
        {
            int masterCount = ElectricalSystemCommand.GetMasterCount(system);
            // One smart box per master carriage.
            quote.AddProduct(masterCount, "EUP-B.002", "", "", MaterialEnum.Normal);
        }
    }
}
