/*
 * Sway brace part for a section. Create builds a brace for the first frame height and another for
 * the second only when that one is at least 48. Calculate maps the brace's height band and width
 * to a product code for the bill of materials. IsSwayBrace decides which positions in a run get a
 * brace: seismic zones 3 and 4 brace every position, zone 2 braces even positions, and every other
 * zone uses a fixed table keyed by the run's count.
 */
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using MoDraw;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Shared
{
    public class SwayBrace : Part
    {
        public override void Calculate(BOM quote)
        {
            var format = GetProductFormat();
            var partCode = GetSwaybraceCode();
            var productCode = BOM.Format(format, partCode, Width);
            quote.AddProduct(1, productCode, "QSXB", PartColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// The section's Height is passed as each brace's width, the frame height as its height,
        /// and -1 as its depth. Frame.GetHeights must return at least one height, because index 0
        /// is read unconditionally.
        /// </summary>
        public static List<SwayBrace> Create(Section section)
        {
            var sectionHeight = section.Height;
            var isBackToBack = section.IsBackToBack();
            var shelfHeight = section.ShelvingHeight.Value;
            var theme = section.GetSystem().GetShelvingColor();
            var frames = FrameService.Build(section.Carriage);
            var swayBraces = new List<SwayBrace>();

            var frameHeights = Frame.GetHeights(shelfHeight, frames.GetMaxFrameHeight());
            swayBraces.Add(CreateSingle(sectionHeight, frameHeights[0], isBackToBack, theme));

            if (frameHeights.Count > 1 && frameHeights[1] >= 48)
            {
                swayBraces.Add(CreateSingle(sectionHeight, frameHeights[1], isBackToBack, theme));
            }

            return swayBraces;
        }

        /// <summary>
        /// Height bands: 31 to 47 gives 24, above 47 up to 71 gives 36, above 71 gives 60, and
        /// anything below 31 gives 0. Example: Height 48 gives 36.
        /// </summary>
        public float GetSwayBraceHeight()
        {
            if (Height >= 31 && Height <= 47)
            {
                return 24;
            }
            if (Height > 47 && Height <= 71)
            {
                return 36;
            }
            if (Height > 71)
            {
                return 60;
            }
            return 0;
        }

        /// <summary>
        /// In zone 2, positions 0, 2, 4 and so on are braced. Other zones use the table, where for
        /// example a count of 5 braces positions 1 and 3.
        /// </summary>
        public static bool IsSwayBrace(int sismicZone, int pos, int count)
        {
            switch (sismicZone)
            {
                case 2:
                    return pos % 2 == 0;
                case 3:
                case 4:
                    return true;
                default:
                    return IsSwayBrace(pos, count);
            }
        }

        private static SwayBrace CreateSingle(float width, float height, bool isBackToBack, string color)
        {
            var swayBrace = new SwayBrace();
            swayBrace.SetSize(width, -1, height);
            swayBrace._isBackToBack = isBackToBack;
            swayBrace.PartColor = color;
            return swayBrace;
        }

        /// <summary>
        /// Counts of 1 and 2 brace only position 0. Counts above 30, or below 1, brace nothing.
        /// </summary>
        private static bool IsSwayBrace(int pos, int count)
        {
            switch (count)
            {
                case 1:
                case 2:
                    return CheckInList(pos, 0);
                case 3:
                    return CheckInList(pos, 1);
                case 4:
                    return CheckInList(pos, 2);
                case 5:
                    return CheckInList(pos, 1, 3);
                case 6:
                    return CheckInList(pos, 1, 4);
                case 7:
                    return CheckInList(pos, 1, 5);
                case 8:
                    return CheckInList(pos, 1, 6);
                case 9:
                    return CheckInList(pos, 1, 4, 7);
                case 10:
                    return CheckInList(pos, 1, 4, 8);
                case 11:
                case 12:
                    return CheckInList(pos, 1, 5, 9);
                case 13:
                    return CheckInList(pos, 1, 4, 8, 11);
                case 14:
                    return CheckInList(pos, 1, 5, 8, 12);
                case 15:
                case 16:
                    return CheckInList(pos, 1, 5, 9, 13);
                case 17:
                case 18:
                    return CheckInList(pos, 1, 5, 8, 11, 15);
                case 19:
                case 20:
                    return CheckInList(pos, 1, 5, 9, 13, 17);
                case 21:
                    return CheckInList(pos, 1, 4, 8, 12, 16, 19);
                case 22:
                    return CheckInList(pos, 1, 5, 9, 12, 16, 20);
                case 23:
                case 24:
                    return CheckInList(pos, 1, 5, 9, 13, 17, 21);
                case 25:
                case 26:
                    return CheckInList(pos, 1, 5, 8, 12, 16, 19, 23);
                case 27:
                case 28:
                    return CheckInList(pos, 1, 5, 9, 13, 17, 21, 25);
                case 29:
                    return CheckInList(pos, 1, 5, 8, 12, 16, 20, 23, 27);
                case 30:
                    return CheckInList(pos, 1, 5, 9, 13, 16, 20, 24, 28);
                default:
                    return false;
            }
        }

        private static bool CheckInList(int value, params int[] values)
        {
            return new List<int>(values).Contains(value);
        }

        /// <summary>
        /// The single- and back-to-back patterns differ only in one segment. BOM.Format fills the
        /// first placeholder with the brace code and the second with Width.
        /// </summary>
        private string GetProductFormat()
        {
            if (!_isBackToBack)
                return "QS.XSBST{0:#}.{1:8TH}.01";

            return "QS.XSBDT{0:#}.{1:8TH}.01";
        }

        /// <summary>
        /// Maps the height band to a code: 24 gives 3, 36 gives 2, 60 gives 1, and no band gives 0.
        /// Example: Height 60 falls in the 36 band, so the code is 2.
        /// </summary>
        private int GetSwaybraceCode()
        {
            switch ((int)GetSwayBraceHeight())
            {
                case 24: return 3;
                case 36: return 2;
                case 60: return 1;
                default: return 0;
            }
        }

        /// <summary>
        /// Set only by CreateSingle, and chooses between the two product formats.
        /// </summary>
        private bool _isBackToBack;
    }
}
