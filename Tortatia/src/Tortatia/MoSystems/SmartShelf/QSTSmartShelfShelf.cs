/*
 * Describes shelves for this shelving system: what each adds to a bill of materials, which support
 * options and accessory choices it offers, how its product code is built, and how it is drawn in
 * 2D and 3D. SmartShelfShelf holds the shared logic. QSTSmartShelfShelf sets a fixed name, a 0.75
 * thickness and 8th-format codes in its constructor. Its Configure may rewrite the support option
 * in place, and it renders as a plain slab. Most 3D helpers span the section Height less 1.25
 * starting at 0.625, which is the same 1.25 reduction GetRealShelfWidth applies.
 */
using System;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using ProductsNET;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSTSmartShelfShelf : SmartShelfShelf
    {
        public const string Id = "QST";

        public QSTSmartShelfShelf()
        {
            // With Format8th set, ProductCode formats width and depth through BOM.Format's 8TH
            // format instead of as two-digit numbers.
            Format8th = true;
            PrivateName = "QST Top Shelf";
            PrivateShortName = Id;
            PrivateDescription = "TOP SHELF";
            PrivateThickness = 0.75f;
        }

        public override void Calculate(BOM BOM, Section Section)
        {
            // Unlike the base Calculate, the color comes straight from the system's shelving color
            // rather than from GetColor(section).
            BOM.AddProduct(1, ProductCode(), GetInstallationCode(Section), Section.GetSystem().GetShelvingColor(),
                Material.MaterialEnum.Normal);
        }

        public override void Configure(Section section, ShelfSupportOption supportOption)
        {
            // Reads the shelving height and welded-frame flag from the section; the private
            // overload may overwrite fields of supportOption, so the caller's object changes.
            Configure(supportOption, section.ShelvingHeight.Value, section.GetSystem().GeneralOption.WeldedFrames);
        }

        public override IProduct2 CreateProduct()
        {
            AlsaRo.SmartShelf.QST qst = new AlsaRo.SmartShelf.QST();
            // Sizes the product from the attached Shelf, then sets its wire book option from the
            // shelf's current wire book support state, count and choice.
            qst.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            qst.WireBookOption.Configure(Shelf.HasWireBookSupport(), Shelf.WireBookSupportOption.Count,
                Shelf.WireBookSupportOption.Choice);
            return qst;
        }

        public override Utils.Core.GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            Utils.Core.GenericCollection<ShelfSupportOption> options =
                new Utils.Core.GenericCollection<ShelfSupportOption>();
            options.Add(ShelfSupportOption.BackToBackSupported());
            options.Add(ShelfSupportOption.BackToBackHooked());
            // Differs from the base list only by also offering FullDepthHooked.
            options.Add(ShelfSupportOption.FullDepthHooked());
            options.Add(ShelfSupportOption.FullDepthSupported18());
            options.Add(ShelfSupportOption.FullDepthSupported20());
            options.Add(ShelfSupportOption.CabinetStyleHooked());
            return options;
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        public override bool HasWireBookSupportOption()
        {
            return true;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());

            RenderPlainShelf(drawer);
        }

        protected override string ProductCode()
        {
            return base.ProductCode();
        }

        private void Configure(ShelfSupportOption supportOption, float shelvingHeight, bool isWelded)
        {
            if (HasIndustrialDrawers())
            {
                // When industrial drawers are present, the option takes the supported variant with
                // the same FullDepth value; Copy receives whatever GetCompatibleSupportedVersion
                // finds, including null if no option matches.
                supportOption.Copy(GetCompatibleSupportedVersion(supportOption));
            }
            else if (!SmartShelfShelving.IsShelvingHeight3X(shelvingHeight) | isWelded)
            {
                // The bitwise | evaluates both tests; either a shelving height that is not 3X or
                // welded frames forces the hooked variant. For example, FullDepthSupported20 on
                // welded frames takes FullDepthHooked's values.
                ShelfSupportOption copy = supportOption.FullDepth
                    ? ShelfSupportOption.FullDepthHooked()
                    : ShelfSupportOption.BackToBackHooked();
                // Fields are assigned one by one onto the existing object, so every holder of
                // supportOption sees the change.
                supportOption.SupportType = copy.SupportType;
                supportOption.FullDepth = copy.FullDepth;
                supportOption.SlotSize = copy.SlotSize;
                supportOption.HasGauge = copy.HasGauge;
                supportOption.Gauge = copy.Gauge;
            }
        }

        public override bool HasCustomShelfSupportOption()
        {
            return true;
        }
    }

    /// <summary>
    /// Base shelf for this system: builds product and accessory codes, lists options, computes the
    /// drawing zone, and provides 2D and 3D drawing helpers that subclasses combine in their Render
    /// overrides.
    /// </summary>
    public class SmartShelfShelf : AbstractShelf
    {
        /// <summary>
        /// Single instances, resized on every render call, so these two fields hold only the size
        /// from the latest call.
        /// </summary>
        private readonly QSSBS slottedBackStop = new QSSBS();
        private readonly QSCSH slottedShelf = new QSCSH();
        protected bool Format8th;

        public SmartShelfShelf()
        {
            // Every shelf of this family starts with the label holder option.
            ShelfOptions.Add(LabelHolderShelfOption.Instance);
        }

        public override void Calculate(BOM quote, Section section)
        {
            quote.AddProduct(1, ProductCode(), GetInstallationCode(section), GetColor(section),
                Material.MaterialEnum.Normal);
        }

        public override void CalculateDividers(BOM quote, Shelf shelf, float depth, float height, string install,
            string color)
        {
            // The divider code puts height first, then depth, after "QS.DIV".
            quote.AddProduct(1, BOM.Format("QS.DIV{0:#}/{1:#}", height, depth), install, color,
                Material.MaterialEnum.Normal);
        }

        public override System.Collections.Generic.IEnumerable<float> GetAvailableDepths()
        {
            // Yields whole-inch depths from 1 to 36, 36 values in all.
            for (float depth = 1; depth <= 36; depth++)
            {
                yield return depth;
            }
        }

        public override Utils.Core.GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            Utils.Core.GenericCollection<ShelfSupportOption> options =
                new Utils.Core.GenericCollection<ShelfSupportOption>();
            options.Add(ShelfSupportOption.BackToBackSupported());
            options.Add(ShelfSupportOption.BackToBackHooked());
            options.Add(ShelfSupportOption.FullDepthSupported18());
            options.Add(ShelfSupportOption.FullDepthSupported20());
            options.Add(ShelfSupportOption.CabinetStyleHooked());
            return options;
        }

        public override System.Collections.Generic.Dictionary<string, string> GetBookSupportChoices()
        {
            System.Collections.Generic.Dictionary<string, string> options =
                new System.Collections.Generic.Dictionary<string, string>();
            options.Add("QS.BKSP6", "QS.BKSP6 Plain base 6\"");
            options.Add("QS.BKSP9", "QS.BKSP9 Plain base 9\"");
            options.Add("QS.BKSPC6", "QS.BKSPC6 Cork buttom 6\"");
            options.Add("QS.BKSPC9", "QS.BKSPC9 Cork buttom 9\"");
            options.Add("QS.BKSPM6", "QS.BKSPM6 Magnetic 6\"");
            options.Add("QS.BKSPM9", "QS.BKSPM9 Magnetic 9\"");
            return options;
        }

        public override PointF GetCommentPoint()
        {
            // Places the comment 5 units in and 0.125 below the top of the shelf thickness.
            return new PointF(5, Thickness - 0.125f);
        }

        public override System.Collections.Generic.Dictionary<string, string> GetDividerOptions()
        {
            System.Collections.Generic.Dictionary<string, string> options =
                new System.Collections.Generic.Dictionary<string, string>();
            options.Add("6", "6\" QS.DIV6");
            options.Add("9", "9\" QS.DIV9");
            return options;
        }

        public override float GetRealShelfWidth(float width)
        {
            // Removes 0.625 from each side, so 36 gives 34.75.
            return width - 1.25f;
        }

        public virtual string GetShelfCode(Section section)
        {
            return ShortName;
        }

        public override System.Collections.Generic.Dictionary<string, string> GetWireBookSupportChoices(
            ShelfSupport.SupportType supportType)
        {
            System.Collections.Generic.Dictionary<string, string> options =
                new System.Collections.Generic.Dictionary<string, string>();
            // Only HOOKED produces choices, and the first has a blank key; SUPPORTED and any other
            // type return an empty dictionary.
            switch (supportType)
            {
                case ShelfSupport.SupportType.HOOKED:
                    options.Add(" ", " ");
                    options.Add("W", "W Type");
                    options.Add("V", "V Type");
                    break;
                case ShelfSupport.SupportType.SUPPORTED:
                default:
                    break;
            }

            return options;
        }

        public override bool HasBookSupportOption()
        {
            return !IsDrawer();
        }

        public override bool HasReferenceShelfOption()
        {
            return true;
        }

        public override bool HasWireBookSupportOption()
        {
            return !IsDrawer();
        }

        public override System.Drawing.RectangleF GetZone(bool isSide)
        {
            // The zone is 1 wide, and its height is the largest of four candidates. For example,
            // with a center back stop on a non-full-depth shelf of thickness 0.75, BACK_HEIGHT is
            // 6.25.
            float WIDTH = Thickness + ExtraZoneThickness;
            float BACK_HEIGHT = Thickness + GetBackHeight();
            float FRONT_STOP_HEIGHT = GetFrontStopHeight();
            // Dividers count only in the front view, not in the side view.
            float DIVIDER_HEIGHT = HasDividers && !isSide ? GetDividerHeight() : 0;
            float height = Math.Max(WIDTH, BACK_HEIGHT);
            height = Math.Max(height, FRONT_STOP_HEIGHT);
            height = Math.Max(height, DIVIDER_HEIGHT);
            return new RectangleF(0, 0, 1, height);
        }

        protected override string ProductCode()
        {
            string prefix = GetPrefix();
            string suffix = SmartShelfShelving.GetSuffix(PrivateShortName, Shelf);

            if (Format8th)
            {
                // Subclasses such as QST reach this branch by setting Format8th in their
                // constructor.
                return BOM.Format("{0}{1:8TH}.{2:8TH}{3}", prefix, Shelf.Width, Shelf.Depth, suffix);
            }

            // Uses two-digit fields, so width 12 and depth 9 give prefix + "1209" + suffix.
            return string.Format("{0}{1:00}{2:00}{3}", prefix, Shelf.Width, Shelf.Depth, suffix);
        }

        protected string GetPrefixWith2Folds()
        {
            // Hooked shelves 20 or deeper take the "2B" prefix, so "QST" becomes "QST2B" at depth
            // 20 and stays "QST" at 19.
            if (Shelf.IsHooked && Shelf.Depth >= 20)
            {
                return PrivateShortName + "2B";
            }


            return PrivateShortName;
        }

        protected virtual string GetPrefix()
        {
            return PrivateShortName;
        }

        protected void DrawSideBackStop(Foundation.Canvas.IGraphics2D drawer, float x, float y, float width, float depth,
            bool slotted)
        {
            // The back stop is drawn above the shelf thickness at GetBackHeight, which is 0 when
            // there is no center back stop.
            DrawSideBase(drawer, x, y + Thickness, width, GetBackHeight());

            if (slotted)
            {
                // The slots fill the top 1 unit of the back stop.
                DrawSlots(drawer, x, y + Thickness + GetBackHeight() - 1f, width, 1f, 1f);
            }
        }

        protected void DrawSideEndDividers(Foundation.Canvas.IGraphics2D drawer, float x, float y, float width)
        {
            // Two 0.125-wide, 6-tall end dividers; the right one starts at width - 0.875, so both
            // sit 0.75 in from their edge.
            drawer.DrawRectangle(x + 0.75f, y + Thickness, 0.125f, 6f, Color.Black, Color.Black);
            drawer.DrawRectangle(x + width - 0.875f, y + Thickness, 0.125f, 6f, Color.Black, Color.Black);
        }

        protected float GetBackHeight()
        {
            // Without a center back stop the back height is 0, so GetZone and DrawSideBackStop add
            // nothing.
            if (!HasCenterBackStop)
            {
                return 0;
            }

            // With no attached shelf, the non-full-depth height of 5.5 is used.
            if (Shelf == null)
            {
                return 5.5f;
            }
            else if (!Shelf.GetShelfSupportOption().FullDepth)
            {
                return 5.5f;
            }
            else
            {
                // Full-depth shelves use the lower back height of 4.1875.
                return 4.8125f - 0.625f;
            }
        }

        protected virtual string GetInstallationCode(Section section)
        {
            // Default installation code; subclasses may override it.
            return "SMART";
        }

        protected void RenderBackFoam(IDrawer3D drawer, float y, float depth)
        {
            // Save and Restore keep the gray foam material from carrying over to later drawing.
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.Gray);
            // Foam blocks go every 3 units, downward from Width - 4 while the position stays at
            // least 0. Width 12 gives positions 8, 5 and 2, so three blocks.
            for (float i = Shelf.Width - 4; i >= 0; i -= 3)
            {
                drawer.DrawCube(0, i + 0.625f, y + 0.25f, depth, 2, 4);
            }
            
            drawer.Restore();
        }

        protected void RenderBaseFoam(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.Gray);
            // A 0.25-thick foam layer sits on top of the shelf, inset 0.625 on each side.
            drawer.DrawCube(0, 0.625d, Thickness, Shelf.Depth, Shelf.Width - 1.25f, 0.25f);
            drawer.Restore();
        }

        protected void RenderDividers(IDrawer3D drawer)
        {
            if (!HasDividers)
            {
                return;
            }

            Tortatia.Products.Shared.QSDIV divider = new Tortatia.Products.Shared.QSDIV();
            divider.SetSize(-1, Shelf.Depth, Shelf.GetDividerHeight());
            System.Collections.Generic.List<float>
                positions = GetDividersPositions(Shelf.GetSection().Height - 1.25f, Shelf.DividerOption.Count);
            foreach (float position in positions)
            {
                divider.Render(drawer, 0, 0.625f + position, Thickness);
            }
        }

        protected void RenderHeavySupports(IDrawer3D drawer)
        {
            // Two 1.2 square rails hang 0.5 below the shelf, one 0.25 from the front and one 0.25
            // from the back.
            drawer.DrawCube(0.25f, 0.625f, -0.5f, 1.2f, Shelf.GetSection().Height - 1.25f, 1.2f);
            drawer.DrawCube(Shelf.Depth - 1.2f - 0.25f, 0.625f, -0.5f, 1.2f, Shelf.GetSection().Height - 1.25f,
                1.2f);
        }

        protected void RenderPlainBackStop(IDrawer3D drawer)
        {
            // The bitwise & evaluates both sides; a full-depth double-face shelf puts its back
            // stop at the single-face shelf depth instead of at 0.
            if (Shelf.GetShelfSupportOption().FullDepth & Shelf.GetSection().Carriage.IsDoubleFace)
            {
                drawer.DrawCube(Shelf.GetSection().GetShelfDepth(false), 0.625f, Thickness, 0.1f,
                    Shelf.GetSection().Height - 1.25f, 5.5f);
            }
            else
            {
                drawer.DrawCube(0, 0.625f, Thickness, 0.1f, Shelf.GetSection().Height - 1.25f, 5.5f);
            }
        }

        protected void RenderPlainShelf(IDrawer3D drawer)
        {
            drawer.DrawCube(0, 0.625, 0, Shelf.Depth, Shelf.GetSection().Height - 1.25f, Thickness);
        }

        protected void RenderSideDividers(IDrawer3D drawer)
        {
            Tortatia.Products.Shared.QSDIV divider = new Tortatia.Products.Shared.QSDIV();
            divider.SetSize(-1, Shelf.Depth, 6);

            divider.Render(drawer, 0, 0.625f, 0);
            divider.Render(drawer, 0, Shelf.GetSection().Height - 0.625f, 0);
        }

        protected void RenderSlottedBackStop(IDrawer3D drawer)
        {
            if (Shelf.GetShelfSupportOption().FullDepth & Shelf.GetSection().Carriage.IsDoubleFace)
            {
                // Both branches use the same size and differ only in the depth offset.
                slottedBackStop.SetSize(Shelf.GetSection().Height - 1.25f, Shelf.Depth, 5.5f);

                slottedBackStop.Render(drawer, Shelf.GetSection().GetShelfDepth(false), 0.625f, 0);
            }
            else
            {
                slottedBackStop.SetSize(Shelf.GetSection().Height - 1.25f, Shelf.Depth, 5.5f);

                slottedBackStop.Render(drawer, 0, 0.625f, 0);
            }
        }

        protected void RenderSlottedShelf(IDrawer3D drawer)
        {
            slottedShelf.SetSize(Shelf.GetSection().Height - 1.25f, Shelf.Depth, Thickness);

            slottedShelf.Render(drawer, 0, 0.625f, 0);
        }

        protected void CalculatePlainCenterBackStop(BOM quote, Section section)
        {
            string color = section.GetSystem().GetShelvingColor();

            // Full-depth double-face shelves use a code based on whole-number width, so 36.5 gives
            // "QS.SBFNS/36". Other shelves use an 8th-format cut length.
            if (Shelf.GetShelfSupportOption().FullDepth && section.IsDoubleFace())
            {
                quote.AddProduct(1, string.Format("QS.SBFNS/{0}", Math.Floor(Shelf.Width)), "", color,
                    Material.MaterialEnum.Normal);
            }
            else
            {
                string cutLength = BOM.Format("QS.SBSNS.{0:8TH}", Shelf.Width);
                quote.AddProduct(1, cutLength, "", color, Material.MaterialEnum.Normal);
            }
        }

        protected void CalculateSlottedCenterBackStop(BOM quote, Section section)
        {
            string color = section.GetSystem().GetShelvingColor();

            // Same rule as the plain version, with the slotted codes.
            if (Shelf.GetShelfSupportOption().FullDepth && section.IsDoubleFace())
            {
                quote.AddProduct(1, string.Format("QS.SBF/{0}", Math.Floor(Shelf.Width)), "", color,
                    Material.MaterialEnum.Normal);
            }
            else
            {
                string cutLength = BOM.Format("QS.SBS.{0:8TH}", Shelf.Width);
                quote.AddProduct(1, cutLength, "", color, Material.MaterialEnum.Normal);
            }
        }

        protected ShelfSupportOption GetCompatibleSupportedVersion(ShelfSupportOption supportOption)
        {
            Utils.Core.GenericCollection<ShelfSupportOption> options = GetAvailableShelfSupportOption();

            // Returns the first SUPPORTED entry with matching FullDepth from the virtual option
            // list, or null if there is none. For QST, full depth yields FullDepthSupported18
            // because it comes before the 20 variant.
            return options.Where(x => x.SupportType == ShelfSupport.SupportType.SUPPORTED).
                FirstOrDefault(x => x.FullDepth == supportOption.FullDepth);
        }

        protected bool HasIndustrialDrawers()
        {
            // A new service is created on each call, and the check uses the shelf's current
            // section.
            IndustrialDrawerService service = new IndustrialDrawerService();
            return service.HasIndustrialDrawers(Shelf.GetSection());
        }
    }
}
