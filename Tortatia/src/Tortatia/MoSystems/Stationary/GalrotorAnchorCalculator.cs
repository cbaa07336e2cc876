/*
 * Only Galrotor shelving fixed on the floor gets anchors here; every other case returns without
 * adding anything. The seismic zone chooses the product, and the quantity comes from the section
 * count of the main carriage.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Stationary
{
    /// <summary>
    /// Adds floor anchors for Galrotor shelving fixed on the floor, depending on seismic zone.
    /// </summary>
    internal class GalrotorAnchorCalculator
    {
        public static void Calculate(BOM BOM, FixedUnitSystem system)
        {
            if (system.Shelving().GetName() != "Galrotor")
            {
                return;
            }

            if (!system.IsFixedOnFloor())
            {
                return;
            }

            // Zones 0 and 1 add anchors only for double-face units at least 80 high, giving
            // sections plus 3 (4 sections give 7). Zone 2 adds sections plus 1. Zones 3 and 4 use
            // seismic anchors, sections plus 1, doubled for a double-face carriage (4 sections
            // give 10). Other zones add nothing.
            switch (system.SeismicZone.Value)
            {
                case 0:
                case 1:
                    if (system.DefaultOption.Height.Value >= 80 && system.DoubleFace)
                    {
                        BOM.AddProduct(4 + system.GetMainCarriage().Sections.Count - 1, "19.200.026.01", "", "", MaterialEnum.Normal);
                    }
                    return;
                case 2:
                    BOM.AddProduct(system.GetMainCarriage().Sections.Count + 1, "19.200.026.01", "", "", MaterialEnum.Normal);
                    return;
                case 3:
                case 4:
                    int count = system.GetMainCarriage().Sections.Count + 1;

                    // Reads the carriage's flag, which Initialize copied from the system's
                    // DoubleFace earlier in Calculate.
                    if (system.GetMainCarriage().IsDoubleFace)
                    {
                        count *= 2;
                    }

                    BOM.AddProduct(count, "AE.SKSG34", "", "", MaterialEnum.Normal);
                    return;
                default:
                    return;
            }
        }
    }
}
