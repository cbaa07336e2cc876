/*
 * Adds motors and motor wires for powered systems, choosing the path by the system's runtime type.
 * Telletra systems get motors per electric unit, scaled by a motor count derived from carriage
 * length, followed by wires for each mobile carriage. QuadraMobile generic systems get a motor kit
 * per electric unit, doubled for carriages longer than 9 feet.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.Utilities;

using Tortatia.MoParts;
using Tortatia.Config;
using ProductsNET;
using Tortatia.MoDraw;
using static Tortatia.MoMoney.Material;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.QuadraMobile;

namespace Tortatia.MoSystems.Electrical
{
    public class Motor
    {
        public const string LABEL = "MOTOR";
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            // Only Telletra and QuadraMobile generic systems add motors; other systems add nothing
            // here.
            if (system is TelletraSystem)
            {
                CalculateSafeAisle(BOM, system);
            }

            // The two type checks are independent rather than else-if, so a system matching both
            // types would receive both sets of products.
            if (system is QuadraMobileGenericSystem)
            {
                CalculateQuadraMobilePowered(BOM, system);
            }
        }

        /// <summary>
        /// Uses the system-wide carriage length together with each carriage's own highest shelving
        /// height.
        /// </summary>
        static void CalculateMotorWire(BOM BOM, BaseSystem system)
        {
            float carriageLength = system.GetCarriageLength();

            int motorCount = GetMotorCount(system);

            foreach (Carriage carriage in system.GetAllMobileCarriages())
            {
                float shelvingHeight = carriage.GetHighestShelvingHeight();
                double wireLength;


                switch (motorCount)
                {
                    case 1:
                        // With one motor the wire is the full carriage length plus the shelving
                        // height. For example, 240 + 96 = 336 inches, or 28 feet, before
                        // GetIncrementalValue with step 5.
                        wireLength = 2 * (carriageLength / 2) + shelvingHeight;
                        wireLength = Utility.Inches2Feet(wireLength);
                        wireLength = Utility.GetIncrementalValue(wireLength, 5);

                        BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
                        BOM.AddProduct(1, ProductsNET.ProductAPI.Format("EWMOT.J51J51.{0:00}", wireLength));

                        break;
                    case 2:
                        // With two motors each wire uses two thirds of the carriage length. For
                        // example, a 480-inch carriage with 96-inch shelving gives 320 + 96 = 416
                        // inches, about 34.7 feet, and both the J51 and J52 wires are added at
                        // that length.
                        wireLength = 2 * (carriageLength / 3) + shelvingHeight;
                        wireLength = Utility.Inches2Feet(wireLength);
                        wireLength = Utility.GetIncrementalValue(wireLength, 5);

                        BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
                        BOM.AddProduct(1, ProductsNET.ProductAPI.Format("EWMOT.J51J51.{0:00}", wireLength));

                        BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
                        BOM.AddProduct(1, ProductsNET.ProductAPI.Format("EWMOT.J52J52.{0:00}", wireLength));

                        break;
                }
            }
        }

        private static void CalculateQuadraMobilePowered(BOM BOM, BaseSystem system)
        {
            int count = ElectricalSystemCommand.GetElectricUnitCount(system);
            // Carriages up to 9 feet take one kit per unit and longer ones take two. For example,
            // 3 units at 12 feet give 6 kits.
            int quantity = system.GetCarriageLengthFeet() <= 9 ? 1 : 2;
            string sku = "EMOT0067KIT.PRICE";

            BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
            BOM.AddProduct(count * quantity, sku);
        }

        private static void CalculateSafeAisle(BOM BOM, BaseSystem system)
        {
            int masterCount = ElectricalSystemCommand.GetElectricUnitCount(system);
            int motorCount = GetMotorCount(system);
            int quantity = masterCount;

            BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
            // The motor SKU quantity is electric units times motor count, so 2 units on a 40-foot
            // carriage give 4.
            BOM.AddProduct(quantity * motorCount, "42.850.038.01");

            CalculateMotorWire(BOM, system);
        }

        private static int GetMotorCount(BaseSystem system)
        {
            // A length of exactly 30 feet still counts as one motor; only lengths above 30 get
            // two. Since no other count is returned, the wire switch covers every case.
            bool isCarriageLengthGreaterThan30Feet = system.GetCarriageLengthFeet() > 30;

            return isCarriageLengthGreaterThan30Feet ? 2 : 1;
        }
    }
}
