/*
 * Describes one wire book support by code, depth and quantity. It picks an image, decides which
 * shelves carry it, checks its depth on Galrotor carriages, and adds a product line to a BOM. The
 * product code is built from a format chosen by the trimmed code and a depth that is bucketed only
 * for "W".
 */
using System;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoMoney;
using Utils.Core;
using Utils.Data;
namespace Tortatia.Products.Shared
{
    public class WireBookSupport
    {
        private const string VType = "V";
        private const string WType = "W";
        private const string SType = "S";
        private readonly string Code;
        private readonly float Depth;
        private readonly int Qty;
        /// <summary>
        /// Any unrecognized code falls back to the "S" image.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                switch (Code)
                {
                    case VType:
                        return PackageManager.Instance.GetImage("Tortatia/Resources/WireBook_V.png");
                    case WType:
                        return PackageManager.Instance.GetImage("Tortatia/Resources/WireBook_W.png");
                    case SType:
                        return PackageManager.Instance.GetImage("Tortatia/Resources/WireBook_S.png");
                    default:
                        return PackageManager.Instance.GetImage("Tortatia/Resources/WireBook_S.png");
                }
            }
        }
        public WireBookSupport(string Code, float Depth, int Qty)
        {
            this.Code = Code;
            this.Depth = Depth;
            this.Qty = Qty;
        }
        /// <summary>
        /// Pairs the format from GetProductFormat with the depth from GetDepth. The "V" and "S"
        /// formats contain no depth placeholder.
        /// </summary>
        public void CalculateBOM(BOM BOM)
        {
            string code = global::Tortatia.MoMoney.BOM.Format(GetProductFormat(), GetDepth());
            BOM.AddProduct(Qty, code, "", "", Material.MaterialEnum.Normal);
        }
        /// <summary>
        /// "V" and "W" go only on shelves that are not drawers, base shelves or bottom shelves. "S"
        /// goes on any non-drawer shelf except the top one. Other codes never appear.
        /// </summary>
        public bool Exists(Shelf shelf)
        {
            switch (Code)
            {
                case VType:
                case WType:
                    if (!shelf.IsDrawer && !shelf.IsBaseShelf())
                    {
                        return !shelf.IsBottomShelf();
                    }
                    break;
                case SType:
                    if (!shelf.IsDrawer)
                    {
                        return !shelf.IsTop;
                    }
                    return false;
                default:
                    return false;
            }
            return false;
        }
        /// <summary>
        /// The doubled braces leave a literal {0} after the table code and a line break, ready for
        /// the quantity to be filled in later.
        /// </summary>
        public string Format()
        {
            return string.Format(Foundation.Globalization.GetDocumentText("{0}{1}WIRE BOOK SUPPORT (QTY: {{0}})"), GetTableMo(), "\r\n");
        }
        /// <summary>
        /// Checks the depth only on Galrotor carriages. V must be floored to 7 to 11, W to 7 to
        /// 16, and other codes are not checked.
        /// </summary>
        public void Validate(Shelf shelf)
        {
            if (shelf.GetSection().Carriage.ShelvingId != "Galrotor")
            {
                return;
            }
            // "W" skips this block and falls through to the check below, while any other code
            // returns. For example, depth 11.8 floors to 11 and passes for "V", while 12.2 floors
            // to 12 and fails for "V" but passes for "W".
            string code = Code;
            if (!(code == VType))
            {
                if (!(code == WType))
                {
                    return;
                }
            }
            else
            {
                if (MathService.Floor(Depth) >= 7f & MathService.Floor(Depth) <= 11f)
                {
                    return;
                }
                MessageManager.Instance.AddError(string.Format(Foundation.Globalization.GetText("Galrotor.ErrorWireBookVW"), Foundation.UnitSystem.Measure.Format(MathService.Floor(Depth))));
                return;
            }
            if (!(MathService.Floor(Depth) >= 7f & MathService.Floor(Depth) <= 16f))
            {
                MessageManager.Instance.AddError(string.Format(Foundation.Globalization.GetText("Galrotor.ErrorWireBookVW"), Foundation.UnitSystem.Measure.Format(MathService.Floor(Depth))));
            }
        }
        /// <summary>
        /// Buckets a floored "W" depth: up to 9 gives 8, up to 12 gives 12, up to 16 gives 16, and
        /// larger gives 0. For example, 10.5 floors to 10 and becomes 12.
        /// </summary>
        private float GetDepth()
        {
            float flooredDepth = MathService.Floor(Depth);
            if (Code == WType)
            {
                if (flooredDepth <= 9f)
                {
                    return 8f;
                }
                if (flooredDepth <= 12f)
                {
                    return 12f;
                }
                if (flooredDepth <= 16f)
                {
                    return 16f;
                }
                return 0f;
            }
            return 0f;
        }
        /// <summary>
        /// Trims the code first, so an empty code gives "WIREB".
        /// </summary>
        private string GetTableMo()
        {
            return "WIREB" + Code.Trim();
        }
        private string GetProductFormat()
        {
            switch (GetTableMo())
            {
                case "WIREB":
                    return "BSL-{0:00}0";
                case "WIREBS":
                    return "L8-9LBWB";
                case "WIREBV":
                    return "L8-12W";
                case "WIREBW":
                    return "L{0:#}W";
                default:
                    return "";
            }
        }
    }
}
