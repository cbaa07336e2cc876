/*
 * Adds wall-mounting parts for carriages that are not double-faced, across rows filtered to
 * carriage rows. The first shelving name adds one angle per section in the system's shelving
 * color. The other two names add the anchoring's wall count of a fixing part per carriage, and any
 * other shelving adds nothing.
 */
#nullable disable
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Stationary
{
    internal class WallAngleCalculator
    {
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            string shelvingName = system.Shelving().GetName();
            if (shelvingName == "Galrotor")
            {
                foreach (Row row in system.ManagerRows.GetRows(RowFilterEnum.CARRIAGE))
                {
                    foreach (Carriage carriage in row.Carriages)
                    {
                        if (!carriage.IsDoubleFace)
                        {
                            BOM.AddProduct(carriage.Sections.Count, "LWAA", "", system.GetShelvingColor(), MoMoney.Material.MaterialEnum.Normal);
                        }
                    }
                }
            }
            else if (shelvingName == "SmartShelf" || shelvingName == "Hybria")
            {
                foreach (Row row in system.ManagerRows.GetRows(RowFilterEnum.CARRIAGE))
                {
                    foreach (Carriage carriage in row.Carriages)
                    {
                        if (!carriage.IsDoubleFace)
                        {
                            // The count is per carriage, not per section, and comes from the
                            // anchoring setting of the system read as a FixedUnitSystem.
                            BOM.AddProduct((system as FixedUnitSystem).Anchoring.Value.WallCount, "QS.WFXS", "", "", MoMoney.Material.MaterialEnum.Normal);
                        }
                    }
                }
            }
        }
    }
}
