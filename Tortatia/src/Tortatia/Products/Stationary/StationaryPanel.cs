/*
 * Adds the parts for one stationary panel to a BOM, choosing part formats from the shelving name,
 * panel type, face count, depth and whether the panel sits on a carriage. Calculate dispatches on
 * Shelving to the default or Galrotor path, then adds one wood part per sub-panel for wood panels
 * that are not on a carriage. Panels taller than 113 are split into a 96 bottom and a top holding
 * the rest, each handled as its own clone, so the panel being calculated is not changed. An
 * unknown shelving name adds no panel part, only the wood parts.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using System;
using System.Collections.Generic;

namespace Tortatia.Products.Stationary
{
    public class StationaryPanel
    {
        const string SlatWallGalrotorSingleFaceFormat = "APFXS5PPL{0:8TH}.{1:0000_8TH}A";
        const string SlatWallGalrotorDoubleFaceFormat = "APFXD5PPL{0:8TH}.{1:0000_8TH}A";
        const string SlatWallDefaultSingleFaceFormat = "MPFXS5PPL{0:8TH}.{1:0000_8TH}A";
        const string SlatWallDefaultDoubleFaceFormat = "MPFXD5PPL{0:8TH}.{1:0000_8TH}A";
        const string PlainDefaultFormat = "MPFXPL{0:8TH}.{1:0000_8TH}A";

        public string Shelving { get; set; }
        public bool OnCarriage { get; set; }
        public bool DoubleFace { get; set; }
        public TypeEnum Type { get; set; }
        public bool HasWood { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }
        public string Color { get; set; }

        public void Calculate(BOM quote)
        {
            switch (Shelving)
            {
                case "SmartShelf":
                case "Hybria":
                case "Lockers":
                case "4DWideSpanOld":
                case "4DWideSpan":
                    CalculateDefault(quote);
                    break;
                case "Galrotor":
                    CalculateGalrotor(quote);
                    break;
            }

            // Wood is quoted separately from the panel part and never for panels on a carriage. It
            // uses the sub-panel split, so a panel 120 high gets wood parts for 96 and 24.
            if (HasWood && !OnCarriage)
            {
                foreach (var panel in GetSubPanels())
                {
                    panel.CalculateWoodPanel(quote);
                }
            }
        }

        void CalculateWoodPanel(BOM quote)
        {
            // When MoClientAccess.NoWoodPanels is set, no wood part is added.
            if (MoClient.MoClientAccess.NoWoodPanels)
            {
                return;
            }

            var part = BOM.Format("MPWFXL2.{0:8TH}.{1:0000_8TH}", Width, Height);
            quote.AddProduct(1, part, "PANN", Color, MaterialEnum.Normal);
        }

        void CalculateDefault(BOM quote)
        {
            // The default path quotes only panels whose depth is exactly 2.0; any other depth adds
            // nothing here.
            if (Depth != 2.0)
            {
                return;
            }
            var format = GetDefaultFormat();
            var part = BOM.Format(format, Width, Height);
            quote.AddProduct(1, part, "PANN", Color, MaterialEnum.Normal);
        }

        string GetDefaultFormat()
        {
            // The slat wall format is used only when the type is SlatWall and HasSlatWall agrees;
            // otherwise the plain format is used. So a SlatWall panel on a carriage, or on Lockers
            // or 4DWideSpan shelving, quotes as plain.
            if (Type == TypeEnum.SlatWall && HasSlatWall())
            {
                return GetSlatWallFormat();
            }

            return PlainDefaultFormat;
        }

        string GetSlatWallFormat()
        {
            // Galrotor and the other shelving names use separate slat wall formats, each with a
            // single-face and a double-face variant.
            if (Shelving == "Galrotor")
            {
                return DoubleFace ? SlatWallGalrotorDoubleFaceFormat : SlatWallGalrotorSingleFaceFormat;
            }
            return DoubleFace ? SlatWallDefaultDoubleFaceFormat : SlatWallDefaultSingleFaceFormat;
        }

        bool HasSlatWall()
        {
            if (OnCarriage)
            {
                return false;
            }

            return Shelving == "Galrotor" || Shelving == "SmartShelf" || Shelving == "Hybria";
        }

        void CalculateGalrotor(BOM quote)
        {
            // On a carriage, a Galrotor panel goes through the default path instead: it is not
            // split, and it quotes one plain-format part only when its depth is 2.0.
            if (OnCarriage)
            {
                CalculateDefault(quote);
                return;
            }

            foreach (var panel in GetSubPanels())
            {
                panel.CalculateGalrotorDefault(quote);
            }
        }

        void CalculateGalrotorDefault(BOM quote)
        {
            if (OnCarriage)
            {
                return;
            }

            if (Depth == 2.0)
            {
                // At depth 2.0 the WoodOnly and Default types add no panel part. Any depth other
                // than 2.0 goes to CalculateGalrotorOther.
                switch (Type)
                {
                    case TypeEnum.WoodOnly:
                        break;
                    case TypeEnum.Textured:
                        CalculateGalrotorTextured(quote);
                        break;
                    case TypeEnum.Plain:
                        CalculateGalrotorPlain(quote);
                        break;
                    case TypeEnum.SlatWall:
                        CalculateSlatWall(quote);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                CalculateGalrotorOther(quote);
            }
        }

        void CalculateGalrotorTextured(BOM quote)
        {
            if (DoubleFace)
            {
                var product = BOM.Format("240.150P/{0:8TH}.{1:0000_8TH}", Width, Height);
                quote.AddProduct(1, product, "PANN", Color, MaterialEnum.Normal);
            }
            else
            {
                var product = BOM.Format("240.155P/{0:8TH}.{1:0000_8TH}", Width, Height);
                quote.AddProduct(1, product, "PANN", Color, MaterialEnum.Normal);
            }
        }

        void CalculateGalrotorPlain(BOM quote)
        {
            if (DoubleFace)
            {
                var product = BOM.Format("240.150/{0:8TH}.{1:0000_8TH}", Width, Height);
                quote.AddProduct(1, product, "PANN", Color, MaterialEnum.Normal);
            }
            else
            {
                var product = BOM.Format("240.155/{0:8TH}.{1:0000_8TH}", Width, Height);
                quote.AddProduct(1, product, "PANN", Color, MaterialEnum.Normal);
            }
        }

        void CalculateSlatWall(BOM quote)
        {
            // Unlike GetDefaultFormat, no HasSlatWall check is made here; panels on this Galrotor
            // path are already off-carriage.
            var format = GetSlatWallFormat();
            var part = BOM.Format(format, Width, Height);
            quote.AddProduct(1, part, "PANN", Color, MaterialEnum.Normal);
        }

        void CalculateGalrotorOther(BOM quote)
        {
            // Only depth 1.5 is quoted here, so a Galrotor panel whose depth is neither 2.0 nor
            // 1.5 adds no panel part.
            if (Depth != 1.5)
            {
                return;
            }

            if (DoubleFace)
            {
                // Height is placed before Width in this part code; the other formats put Width
                // first.
                var part = BOM.Format("EPAD{1:00}{0:00+-1}-PAT", Width, Height);
                quote.AddProduct(1, part, "PANN", Color, MaterialEnum.Normal);
            }
            else
            {
                var part = BOM.Format("EPAS{1:00}{0:00+-1}-PAT", Width, Height);
                quote.AddProduct(1, part, "PANN", Color, MaterialEnum.Normal);
            }
        }

        IEnumerable<StationaryPanel> GetSubPanels()
        {
            // A panel taller than 113 becomes a 96 bottom and a top holding the rest, so 120 gives
            // 96 and 24. At 113 or less, one unchanged clone is yielded.
            if (Height > 113.0)
            {
                yield return Clone().Transform(bottomPanel =>
                {
                    bottomPanel.Height = 96.0;
                });
                yield return Clone().Transform(topPanel =>
                {
                    topPanel.Height = Height - 96.0;
                });
            }
            else
            {
                yield return Clone();
            }
        }

        /// <summary>
        /// Changes and returns the same instance so a clone can be adjusted inline; a null action
        /// leaves it unchanged.
        /// </summary>
        StationaryPanel Transform(Action<StationaryPanel> action)
        {
            if (action != null)
            {
                action(this);
            }
            return this;
        }

        /// <summary>
        /// Copies every property, so sub-panels can change Height without touching the panel being
        /// calculated.
        /// </summary>
        StationaryPanel Clone()
        {
            return new StationaryPanel
            {
                Shelving = Shelving,
                OnCarriage = OnCarriage,
                DoubleFace = DoubleFace,
                Type = Type,
                HasWood = HasWood,
                Width = Width,
                Height = Height,
                Depth = Depth,
                Color = Color,
            };
        }

        public enum TypeEnum
        {
            Default,
            Plain,
            Textured,
            WoodOnly,
            SlatWall
        }
    }
}
