/*
 * Adds anchoring kit products to a bill of materials for a stationary system. The public Calculate
 * picks a seismic or non-seismic kit code from the anchoring type and seismic zone. Private
 * overloads then narrow the work step by step: only SmartShelf or Hybria shelving continues, frame
 * sections are built for every carriage, and each frame adds one or two kits by its depth.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using static Tortatia.MoSystems.Stationary.AnchoringOption;

namespace Tortatia.MoSystems.Stationary
{
    static internal class AnchoringKitCalculator
    {
        public static void Calculate(BOM quote, FixedUnitSystem system)
        {
            switch (system.Anchoring.Value.AnchoringType)
            {
                case AnchoringTypeEnum.Default:
                    // In Default mode a seismic kit is added only from zone 3 up; zones below 3
                    // add no kit at all, not a non-seismic one (zone 2 adds nothing).
                    if (system.SeismicZone.Value >= 3)
                    {
                        Calculate(quote, system, "QS.SKP.04");
                    }
                    return;
                case AnchoringTypeEnum.AlwaysSeismic:
                    Calculate(quote, system, "QS.SKP.04");
                    return;
                case AnchoringTypeEnum.AlwaysNonSeismic:
                    Calculate(quote, system, "QS.NSKP.04");
                    return;
                default:
                    return;
            }
        }

        private static void Calculate(BOM quote, FixedUnitSystem system, string product)
        {
            string shelvingName = system.Shelving().GetName();
            if (shelvingName == "SmartShelf" || shelvingName == "Hybria")
            {
                // The cast selects the BaseSystem overload; without it, overload resolution would
                // pick this same FixedUnitSystem overload and recurse forever.
                Calculate(quote, (BaseSystem)system, product);
            }
        }

        private static void Calculate(BOM quote, BaseSystem system, string product)
        {
            foreach (Carriage carriage in system.GetAllCarriages())
            {
                FrameCollection frameSections = FrameService.Build(carriage);
                foreach (FrameSection frameSection in frameSections)
                {
                    foreach (Frame frame in frameSection.Frames)
                    {
                        Calculate(quote, frame, product);
                    }
                }
            }
        }

        private static void Calculate(BOM quote, Frame frame, string product)
        {
            // Shallow frames (depth 0 to 14) take one kit and deeper ones (15 and up) take two; a
            // frame of depth 10 adds 1, depth 24 adds 2.
            if (frame.Depth >= 0 && frame.Depth <= 14)
            {
                quote.AddProduct(1, product, "", "", MoMoney.Material.MaterialEnum.Normal);
            }

            if (frame.Depth >= 15)
            {
                quote.AddProduct(2, product, "", "", MoMoney.Material.MaterialEnum.Normal);
            }
        }
    }
}
