/*
 * Adds leveler glide parts to a bill of materials for fixed systems that have levelers, stand on
 * the floor and use one of two shelving names. Every section of every carriage in every row gets
 * two glides, or four when it is both double-faced and back-to-back. The first section of each
 * carriage gets twice its count.
 */
using Tortatia.MoMoney;

namespace Tortatia.MoSystems.Stationary
{
    class LevelerCalculator
    {
        public static void Calculate(BOM BOM, FixedUnitSystem system)
        {
            if (system.Levelers && system.IsFixedOnFloor())
            {
                if (system.Shelving().GetName() == "SmartShelf" || system.Shelving().GetName() == "Hybria")
                {
                    CalculateZGLIDE(BOM, system);
                }
            }
        }


        /// <summary>
        /// Walks all rows from the system's row manager without a row filter.
        /// </summary>
        private static void CalculateZGLIDE(BOM BOM, FixedUnitSystem system)
        {
            foreach (Products.Shared.Row row in system.ManagerRows.Rows)
            {
                foreach (Products.Shared.Carriage carriage in row.Carriages)
                {
                    foreach (Products.Shared.Section section in carriage.Sections)
                    {
                        int count;
                        if (section.IsDoubleFace() && section.IsBackToBack())
                        {
                            count = 4;
                        }
                        else
                        {
                            count = 2;
                        }

                        // For example, a carriage of three single-face sections gets 4 + 2 + 2 = 8
                        // glides, and a first section that is double-faced and back-to-back gets 8
                        // alone.
                        if (carriage.Sections.First == section)
                        {
                            BOM.AddProduct(count * 2, "QS.ZGLIDE", "", "", MoMoney.Material.MaterialEnum.Normal);
                        }
                        else
                        {
                            BOM.AddProduct(count, "QS.ZGLIDE", "", "", MoMoney.Material.MaterialEnum.Normal);
                        }
                    }
                }

            }
        }
    }
}
