/*
 * Adds steel gusset products to a bill of materials and decides which gusset size a shelving
 * system needs. The gusset height starts from the system's GussetOption. Normal falls back to a
 * default worked out from seismic zone, floor fixing, unit height and carriage depth. Small, Large
 * and None map straight to 32, 48 or 0. AddProduct asks CreateProduct for a product code for each
 * side; CreateProduct picks a width adjustment, takes a format string from GetGussetFormat and
 * fills in a size code and the width. HasGusset, HasGussetDefault and IsGussetSet report on the
 * resolved height, the computed default and the explicit user choice.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using static Tortatia.Products.Shared.ClosingSide;

namespace Tortatia.MoSystems.Galrotor
{
    public class GussetCommand
    {
        /// <summary>
        /// With a count above 1, count - 1 gussets go on the carriage's closed side and one goes on
        /// the reversed side. For example, count 3 adds 2 on Side and 1 on Revert(Side). A count of
        /// 1 or less goes through unchanged on Side.
        /// </summary>
        public static void AddProduct(BOM quote, int count, Carriage carriage)
        {
            var Side = carriage.SFClosedSide.Value;
            var Color = carriage.System.GetShelvingColor();
            if (count > 1)
            {
                quote.AddProduct(count - 1, CreateProduct(carriage, Side), "", Color, Material.MaterialEnum.Normal);
                quote.AddProduct(1, CreateProduct(carriage, Revert(Side)), "", Color, Material.MaterialEnum.Normal);
            }
            else
            {
                quote.AddProduct(count, CreateProduct(carriage, Side), "", Color, Material.MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Normal is resolved through the computed default; any other choice maps directly. For
        /// example, Large gives 48 and None gives 0.
        /// </summary>
        public static float GetGussetHeight(BaseSystem System)
        {
            var Option = System.GeneralOption.GussetOption.Value;
            switch (Option.Height)
            {
                case GussetOption.HeightEnum.Normal:
                    return GetGussetHeight(GetGussetDefault(System));
                default:
                    return GetGussetHeight(Option.Height);
            }
        }

        public static bool HasGusset(BaseSystem system)
        {
            // A Normal option whose computed default is None resolves to 0, so it counts as having
            // no gusset here.
            return GetGussetHeight(system) != 0;
        }

        public static bool HasGussetDefault(BaseSystem system)
        {
            // Looks only at the computed default and ignores whatever the user picked.
            return GetGussetDefault(system) != GussetOption.HeightEnum.None;
        }

        /// <summary>
        /// True only for an explicit Small or Large. Normal returns false even when its computed
        /// default would add a gusset.
        /// </summary>
        public static bool IsGussetSet(BaseSystem system)
        {
            var Option = system.GeneralOption.GussetOption.Value;
            switch (Option.Height)
            {
                case GussetOption.HeightEnum.Small:
                case GussetOption.HeightEnum.Large:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Double-face carriages use the raw width. A carriage that exists on a system with the new
        /// carriage uses Fix(width). Every other case uses Fix(width - 1), so an 18 wide
        /// single-face carriage on an older system becomes Fix(17).
        /// </summary>
        private static string CreateProduct(Carriage carriage, Side side)
        {
            var Width = carriage.GetCarriageWidth();
            if (carriage.IsDoubleFace) return CreateProduct(carriage, side, Width);
            if (carriage.HasCarriage() && carriage.System.NewCarriage())
                return CreateProduct(carriage, side, GenericService.Fix(Width));
            return CreateProduct(carriage, side, GenericService.Fix(Width - 1));
        }

        /// <summary>
        /// Depth comes from the first carriage row, or from the default shelf depth when the system
        /// has no carriage row.
        /// </summary>
        private static GussetOption.HeightEnum GetGussetDefault(BaseSystem system)
        {
            var Zone = system.SeismicZone.Value;
            var Height = system.DefaultOption.Height.Value;
            var Depth = GetCarriageDepth(system);
            return GetGussetDefault(Zone, system.IsFixedOnFloor(), Height, Depth);
        }

        private static float GetGussetHeight(GussetOption.HeightEnum gussetHeight)
        {
            switch (gussetHeight)
            {
                // CreateProduct compares against these exact values, 32 and 48, so changing them
                // changes which product code is produced.
                case GussetOption.HeightEnum.Small: return 4*8;
                case GussetOption.HeightEnum.Large: return 4*12;
                default: return 0;
            }
        }

        /// <summary>
        /// Height 32 puts 32 in the size slot {0}, and height 48 puts 90 there; the width always
        /// goes in {1}. Any other height, including 0 when there is no gusset, returns an empty
        /// code.
        /// </summary>
        private static string CreateProduct(Carriage carriage, Side side, float width)
        {
            var Height = GetGussetHeight(carriage.System);
            if (Height == 32) return string.Format(GetGussetFormat(carriage, side), 32, width);
            if (Height == 48) return string.Format(GetGussetFormat(carriage, side), 90, width);
            return "";
        }

        private static float GetCarriageDepth(BaseSystem system)
        {
            // When no carriage row exists, the default shelf depth stands in for the carriage
            // width.
            var CarriageRow = system.ManagerRows.GetRows(RowFilterEnum.CARRIAGE).First;
            if (CarriageRow == null) return system.DefaultOption.ShelfDepth.Value;
            return GenericService.Fix(CarriageRow.Carriages.First.GetCarriageWidth());
        }


        /// <summary>
        /// Units not fixed on the floor always get Large, whatever the zone. Within each zone the
        /// height bands are checked from highest down, so the first band reached decides the
        /// result. Zones 0 and 1 also need a minimum depth: height 90 with depth 13 gives Small,
        /// while height 80 with depth 13 gives None. Zones 3 and 4 look only at height. Any height
        /// below 66 gives None, and so does any zone outside 0 to 4.
        /// </summary>
        private static GussetOption.HeightEnum GetGussetDefault(int sismicZone, bool fixedOnFloor, float height,
            float depth)
        {
            if (!fixedOnFloor) return GussetOption.HeightEnum.Large;
            switch (sismicZone)
            {
                case 0:
                case 1:
                    if (height >= 90)
                    {
                        if (depth >= 16) return GussetOption.HeightEnum.Large;
                        if (depth >= 11) return GussetOption.HeightEnum.Small;
                    }
                    else if (height >= 84)
                    {
                        if (depth >= 12) return GussetOption.HeightEnum.Small;
                    }
                    else if (height >= 78)
                    {
                        if (depth >= 15) return GussetOption.HeightEnum.Small;
                    }

                    return GussetOption.HeightEnum.None;
                case 2:
                    if (height >= 90)
                    {
                        if (depth >= 12) return GussetOption.HeightEnum.Large;
                        return GussetOption.HeightEnum.Small;
                    }

                    if (height >= 84)
                    {
                        if (depth >= 15) return GussetOption.HeightEnum.Large;
                        return GussetOption.HeightEnum.Small;
                    }

                    if (height >= 78)
                        return GussetOption.HeightEnum.Small;
                    // In zone 2, heights from 66 up to 78 get Small only when depth is at least
                    // 11; shallower units fall through to None.
                    if (height >= 66)
                        if (depth >= 11)
                            return GussetOption.HeightEnum.Small;
                    return GussetOption.HeightEnum.None;
                case 3:
                case 4:
                    if (height >= 90) return GussetOption.HeightEnum.Large;
                    if (height >= 84) return GussetOption.HeightEnum.Large;
                    if (height >= 78) return GussetOption.HeightEnum.Small;
                    if (height >= 66) return GussetOption.HeightEnum.Small;
                    return GussetOption.HeightEnum.None;
                default:
                    return GussetOption.HeightEnum.None;
            }
        }

        /// <summary>
        /// An older carriage system, or floor fixing on either the system or the carriage, gives
        /// the G code. For example, size 32, width 18, single-face, system fixed, side Left gives
        /// "G3218SFLA". The two MOC formats have no {0} placeholder, so the size value is not
        /// written into them.
        /// </summary>
        private static string GetGussetFormat(Carriage carriage, Side side)
        {
            var IsLargerThanNew = !carriage.System.NewCarriage();
            var IsFixed = carriage.System.IsFixedOnFloor() || carriage.IsFixedOnFloor;
            if (IsLargerThanNew || IsFixed) return "G{0:00}{1:00}" + GetGussetFormatSuffix(carriage, side);
            if (carriage.IsDoubleFace) return "MOCGUSDF.{1:00}0.01";
            return "MOCGUSSF" + GetGussetFormatSide(side) + ".{1:00}" + 0;
        }

        /// <summary>
        /// Reads only the system's floor fixing, so a carriage fixed on a system that is not fixed
        /// still gets "C".
        /// </summary>
        private static string GetGussetFormatFixed(Carriage carriage)
        {
            if (carriage.System.IsFixedOnFloor()) return "F";
            return "C";
        }

        /// <summary>
        /// Any side other than Left or Right yields an empty string, so nothing is inserted into
        /// the code.
        /// </summary>
        private static string GetGussetFormatSide(Side side)
        {
            switch (side)
            {
                case Side.Left:
                    return "L";
                case Side.Right:
                    return "R";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Double-face codes leave out the side letter; single-face codes put it between the fixing
        /// letter and the final "A".
        /// </summary>
        private static string GetGussetFormatSuffix(Carriage carriage, Side side)
        {
            if (carriage.IsDoubleFace) return "D" + GetGussetFormatFixed(carriage) + "A";
            return "S" + GetGussetFormatFixed(carriage) + GetGussetFormatSide(side) + "A";
        }
    }
}
