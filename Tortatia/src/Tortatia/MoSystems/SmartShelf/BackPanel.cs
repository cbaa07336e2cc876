/*
 * Works out the back panel parts a shelving section puts on a bill of materials. Calculate splits
 * the panel height into one or two pieces and, for each piece, adds one product whose code depends
 * on the panel type and on which side of the run the panel sits. Back-to-back panels of every type
 * share one flat code built from the section width plus 1.25. Width and PanelHeight are derived on
 * each read from the settable properties, so those properties must be set before Calculate. Wood
 * adds its own lines once for the whole panel.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.FullBack;
using System.Collections.Generic;

namespace Tortatia.MoSystems.SmartShelf
{
    [Utils.Serializer.ExcludeClass]
    public class BackPanel
    {
        /// <summary>
        /// Computed from PanelType, FullBackSide and SectionWidth on every read; see GetWidth.
        /// </summary>
        public float Width
        {
            get
            {
                return GetWidth();
            }
        }

        public float PanelHeight
        {
            get
            {
                return GetPanelHeight();
            }
        }

        public PanelTypeEnum PanelType { get; set; }

        public FullBackSideEnum FullBackSide { get; set; }

        public float SectionWidth { get; set; }

        public float ShelvingHeight { get; set; }

        public float ExtraHeight { get; set; }

        public string PanelColor { get; set; }

        public string ShelvingColor { get; set; }

        public bool HasWood { get; set; }

        /// <summary>
        /// Adds one product per height piece, and a PanelType outside the three listed cases adds
        /// nothing for that piece. Wood lines come after all pieces and use the full PanelHeight,
        /// not the split pieces.
        /// </summary>
        public void Calculate(BOM quote)
        {
            foreach (float eachHeight in GetHeights(PanelHeight, FullBackSide))
            {
                switch (PanelType)
                {
                    case Tortatia.MoSystems.SmartShelf.BackPanel.PanelTypeEnum.Old:
                        CalculateOld(quote, eachHeight);
                        break;

                    case Tortatia.MoSystems.SmartShelf.BackPanel.PanelTypeEnum.Default:
                        CalculateDefault(quote, eachHeight);
                        break;

                    case Tortatia.MoSystems.SmartShelf.BackPanel.PanelTypeEnum.Flat:
                        CalculateFlat(quote, eachHeight);
                        break;
                }
            }
            if (HasWood)
            {
                CalculateWood(quote);
            }
        }

        private void CalculateDefault(BOM quote, float height)
        {
            switch (FullBackSide)
            {
                case FullBackSideEnum.Left:
                case FullBackSideEnum.Right:
                case FullBackSideEnum.Center:
                case FullBackSideEnum.Unique:
                    // Shared by all four single-side values, so the side changes only the width,
                    // not the code pattern.
                    quote.AddProduct(1, BOM.Format("QS.BP{0:8TH}.{1:0000_8TH}A.01", Width, height), "DOS", PanelColor, MoMoney.Material.MaterialEnum.Normal);
                    break;

                case FullBackSideEnum.BackToBack:
                    CalculateFlatBackToBack(quote, height);
                    break;
            }
        }

        private void CalculateFlatBackToBack(BOM quote, float height)
        {
            // Ignores Width: back-to-back panels use SectionWidth + 1.25, the same width a flat
            // panel gets. For example, a section width of 36 gives 37.25.
            float actualWidth = SectionWidth + 1.25f;
            // Colored with ShelvingColor rather than PanelColor, unlike the single-side codes.
            quote.AddProduct(1, BOM.Format("QS.FLATBP.{0:NNDDD}.{1:NNNDDD}", actualWidth, height), "DOS", ShelvingColor, MoMoney.Material.MaterialEnum.Normal);
        }

        private void CalculateFlat(BOM quote, float height)
        {
            switch (FullBackSide)
            {
                case FullBackSideEnum.Left:
                case FullBackSideEnum.Right:
                case FullBackSideEnum.Center:
                case FullBackSideEnum.Unique:
                    quote.AddProduct(1, BOM.Format("QS.FLATBP.{0:NNDDD}.{1:NNNDDD}", Width, height), "DOS", PanelColor, MoMoney.Material.MaterialEnum.Normal);
                    break;

                case FullBackSideEnum.BackToBack:
                    CalculateFlatBackToBack(quote, height);
                    break;
            }
        }

        /// <summary>
        /// Each side gets its own code prefix here, while the other two panel types share one
        /// pattern across sides.
        /// </summary>
        private void CalculateOld(BOM quote, float height)
        {
            switch (FullBackSide)
            {
                case FullBackSideEnum.Left:
                    quote.AddProduct(1, BOM.Format("QS.BPL/{0:8TH}.{1:000}", Width, height), "DOS", PanelColor, MoMoney.Material.MaterialEnum.Normal);
                    break;

                case FullBackSideEnum.Right:
                    quote.AddProduct(1, BOM.Format("QS.BPR/{0:8TH}.{1:000}", Width, height), "DOS", PanelColor, MoMoney.Material.MaterialEnum.Normal);
                    break;

                case FullBackSideEnum.Center:
                    quote.AddProduct(1, BOM.Format("QS.BPC/{0:8TH}.{1:000}", Width, height), "DOS", PanelColor, MoMoney.Material.MaterialEnum.Normal);
                    break;

                case FullBackSideEnum.Unique:
                    quote.AddProduct(1, BOM.Format("QS.BPU/{0:8TH}.{1:000}", Width, height), "DOS", PanelColor, MoMoney.Material.MaterialEnum.Normal);
                    break;

                case FullBackSideEnum.BackToBack:
                    CalculateFlatBackToBack(quote, height);
                    break;
            }
        }

        private void CalculateWood(BOM quote)
        {
            // Twelve of this part are added whenever HasWood is set, before the check below can
            // skip the wood panel itself.
            quote.AddProduct(12, "D18.053.254", "", "", MoMoney.Material.MaterialEnum.Normal);
            // The wood panel line is left out when the client access setting is on, but the twelve
            // parts above stay on the bill.
            if (MoClient.MoClientAccess.NoWoodPanels)
            {
                return;
            }
            quote.AddProduct(1, BOM.Format("MPFXWL{0:8TH}.{1:0000_8TH}", Width, PanelHeight), "DOS", "", MoMoney.Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// Back-to-back panels may reach 119 before splitting and other sides 117; both split at a
        /// base of 96.
        /// </summary>
        private static IEnumerable<float> GetHeights(float height, FullBackSideEnum fullBackSide)
        {
            if (fullBackSide == FullBackSideEnum.BackToBack)
            {
                return GetHeights(height, 119f, 96f);
            }
            return GetHeights(height, 117f, 96f);
        }

        /// <summary>
        /// Above maxFrameHeight, the height becomes a baseFrameHeight piece plus the remainder, so
        /// 130 on a single side gives 96 and 34. A height equal to the limit stays whole. For
        /// back-to-back, 118 stays one piece, while a single side would split it into 96 and 22.
        /// </summary>
        private static IEnumerable<float> GetHeights(float panelHeight, float maxFrameHeight, float baseFrameHeight)
        {
            if (panelHeight > maxFrameHeight)
            {
                float extraHeight = panelHeight - baseFrameHeight;
                yield return baseFrameHeight;
                yield return extraHeight;
            }
            else
            {
                yield return panelHeight;
            }
        }

        /// <summary>
        /// Flat panels are SectionWidth + 1.25 on any side. Otherwise, left and right add 0.625,
        /// unique adds 1.25, and center and back-to-back use the section width as is, so 36 on the
        /// left gives 36.625. An undefined side value gives 0.
        /// </summary>
        private float GetWidth()
        {
            if (PanelType == Tortatia.MoSystems.SmartShelf.BackPanel.PanelTypeEnum.Flat)
            {
                return SectionWidth + 1.25f;
            }
            switch (FullBackSide)
            {
                case FullBackSideEnum.Left:
                    return SectionWidth + 0.625f;

                case FullBackSideEnum.Right:
                    return SectionWidth + 0.625f;

                case FullBackSideEnum.Center:
                    return SectionWidth;

                case FullBackSideEnum.Unique:
                    return SectionWidth + 1.25f;

                case FullBackSideEnum.BackToBack:
                    return SectionWidth;

                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Flat panels cover only ShelvingHeight, while the other types add ExtraHeight on top, for
        /// example 84 + 12 = 96.
        /// </summary>
        private float GetPanelHeight()
        {
            if (PanelType == Tortatia.MoSystems.SmartShelf.BackPanel.PanelTypeEnum.Flat)
            {
                return ShelvingHeight;
            }
            return ExtraHeight + ShelvingHeight;
        }

        public enum PanelTypeEnum
        {
            Old,
            Default,
            Flat
        }
    }
}
