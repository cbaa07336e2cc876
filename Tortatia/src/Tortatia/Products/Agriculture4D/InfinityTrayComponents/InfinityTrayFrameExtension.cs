/*
 * A frame section that stands on a standard frame. It keeps InfinityTrayFrameStandard's behavior
 * but overrides four things: the foot, the quote line, the braces and the tie bars.
 * InfinityTrayFrame creates it with Height set to the total minus 96 or 120. The brace and tie-bar
 * layouts exist only for exact heights from 36 to 120 in steps of 12.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
    public class InfinityTrayFrameExtension : InfinityTrayFrameStandard
    {
        /// <summary>
        /// Never has a foot, since InfinityTrayFrame stacks it on top of a standard frame.
        /// </summary>
        public override bool HasFoot { get => false; }

        public override void Calculate(MoMoney.BOM quote)
        {
            // Adds one part per extension, with a code built by BOM.Format from Width and Height
            // and colored with the frame's Color.
            var product = MoMoney.BOM.Format("4D.106.{0:8TH}.{1:0000_8TH}", Width, Height);
            quote.AddProduct(1, product, "", Color, MoMoney.Material.MaterialEnum.Normal);
        }

        protected override IEnumerable<Brace> GetBraces()
        {
            // Height is a double, so each case matches only that exact value; for example 48
            // yields one brace, while 50 or 37.5 fall through to the empty array.
            switch (Height)
            {
                case 36:
                    return GetBracesExtension36();
                case 48:
                    return GetBracesExtension48();
                case 60:
                    return GetBracesExtension60();
                case 72:
                    return GetBracesExtension72();
                case 84:
                    return GetBracesExtension84();
                case 96:
                    return GetBracesExtension96();
                case 108:
                    return GetBracesExtension108();
                case 120:
                    return GetBracesExtension120();

            }
            // Heights with no layout get no braces at all.
            return new Brace[] { };
        }

        IEnumerable<Brace> GetBracesExtension36()
        {
            yield return CreateBrace(14.151, 12.951, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension48()
        {
            yield return CreateBrace(14.284, 24.321, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension60()
        {
            // From 60 upward every height uses this same single brace.
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension72()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension84()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension96()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension108()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }
        IEnumerable<Brace> GetBracesExtension120()
        {
            yield return CreateBrace(14.352, 30.145, Brace.AngleEnum.Left);
        }

        protected override IEnumerable<TieBar> GetTieBars()
        {
            // Same exact-height matching as GetBraces; any other height gets no tie bars.
            switch (Height)
            {
                case 36:
                    return GetTieBarsExtension36();
                case 48:
                    return GetTieBarsExtension48();
                case 60:
                    return GetTieBarsExtension60();
                case 72:
                    return GetTieBarsExtension72();
                case 84:
                    return GetTieBarsExtension84();
                case 96:
                    return GetTieBarsExtension96();
                case 108:
                    return GetTieBarsExtension108();
                case 120:
                    return GetTieBarsExtension120();
            }
            return new TieBar[] { };
        }

        IEnumerable<TieBar> GetTieBarsExtension36()
        {
            // Every layout starts with a tie bar at 8; for 36 and 48 the second one is at Height
            // itself.
            yield return CreateTieBar(8);
            yield return CreateTieBar(36);
        }

        IEnumerable<TieBar> GetTieBarsExtension48()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(48);
        }

        IEnumerable<TieBar> GetTieBarsExtension60()
        {
            yield return CreateTieBar(8);
            // From 60 up the second tie bar is fixed at 54; 84, 96 and 108 add one at Height minus
            // 8, and 120 adds both 100 and 112.
            yield return CreateTieBar(54);
        }

        IEnumerable<TieBar> GetTieBarsExtension72()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
        }

        IEnumerable<TieBar> GetTieBarsExtension84()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(76);
        }

        IEnumerable<TieBar> GetTieBarsExtension96()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(88);
        }

        IEnumerable<TieBar> GetTieBarsExtension108()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(100);
        }

        IEnumerable<TieBar> GetTieBarsExtension120()
        {
            yield return CreateTieBar(8);
            yield return CreateTieBar(54);
            yield return CreateTieBar(100);
            yield return CreateTieBar(112);
        }
    }
}
