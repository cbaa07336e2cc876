/*
 * Static helpers that narrow depth, width, height and wire-mesh options by shelving type and
 * client access. FilterDepths is an extension method that only changes BulkRak bolted depths.
 * FilterWidths caps WideSpan 4D widths for clients other than Tortatia and caps BulkRak widths.
 * GetHeights returns the shelving's own list for "BoltedBULKRAK" and otherwise a generated range
 * whose top depends on client access and on whether a front or rear panel exists.
 */
using Tortatia.MoSystems.WideSpan4D;
using Tortatia.MoSystems.WideSpan4Dv2;
using Tortatia.Products.BulkRak;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.SmartSpace
{
    public static class SmartSpaceShelvingFilter
    {
        public static IEnumerable<float> FilterDepths(this AbstractShelving shelving, IEnumerable<float> depths)
        {
            if (shelving is BulkRakBoltedShelving)
            {
                return FilterBulkRakDepths(depths);
            }

            return depths;
        }

        private static IEnumerable<float> FilterBulkRakDepths(IEnumerable<float> depths)
        {
            // In AMD mode the range is 24 to 48 inclusive. Otherwise only the lower bound of 16
            // applies.
            if (MoClient.MoClientAccess.ModeAmd)
            {
                return depths.Where(depth => depth >= 24 && depth <= 48);
            }

            return depths.Where(depth => depth >= 16);
        }

        public static IEnumerable<float> FilterWidths(AbstractShelving shelving, IEnumerable<float> widths)
        {
            switch (shelving)
            {
                case WideSpan4Dv1Shelving _:
                case WideSpan4Dv2Shelving _:
                    // Tortatia gets every width, while other clients are capped at 74.
                    return MoClient.MoClientAccess.IsTortatia() ? widths : widths.Where(width => width <= 74f);

                case BulkRakBoltedShelving _:
                    // The BulkRak cap of 74.25 applies to every client.
                    return widths.Where(width => width <= 74.25f);

                default:
                    return widths;
            }
        }

        /// <summary>
        /// Any name other than "BoltedBULKRAK" is always allowed. For BoltedBULKRAK every section
        /// must be 50.25 long and the depth must be 24, 36, 42 or 48. An empty length list passes
        /// All, so only the depth decides.
        /// </summary>
        public static bool IsWireMeshAvailable(string shelvingName, IEnumerable<float> sectionLengths, float depth)
        {
            if (shelvingName != "BoltedBULKRAK")
            {
                return true;
            }

            var availableSectionLengths = new List<float>() { 50.25f };
            var availableDepths = new List<float>() { 24, 36, 42, 48 };
            return sectionLengths.All(availableSectionLengths.Contains) && availableDepths.Contains(depth);
        }

        public static IEnumerable<float> GetHeights(AbstractShelving shelving, bool hasFrontOrRearPanel)
        {
            if (shelving.GetName() == "BoltedBULKRAK")
            {
                return shelving.GetAvailableHeights();
            }

            // SmartSpace144 access is checked before the panel flag, so it gives an upper bound of
            // 144 even with a front or rear panel. Otherwise a panel gives 108 and no panel gives
            // 120.
            if (MoClient.MoClientAccess.HasSmartSpace144())
            {
                return GenericService.GetFloats(48, 144, 1);
            }

            if (hasFrontOrRearPanel)
            {
                return GenericService.GetFloats(48, 108, 1);
            }

            return GenericService.GetFloats(48, 120, 1);
        }
    }
}
