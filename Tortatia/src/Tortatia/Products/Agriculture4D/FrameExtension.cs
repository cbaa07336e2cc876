/*
 * Describes the upper piece stacked on a standard frame. It reuses FrameStandard's uprights and
 * drawing, but has no foot, its own part number, and its own brace and tie-bar tables. Because
 * HasFoot is false, FullHeight equals Height, and CreateBrace and CreateTieBar add no foot offset.
 * Positions here are therefore measured from the extension's own base. Braces and tie bars are
 * chosen by exact Height, in steps of 12 from 36 to 120.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class FrameExtension : FrameStandard
    {
        /// <summary>
        /// FrameStandard reads this when building uprights, computing FullHeight and offsetting
        /// braces and tie bars.
        /// </summary>
        public override bool HasFoot => false;

        public override void Calculate(BOM quote)
        {
            // One extension is quoted per call, with a part number built from Width and Height.
            var number = BOM.Format("4D.106.{0:8TH}.{1:0000_8TH}", Width, Height);
            quote.AddProduct(1, number, string.Empty, Color, Material.MaterialEnum.Normal);
        }

        protected override IEnumerable<Brace> GetBraces()
        {
            // The switch compares the double Height exactly, so a height such as 44 matches no
            // case and falls through to an empty array.
            switch (Height)
            {
                case 36: return GetBracesExtension36();
                case 48: return GetBracesExtension48();
                case 60: return GetBracesExtension60();
                case 72: return GetBracesExtension72();
                case 84: return GetBracesExtension84();
                case 96: return GetBracesExtension96();
                case 108: return GetBracesExtension108();
                case 120: return GetBracesExtension120();
            }

            return new Brace[0];
        }

        private IEnumerable<Brace> GetBracesExtension36()
        {
            // Arguments are the vertical position above the extension base and the brace height; all
            // extension braces lean left.
            yield return CreateBrace(14.151, 12.951, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension48()
        {
            yield return CreateBrace(14.284, 24.321, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension60()
        {
            // Sizes 60 to 84 use the same single brace. Sizes 96 and up add a second brace about
            // 46 higher.
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension72()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension84()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension96()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
            // At 96 the upper brace is shorter (18.634) than the 30.145 used at 108 and 120.
            yield return CreateBrace(60.218, 18.634, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension108()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
            yield return CreateBrace(60.353, 30.145, Brace.AngleEnum.Left);
        }

        private IEnumerable<Brace> GetBracesExtension120()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
            yield return CreateBrace(60.353, 30.145, Brace.AngleEnum.Left);
        }

        protected override IEnumerable<TieBar> GetTieBars()
        {
            // This uses the same exact-height matching as GetBraces, so unmatched heights get no
            // tie bars.
            switch (Height)
            {
                case 36: return GetTieBarsExtension36();
                case 48: return GetTieBarsExtension48();
                case 60: return GetTieBarsExtension60();
                case 72: return GetTieBarsExtension72();
                case 84: return GetTieBarsExtension84();
                case 96: return GetTieBarsExtension96();
                case 108: return GetTieBarsExtension108();
                case 120: return GetTieBarsExtension120();
            }

            return new TieBar[0];
        }

        private IEnumerable<TieBar> GetTieBarsExtension36()
        {
            // The lowest tie bar sits at 8 on every extension size, one more than the 7 used on
            // standard frames. CreateTieBar subtracts CrossBarHeight and there is no foot, so this
            // bar spans 6.734 to 8 above the extension base.
            yield return CreateTieBar(8);
            yield return CreateTieBar(36);
        }

        private IEnumerable<TieBar> GetTieBarsExtension48()
        {
            yield return CreateTieBar(8);
            // On the shorter sizes the top tie bar sits at the full height (36 or 48), so its top
            // edge is level with Height.
            yield return CreateTieBar(48);
        }

        private IEnumerable<TieBar> GetTieBarsExtension60()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
        }

        private IEnumerable<TieBar> GetTieBarsExtension72()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
        }

        private IEnumerable<TieBar> GetTieBarsExtension84()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            // From 84 up, a third bar is added 8 below the top: 76 for 84, 88 for 96 and 100 for
            // 108. Size 120 keeps 100 and adds 112, again 8 below the top.
            yield return CreateTieBar(76);
        }

        private IEnumerable<TieBar> GetTieBarsExtension96()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(88);
        }

        private IEnumerable<TieBar> GetTieBarsExtension108()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(100);
        }

        private IEnumerable<TieBar> GetTieBarsExtension120()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(100);
            yield return CreateTieBar(112);
        }
    }
}
