/*
 * Models a pallet racking run and turns its settings into three outputs: parts added to a Quote,
 * 2D front, plan and side drawings on an IDrawer, and a 3D model on an IDrawer3D. Configure copies
 * post and beam dimensions from FrameType and BeamSize and sets the colors. Calculate, DrawFront,
 * DrawFrontFull, DrawLayout, DrawSide and Render each call it first, but the public per-part
 * methods do not, so those rely on an earlier Configure. A run is one row of width ShelvingWidthA,
 * or two rows joined by flue spacers when ShelvingWidthB is nonzero. Each row is split lengthwise
 * by SectionsLengths, with a frame at every section boundary. GetLevels and GetSpacerHeights give
 * the vertical positions shared by quoting, drawing and rendering, and every drawing step wraps
 * its translations in Save/Restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.Products.Agriculture4D;
using MoDraw;

namespace Tortatia.Products.Dalmeto
{
    /// <summary>
    /// Settings are plain mutable properties. PostWidth, PostDepth, BeamDepth, BeamHeight and the
    /// two colors are derived values that only Configure refreshes, so a new FrameType, BeamSize or
    /// color type reaches drawings and quotes only after Configure runs again.
    /// </summary>
    public class DalmetoRacking
    {
        public const string Id = "DalmetoRacking";
        public const string Title = "Pallet Racking";

        // Drawings constants
        public const float DefaultBottomOffset = 9f;
        /// <summary>
        /// Vertical pitch of bolted sloped braces. The front and 3D loops step upward by this
        /// amount, and the top horizontal brace is placed using the remainder of the frame height
        /// modulo it.
        /// </summary>
        public const float DefaultBoltedHeight = 24f;
        /// <summary>
        /// Vertical pitch of welded sloped braces. It plays the same role as the bolted pitch, but
        /// the welded loops also add a horizontal brace in every step.
        /// </summary>
        public const float DefaultWeldedHeight = 42f;
        /// <summary>
        /// Subtracted from the frame height before the modulo that places the top brace. For bolted
        /// frames it is added back afterwards, so the bolted remainder ranges from 3 up to 26.
        /// </summary>
        public const float MinimumTopOffset = 3f;
        /// <summary>
        /// For bolted frames the top brace is lifted by DefaultBoltedHeight minus this value, that
        /// is 12, when the remainder reaches 15.
        /// </summary>
        public const float MaximumTopOffset = 12f;

        // Do not serialize, application control only
        public static bool ShowRackingWidth = false;
        /// <summary>
        /// These flags are static, so changing one changes the drawings of every racking instance.
        /// ShowRackingWidth and ShowRackingHeight gate the optional dimensions in
        /// DrawSideDimensions.
        /// </summary>
        public static bool ShowRackingHeight = false;
        /// <summary>
        /// When true, DrawSideDimensions moves the vertical dimensions to the far frame and points
        /// them outward to the right, using direction +1 instead of -1.
        /// </summary>
        public static bool ShowDimensionRight;

        /// <summary>
        /// When false, Calculate adds anchor plates for every frame line.
        /// </summary>
        public bool IsStationary { get; set; }
        /// <summary>
        /// Only affects quoting: CalculateSpacers returns early when it is false. The drawing and
        /// render methods still draw spacers.
        /// </summary>
        public bool CalculateRowSpacers { get; set; } = true;
        /// <summary>
        /// When true and ShelvingHeight is at least 168 (14 * 12), GetSpacerHeights returns two
        /// spacer heights instead of one. This doubles the quoted spacers and the drawn ones.
        /// </summary>
        public bool ExtraSpacerAbove14Feet { get; set; } = true;
        /// <summary>
        /// Configure takes PostDepth and PostWidth from it, and CalculateFrames matches it against
        /// the DalmetoFrameTypes constants. Its Type (Bolted or Welded) picks the brace pattern in
        /// the front, plan and 3D views.
        /// </summary>
        public DalmetoFrameType FrameType { get; set; }
        /// <summary>
        /// Overwritten by Configure from FrameType.Width. Beams and braces span shelvingWidth - 2 *
        /// PostWidth between the posts.
        /// </summary>
        public double PostWidth { get; set; }
        /// <summary>
        /// Overwritten by Configure from FrameType.Depth. The spacer and connector lookups compare
        /// it exactly against 3, 3.25 and 4.
        /// </summary>
        public double PostDepth { get; set; }
        /// <summary>
        /// Outer width of the first row. Posts are drawn at 0 and at shelvingWidth - PostWidth.
        /// </summary>
        public double ShelvingWidthA { get; set; }
        /// <summary>
        /// Gap between row A and row B. Spacers are drawn this long, and it is the value passed to
        /// AddProduct with the spacer code.
        /// </summary>
        public double FlueSpacer { get; set; }
        /// <summary>
        /// Zero means a single row. Any nonzero value adds a second row plus spacers to quoting,
        /// drawing and rendering.
        /// </summary>
        public double ShelvingWidthB { get; set; }
        /// <summary>
        /// Frame height. GetLevels spreads the beam tiers up to it, and the brace loops use it to
        /// decide how many braces fit.
        /// </summary>
        public double ShelvingHeight { get; set; }
        /// <summary>
        /// Beam levels per section. Beam quantities are 2 * Tiers and safety bar quantities
        /// SafetyBarQuantity * Tiers per section. With zero, GetLevels yields nothing and no beams
        /// are drawn.
        /// </summary>
        public int Tiers { get; set; }
        /// <summary>
        /// One entry per bay along the row. A row has Count + 1 frames, because neighbouring
        /// sections share the frame between them.
        /// </summary>
        public IList<double> SectionsLengths { get; set; }
        /// <summary>
        /// Subtracted from each section length before the beam code, the wire mesh quantity and the
        /// wire mesh layout are chosen.
        /// </summary>
        public double ExtraLength { get; set; }

        // For BraceBar Type X
        public double BraceDepth { get; set; } = 1.5;

        // For BraceBar Type U
        public double BraceHeight { get; set; } = 1.5;

        /// <summary>
        /// X of the post center line. Beams and safety bars are centered on it in the plan and 3D
        /// views.
        /// </summary>
        public double HalfPostWidth => PostWidth / 2;

        public RackingSupplierEnum RackingSupplier { get; set; }
        public ConnectorTypeEnum ConnectorType { get; set; }
        public BeamTypeEnum BeamType { get; set; }
        /// <summary>
        /// Configure copies its Width into BeamDepth and its Height into BeamHeight. CalculateBeams
        /// matches it against the BeamSizes constants.
        /// </summary>
        public BeamSize BeamSize { get; set; }
        public double BeamDepth { get; set; }
        public double BeamHeight { get; set; }
        public SafetyBarTypeEnum SafetyBarType { get; set; }
        /// <summary>
        /// Bars per tier per section. It also sets the spacing of the drawn bars: the clear beam
        /// length is split into SafetyBarQuantity + 1 equal gaps.
        /// </summary>
        public int SafetyBarQuantity { get; set; }
        public ColorTypeEnum ColorTypeBeams { get; set; }
        /// <summary>
        /// Set only by Configure from ColorTypeBeams. An enum value outside the three cases leaves
        /// the previous value, which is the type default on a new instance.
        /// </summary>
        Color BeamColor { get; set; }
        public ColorTypeEnum ColorTypeFrames { get; set; }
        Color FrameColor { get; set; }
        /// <summary>
        /// Always an empty sequence; no child products are exposed.
        /// </summary>
        public IEnumerable<IProduct> Children => Enumerable.Empty<IProduct>();

        /// <summary>
        /// Starts with an empty list, so a fresh instance counts one frame line and the per-section
        /// loops do nothing.
        /// </summary>
        public DalmetoRacking()
        {
            SectionsLengths = new List<double>();
        }

        /// <summary>
        /// Must run before any quoting or drawing, because the dimensions and colors it sets are
        /// read everywhere else. It is idempotent, so calling it again from each entry point is
        /// harmless.
        /// </summary>
        public void Configure()
        {
            PostDepth = FrameType.Depth;
            PostWidth = FrameType.Width;
            BeamDepth = BeamSize.Width;
            BeamHeight = BeamSize.Height;

            // Beam and frame colors are chosen independently, and the same enum value gives the
            // same color in both switches.
            switch (ColorTypeBeams)
            {
                case ColorTypeEnum.BlueMercury:
                    BeamColor = new Color(255, 0, 51, 153);
                    break;
                case ColorTypeEnum.LightGray:
                    BeamColor = new Color(255, 220, 220, 220);
                    break;
                case ColorTypeEnum.Orange:
                    BeamColor = new Color(255, 253, 152, 18);
                    break;
            }

            switch (ColorTypeFrames)
            {
                case ColorTypeEnum.BlueMercury:
                    FrameColor = new Color(255, 0, 51, 153);
                    break;
                case ColorTypeEnum.LightGray:
                    FrameColor = new Color(255, 220, 220, 220);
                    break;
                case ColorTypeEnum.Orange:
                    FrameColor = new Color(255, 253, 152, 18);
                    break;
            }
        }

        /// <summary>
        /// Quotes row A, then row B and its spacers when ShelvingWidthB is nonzero, then anchor
        /// plates. Every call adds to the given quote, so calling it twice on one quote doubles all
        /// quantities.
        /// </summary>
        public void Calculate(Quote quote)
        {
            Calculate(quote, ShelvingWidthA);

            // Only the second row brings spacers. CalculateSpacers joins the two rows at every
            // frame line.
            if (!ShelvingWidthB.Equals(0))
            {
                Calculate(quote, ShelvingWidthB);
                // One spacer set per frame line. For example, 3 sections give 4 frame lines.
                CalculateSpacers(quote, SectionsLengths.Count + 1);
            }

            if (!IsStationary)
            {
                // Anchor plates are counted once for the whole run, whether or not row B exists: 4
                // * (sections + 1). For 3 sections that is 16.
                CalculateAnchorPlates(quote);
            }
        }

        /// <summary>
        /// Adds the frames for one row of the given width, then beams and accessories per section.
        /// </summary>
        void Calculate(Quote quote, double shelvingWidth)
        {
            // Re-running Configure here means that quoting a second row still sees dimensions that
            // match the current FrameType and BeamSize.
            Configure();

            var lineCount = SectionsLengths.Count + 1;

            // Calculate Frame Quantity
            CalculateFrames(quote, lineCount, shelvingWidth);

            // Calculate Beams Quantity
            foreach (var sectionLength in SectionsLengths)
            {
                // Each section is quoted at its length minus ExtraLength. For example, 99 with
                // ExtraLength 3 is quoted as 96, which is also the key the wire mesh table in
                // CalculateAccessories expects.
                CalculateBeams(quote, sectionLength - ExtraLength);
                CalculateAccessories(quote, shelvingWidth, sectionLength - ExtraLength);
            }
        }

        /// <summary>
        /// Every frame in the row gets the same part code, chosen by comparing FrameType to each
        /// DalmetoFrameTypes constant in turn. The placeholders take shelvingWidth and
        /// ShelvingHeight. Knock-down variants reuse the base code with a /KD suffix. A FrameType
        /// that matches no constant adds nothing.
        /// </summary>
        void CalculateFrames(Quote quote, int frameCount, double shelvingWidth)
        {
            // Bolted = 3 1/4" W x 2 11/16" Depth (14 gauge)
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA)
                quote.AddProduct(frameCount, "BF-A-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Bolted = 3 1/4” W x 3 ¹/₄" Depth (14 gauge)
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA)
                quote.AddProduct(frameCount, "BF-C-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Bolted = 3 ¹/₄” W x 3 ¹/4" Depth (13 gauge)
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA)
                quote.AddProduct(frameCount, "BF-D-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Bolted = 3 1/4" W x 3 1/4" Depth (12 gauge)
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA)
                quote.AddProduct(frameCount, "BF-E-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Bolted = 3 1/4" W x 2 11/16" Depth (14 gauge) Knockdown
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down)
                quote.AddProduct(frameCount, "BF-A-{0:00}X{1:000}/KD", shelvingWidth, ShelvingHeight);

            // Bolted = 3 1/4” W x 3 ¹/₄" Depth (14 gauge) Knockdown
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down)
                quote.AddProduct(frameCount, "BF-C-{0:00}X{1:000}/KD", shelvingWidth, ShelvingHeight);

            // Bolted = 3 ¹/₄” W x 3 ¹/4" Depth (13 gauge) Knockdown
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down)
                quote.AddProduct(frameCount, "BF-D-{0:00}X{1:000}/KD", shelvingWidth, ShelvingHeight);

            // Bolted = 3 1/4" W x 3 1/4" Depth (12 gauge) Knockdown
            if (FrameType == DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down)
                quote.AddProduct(frameCount, "BF-E-{0:00}X{1:000}/KD", shelvingWidth, ShelvingHeight);

            // Welded = 3 1/4”  x 2 " (14 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA)
                quote.AddProduct(frameCount, "WF-A-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Welded = 3 1/4”  x 2 " (13 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA)
                quote.AddProduct(frameCount, "WF-B-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Welded = 3 ¹/₄”  x 3 ¹/4" (14 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA)
                quote.AddProduct(frameCount, "WF-G-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Welded = 3 ¹/₄”  x 3 ¹/4" (13 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA)
                quote.AddProduct(frameCount, "WF-H-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Welded = 4"  x 3" (13 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_4_X_3_13GA)
                quote.AddProduct(frameCount, "WF-E-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Welded = 4"  x 3" (12 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_4_X_3_12GA)
                quote.AddProduct(frameCount, "WF-F-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);

            // Welded = 3" x 1 5/8" (14 gauge)
            if (FrameType == DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA)
                quote.AddProduct(frameCount, "TF-A-{0:00}X{1:000}", shelvingWidth, ShelvingHeight);
        }

        /// <summary>
        /// Checks ShelvingWidthB again, so a direct call for a single row adds nothing. It then
        /// adds frameCount spacers for each height from GetSpacerHeights: with two heights and 4
        /// frame lines, the quote gets 4 twice.
        /// </summary>
        void CalculateSpacers(Quote quote, int frameCount)
        {
            if (ShelvingWidthB.Equals(0)) return;
            if (!CalculateRowSpacers) return;

            // When the connector and post depth match no case, this returns an empty code, and
            // that empty code is still passed to AddProduct.
            var universalCode = GetSpacersStationary();

            var heights = GetSpacerHeights();
            // Only the number of heights matters here; the height value itself is not used in the
            // product line.
            foreach (var height in heights)
            {
                quote.AddProduct(frameCount, universalCode, FlueSpacer);
            }
        }

        /// <summary>
        /// Spacer heights up the frame, shared by quoting and every view. For example,
        /// ShelvingHeight 120 gives one spacer at 80. ShelvingHeight 192 with
        /// ExtraSpacerAbove14Feet gives two, at 96 and 144.
        /// </summary>
        public List<double> GetSpacerHeights()
        {
            if (ExtraSpacerAbove14Feet && ShelvingHeight >= 14 * 12)
                return new List<double>(2) {ShelvingHeight / 2, ShelvingHeight * 3 / 4};

            return new List<double>(1) {ShelvingHeight * 2 / 3};
        }

        /// <summary>
        /// Returns either a part code pattern or, with getName, a readable label that includes
        /// FlueSpacer. Redirack covers post depths 3.25 and 4, and Teardrop only depth 3. Any other
        /// combination falls through to an empty string.
        /// </summary>
        string GetSpacersStationary(bool getName = false)
        {
            switch (ConnectorType)
            {
                case ConnectorTypeEnum.Redirack:
                    // Exact double match on PostDepth, which Configure copies from
                    // FrameType.Depth. A depth like 3.2 matches no case.
                    switch (PostDepth)
                    {
                        case 3.25:
                            return !getName ? "RS-A-{0:00}00" : $"CW ROW SPACER FOR FRAME 3.25\" - {FlueSpacer}\"";
                        case 4:
                            return !getName ? "RS-B-{0:00}00" : $"CW ROW SPACER FOR FRAME 4\" - {FlueSpacer}\"";
                    }

                    break;

                case ConnectorTypeEnum.Teardrop:
                    if (PostDepth.Equals(3d))
                        return !getName ? "RS-T-{0:00}00" : $"CW ROW SPACER FOR FRAME TEARDROP 3\" - {FlueSpacer}\"";

                    break;
            }

            return "";
        }

        /// <summary>
        /// Two beams per tier per section, one on each side of the row. Redirack and Teardrop have
        /// separate size-to-code tables, and a size missing from the table for the current
        /// connector adds nothing. Any other connector type adds nothing. The placeholder takes the
        /// section length after ExtraLength is removed.
        /// </summary>
        void CalculateBeams(Quote quote, double sectionLength)
        {
            switch (ConnectorType)
            {
                case ConnectorTypeEnum.Redirack:

                    // 1 1/2"" W x 2" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_2_H)
                        quote.AddProduct(2 * Tiers, "BB15X20X14X{0:000}-RA", sectionLength);

                    // 1 1/2"" W x 2 1/2" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_2_5_H)
                        quote.AddProduct(2 * Tiers, "BB15X25X14X{0:000}-RA", sectionLength);

                    // 1 1/2"" W x 3" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_3_H)
                        quote.AddProduct(2 * Tiers, "BB15X30X14X{0:000}-RA", sectionLength);

                    // 1 1/2"" W x 3 1/2" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_3_5_H)
                        quote.AddProduct(2 * Tiers, "BB15X35X14X{0:000}-RA", sectionLength);

                    // 1 1/2"" W x 4" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_4_H)
                        quote.AddProduct(2 * Tiers, "BB15X40X14X{0:000}-RA", sectionLength);

                    // 1 1/2"" W x 5" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_5_H)
                        quote.AddProduct(2 * Tiers, "BB15X50X14X{0:000}-RA", sectionLength);

                    // 2"" W x 4" H
                    if (BeamSize == BeamSizes.BeamSize_2__X_4_H)
                        quote.AddProduct(2 * Tiers, "BB20X40X14X{0:000}-RX", sectionLength);

                    // 2"" W x 5" H
                    if (BeamSize == BeamSizes.BeamSize_2__X_5_H)
                        quote.AddProduct(2 * Tiers, "BB20X50X14X{0:000}-RX", sectionLength);

                    // 2"" W x 6" H
                    if (BeamSize == BeamSizes.BeamSize_2__X_6_H)
                        quote.AddProduct(2 * Tiers, "BB20X60X14X{0:000}-RX", sectionLength);

                    // 2"" W x 7" H
                    if (BeamSize == BeamSizes.BeamSize_2__X_7_H)
                        quote.AddProduct(2 * Tiers, "BB20X70X14X{0:000}-RX", sectionLength);

                    // 2 1/2"" W x 3 5/8" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_3_625_H)
                        quote.AddProduct(2 * Tiers, "OSB25X36X14X{0:000}-RX-P", sectionLength);

                    // 2 1/2"" W x 4" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_4_H)
                        quote.AddProduct(2 * Tiers, "OSB25X40X14X{0:000}-RX-P", sectionLength);

                    // 2 1/2"" W x 4 1/2" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_4_5_H)
                        quote.AddProduct(2 * Tiers, "OSB25X45X14X{0:000}-RX-P", sectionLength);

                    // 2 1/2"" W x 5" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_5_H)
                        quote.AddProduct(2 * Tiers, "OSB25X50X14X{0:000}-RX-P", sectionLength);

                    break;

                case ConnectorTypeEnum.Teardrop:

                    // 1 1/2"" W x 2" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_2_H)
                        quote.AddProduct(2 * Tiers, "BB15X20X14X{0:000}-TD", sectionLength);

                    // 1 1/2"" W x 2 1/2" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_2_5_H)
                        quote.AddProduct(2 * Tiers, "BB15X25X14X{0:000}-TD", sectionLength);

                    // 1 1/2"" W x 3" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_3_H)
                        quote.AddProduct(2 * Tiers, "BB15X30X14X{0:000}-TD", sectionLength);

                    // 1 1/2"" W x 3 1/2" H
                    if (BeamSize == BeamSizes.BeamSize_1_5__X_3_5_H)
                        quote.AddProduct(2 * Tiers, "BB15X35X14X{0:000}-TD", sectionLength);

                    // 2 1/2"" W x 3" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_3_H)
                        quote.AddProduct(2 * Tiers, "OSB25X30X14X{0:000}-TD-P", sectionLength);

                    // 2 1/2"" W x 3 5/8" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_3_625_H)
                        quote.AddProduct(2 * Tiers, "OSB25X36X14X{0:000}-TD-P", sectionLength);

                    // 2 1/2"" W x 4" H
                    if (BeamSize == BeamSizes.BeamSize_2_5__X_4_H)
                        quote.AddProduct(2 * Tiers, "OSB25X40X14X{0:000}-TD-P", sectionLength);

                    break;
            }
        }

        /// <summary>
        /// Adds accessories for one section of one row. Safety bars are chosen by BeamDepth and
        /// wire mesh decking by section length. Depths or lengths outside the listed values add
        /// nothing.
        /// </summary>
        void CalculateAccessories(Quote quote, double shelvingWidth, double sectionLength)
        {
            switch (SafetyBarType)
            {
                case SafetyBarTypeEnum.SafetyBar:
                    // BeamDepth is BeamSize.Width as copied by Configure, so it matches exactly
                    // only for widths 1.5, 2 and 2.5.
                    switch (BeamDepth)
                    {
                        case 1.5:
                            quote.AddProduct(SafetyBarQuantity * Tiers, "SFBB-C-{0:00}", shelvingWidth);
                            return;
                        case 2:
                            quote.AddProduct(SafetyBarQuantity * Tiers, "SFBB-B-{0:00}", shelvingWidth);
                            return;
                        case 2.5:
                            quote.AddProduct(SafetyBarQuantity * Tiers, "13748-23608-00-{0:000}.2500", shelvingWidth);
                            return;
                    }

                    break;

                case SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                    // Panel count and panel width per tier depend on the exact length. For
                    // example, 144 gives 3 * Tiers panels of 45.5, and 108 or 120 give 2 * Tiers
                    // panels of 52.625. The same table drives the 3D decking layout.
                    switch (sectionLength)
                    {
                        case 96:
                            quote.AddProduct(2 * Tiers, "PW.BBG.{0:8TH}.{1:8TH}", shelvingWidth, 45.5);
                            return;
                        case 108:
                            quote.AddProduct(2 * Tiers, "PW.BBG.{0:8TH}.{1:8TH}", shelvingWidth, 52.625);
                            return;
                        case 120:
                            quote.AddProduct(2 * Tiers, "PW.BBG.{0:8TH}.{1:8TH}", shelvingWidth, 52.625);
                            return;
                        case 144:
                            quote.AddProduct(3 * Tiers, "PW.BBG.{0:8TH}.{1:8TH}", shelvingWidth, 45.5);
                            return;
                    }

                    break;
            }
        }

        /// <summary>
        /// Four plates per frame line of a single row. For example, 2 sections give 3 frame lines
        /// and 12 plates.
        /// </summary>
        void CalculateAnchorPlates(Quote quote)
        {
            var quantity = 4 * (SectionsLengths.Count + 1);
            quote.AddProduct(quantity, "SR32.307.XXX");
        }

        // helpers
        double RadianToDegrees(double radian) => 57.29577951308232 * radian;

        /// <summary>
        /// Length of a sloped brace between the posts. hyp is the diagonal across the clear width
        /// (shelvingWidth - 2 * PostWidth) and the given rise. Removing BraceHeight as the other
        /// leg leaves the length of a bar whose thickness also fits in the box. Example: width 42,
        /// PostWidth 3.25, rise 24 and BraceHeight 1.5 give hyp = sqrt(35.5² + 24²) ≈ 42.85 and
        /// length = sqrt(1836.25 - 2.25) ≈ 42.83.
        /// </summary>
        double GetSlopedLength(double height, double shelvingWidth)
        {
            var hyp = Math.Sqrt(Math.Pow(shelvingWidth - (PostWidth * 2), 2) + Math.Pow(height, 2)); // pitagora
            var length = Math.Sqrt(Math.Pow(hyp, 2) - Math.Pow(BraceHeight, 2)); // pitagora

            return length;
        }

        /// <summary>
        /// Angle of that same brace: the diagonal's angle, asin(height / hyp), minus the small
        /// angle, asin(BraceHeight / hyp), taken up by the bar's thickness. Degrees are returned
        /// unless returnRadian is set. With the numbers above: about 34.06° - 2.01° ≈ 32.05°.
        /// </summary>
        double GetSlopedAngle(double height, double shelvingWidth, bool returnRadian = false)
        {
            var hyp = Math.Sqrt(Math.Pow(shelvingWidth - (PostWidth * 2), 2) + Math.Pow(height, 2)); // pitagora
            var alpha = Math.Asin(BraceHeight / hyp); // inclinacao trave
            var angle = Math.Asin(height / hyp) - alpha; // inclinacao p/ trave

            return returnRadian ? angle : RadianToDegrees(angle);
        }

        // drawings
        public void DrawFront(IDrawer drawer)
        {
            // DrawFrontOne itself does not configure, so this public entry refreshes the derived
            // dimensions first.
            Configure();

            DrawFrontOne(drawer, ShelvingWidthA);
        }

        /// <summary>
        /// Draws one row in front view in the order beams, braces, frames. The filled white posts
        /// are painted last, over the ends of the beams and braces. The Save/Restore pair leaves
        /// the caller's transform unchanged.
        /// </summary>
        public void DrawFrontOne(IDrawer drawer, double shelvingWidth)
        {
            drawer.Save();

            DrawFrontShelfBeams(drawer, shelvingWidth);
            DrawFrontBraces(drawer, shelvingWidth);
            DrawFrontFrames(drawer, shelvingWidth);

            drawer.Restore();
        }

        /// <summary>
        /// Draws row A, then, when there is a row B, moves right by ShelvingWidthA, draws the
        /// spacers, moves right by FlueSpacer and draws row B. The outer Save/Restore undoes both
        /// translations.
        /// </summary>
        public void DrawFrontFull(IDrawer drawer)
        {
            Configure();

            DrawFrontOne(drawer, ShelvingWidthA);

            if (ShelvingWidthB != 0)
            {
                drawer.Save();

                // This dimension is drawn before the first translation, so it spans row A from x =
                // 0.
                drawer.DrawDimensionHorizontal("ShelvingWidthA", 0, ShelvingHeight, ShelvingWidthA, 5);

                drawer.Translate(ShelvingWidthA, 0);

                DrawFrontSpacers(drawer);

                // Drawn after the first translation, so it spans the flue gap that starts at the
                // end of row A.
                drawer.DrawDimensionHorizontal("FlueSpacer", 0, ShelvingHeight, FlueSpacer, 0);

                drawer.Translate(FlueSpacer, 0);

                DrawFrontOne(drawer, ShelvingWidthB);

                drawer.DrawDimensionHorizontal("ShelvingWidthB", 0, ShelvingHeight, ShelvingWidthB, 5);

                drawer.Restore();
            }
        }

        private void DrawFrontShelfBeams(IDrawer drawer, double shelvingWidth)
        {
            // Draws a 2-unit strip whose top is at level + BeamHeight, spanning between the inner
            // post faces.
            var levels = GetLevels();
            foreach (var level in levels)
            {
                // beam
                drawer.DrawRectangle(PostWidth, level + BeamHeight - 2, shelvingWidth - (PostWidth * 2), 2);
            }
        }

        /// <summary>
        /// Fills both posts from the floor to ShelvingHeight. The right post starts at
        /// shelvingWidth - PostWidth, so shelvingWidth is the outer width.
        /// </summary>
        private void DrawFrontFrames(IDrawer drawer, double shelvingWidth)
        {
            // frames
            drawer.SetBackColor(Color.White);
            drawer.DrawFillRectangle(0, 0, PostWidth, ShelvingHeight);
            drawer.DrawFillRectangle(shelvingWidth - PostWidth, 0, PostWidth, ShelvingHeight);
        }

        /// <summary>
        /// Draws the bottom horizontal brace so that its top is at DefaultBottomOffset, then moves
        /// the origin onto it and draws the bolted or welded pattern. A FrameType.Type outside
        /// Bolted and Welded gets only the bottom brace.
        /// </summary>
        private void DrawFrontBraces(IDrawer drawer, double shelvingWidth)
        {
            // With the default BraceHeight of 1.5, the bottom brace spans 7.5 to 9.
            var bottomOffset = DefaultBottomOffset - BraceHeight;

            drawer.Save();

            drawer.SetBackColor(Color.White);
            drawer.Translate(0, bottomOffset);

            // horizontals bottom
            drawer.DrawFillRectangle(PostWidth, 0, shelvingWidth - (PostWidth * 2), BraceHeight);

            // The origin is now at the inner face of the left post, on top of the bottom brace.
            // Every sloped brace below is drawn from here.
            drawer.Translate(PostWidth, BraceHeight);

            switch (FrameType.Type)
            {
                case DalmetoFrameType.TypeEnum.Bolted:
                    DrawFrontBolted(drawer, shelvingWidth);
                    break;

                case DalmetoFrameType.TypeEnum.Welded:
                    DrawFrontWelded(drawer, shelvingWidth);
                    break;
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws spacers at the current origin, so the caller must first translate to the end of
        /// row A. Each spacer spans FlueSpacer at each GetSpacerHeights height.
        /// </summary>
        public void DrawFrontSpacers(IDrawer drawer)
        {
            // Rectangle thickness is 1.5 for 4-deep posts and 2 for every other depth.
            var spacerHack = PostDepth == 4 ? 1.5 : 2;

            var heights = GetSpacerHeights();
            foreach (var height in heights)
            {
                drawer.DrawRectangle(0, height, FlueSpacer, spacerHack);
            }
        }

        /// <summary>
        /// The sloped-brace loop leaves the origin raised by one pitch per brace, and the top
        /// horizontal brace is placed relative to that. The Save/Restore returns the caller to the
        /// bottom.
        /// </summary>
        private void DrawFrontBolted(IDrawer drawer, double shelvingWidth)
        {
            drawer.Save();

            DrawFrontBoltedSlopedBraces(drawer, shelvingWidth);
            DrawFrontBoltedTopHorizontalBrace(drawer, shelvingWidth);

            drawer.Restore();
        }

        /// <summary>
        /// Stacks sloped braces every 24 units for as long as y is below ShelvingHeight - 9 - 24.
        /// For example, ShelvingHeight 144 gives a limit of 111 and braces at y 0, 24, 48, 72 and
        /// 96: five in total, leaving the origin 120 above the start.
        /// </summary>
        private void DrawFrontBoltedSlopedBraces(IDrawer drawer, double shelvingWidth)
        {
            // braces slopes
            var shelvingHeightToStart = ShelvingHeight - DefaultBottomOffset - DefaultBoltedHeight;
            for (float y = 0f; y < shelvingHeightToStart; y += DefaultBoltedHeight)
            {
                // Even multiples of 24 (0, 48, 96, …) take the mirrored form and odd ones the
                // plain form, so the diagonals alternate direction up the frame.
                if (y == 0 || y % 48 == 0)
                {
                    // Plus
                    drawer.Save();

                    // Moves to the inner face of the right post and flips x, so the same rotated
                    // rectangle rises from right to left.
                    drawer.Translate(shelvingWidth - (PostWidth * 2), 0);
                    drawer.Scale(-1, 1);
                    drawer.Rotate(GetSlopedAngle(DefaultBoltedHeight, shelvingWidth));
                    drawer.DrawFillRectangle(0, 0, GetSlopedLength(DefaultBoltedHeight, shelvingWidth), BraceHeight);

                    drawer.Restore();
                }
                else
                {
                    // Minus
                    drawer.Save();

                    drawer.Rotate(GetSlopedAngle(DefaultBoltedHeight, shelvingWidth));
                    drawer.DrawFillRectangle(0, 0, GetSlopedLength(DefaultBoltedHeight, shelvingWidth), BraceHeight);

                    drawer.Restore();
                }

                // next sloped
                drawer.Translate(0, DefaultBoltedHeight);
            }
        }

        /// <summary>
        /// Places the top horizontal brace above the last sloped brace. pos = (H - 12) % 24 + 3.
        /// For H = 144: 132 % 24 = 12, so pos is 15 and the brace goes 12 above the loop's end, at
        /// 141 from the floor. For H = 132: pos is 3 and the brace sits right at the loop's end.
        /// </summary>
        private void DrawFrontBoltedTopHorizontalBrace(IDrawer drawer, double shelvingWidth)
        {
            // top horizontal
            var pos = (ShelvingHeight - DefaultBottomOffset - MinimumTopOffset) % DefaultBoltedHeight;
            pos = pos + MinimumTopOffset;

            double val = 0;
            // The cut-off of 15 decides whether the leftover space above the last diagonal is
            // large enough to lift the top brace by 12.
            if (pos >= 15)
            {
                val = DefaultBoltedHeight - MaximumTopOffset; // 24 - 12
            }

            drawer.DrawFillRectangle(0, val, shelvingWidth - (PostWidth * 2), BraceHeight);
        }

        /// <summary>
        /// Same structure as the bolted case: the sloped loop moves the origin up, the top brace is
        /// placed from there, and Save/Restore undoes it.
        /// </summary>
        private void DrawFrontWelded(IDrawer drawer, double shelvingWidth)
        {
            drawer.Save();

            DrawFrontWeldedSlopedBraces(drawer, shelvingWidth);
            DrawFrontWeldedTopHorizontalBrace(drawer, shelvingWidth);

            drawer.Restore();
        }

        /// <summary>
        /// Each step draws one diagonal, then a horizontal brace, and moves up by gap +
        /// BraceHeight, which is 42.75 with BraceHeight 1.5. The loop counter itself advances by 42
        /// against the limit ShelvingHeight - 9 - 42. For example, ShelvingHeight 144 gives a limit
        /// of 93 and three steps, at y 0, 42 and 84.
        /// </summary>
        private void DrawFrontWeldedSlopedBraces(IDrawer drawer, double shelvingWidth)
        {
            // sloped
            var shelvingHeightToStart = ShelvingHeight - DefaultBottomOffset - DefaultWeldedHeight;
            var gap = DefaultWeldedHeight - BraceHeight / 2;
            // The diagonal's rise is the pitch minus half a brace minus 4, so it clears the
            // horizontal above. With BraceHeight 1.5 that is 37.25.
            var height = DefaultWeldedHeight - (BraceHeight / 2) - 4;
            for (float y = 0f; y < shelvingHeightToStart; y += DefaultWeldedHeight)
            {
                // Multiples of 84 (0, 84, …) draw the diagonal from the left without mirroring.
                // The others are mirrored from the right post, so the direction alternates.
                if (y == 0 || y % 84 == 0)
                {
                    // Plus
                    drawer.Save();

                    // Diagonals start 2 above the brace they leave from. The 4 taken off their
                    // rise in height is this 2 plus a matching 2 below the next horizontal.
                    drawer.Translate(0, 2);
                    drawer.Rotate(GetSlopedAngle(height, shelvingWidth));
                    drawer.DrawFillRectangle(0, 0, GetSlopedLength(height, shelvingWidth), BraceHeight);

                    drawer.Restore();
                }
                else
                {
                    // Minus
                    drawer.Save();

                    drawer.Translate(shelvingWidth - (PostWidth * 2), 2);
                    drawer.Scale(-1, 1);
                    drawer.Rotate(GetSlopedAngle(height, shelvingWidth));
                    drawer.DrawFillRectangle(0, 0, GetSlopedLength(height, shelvingWidth), BraceHeight);

                    drawer.Restore();
                }

                // next horizontal top
                drawer.Translate(0, gap);
                // The horizontal is drawn at gap above the diagonal's start, which is half a brace
                // short of a full pitch.
                drawer.DrawFillRectangle(0, 0, shelvingWidth - (PostWidth * 2), BraceHeight);

                // next sloped
                drawer.Translate(0, BraceHeight);
            }
        }

        /// <summary>
        /// Adds a partial diagonal and a horizontal above the last full welded step, but only when
        /// the remainder pos = (H - 12) % 42 is at least 24. For H = 144 the remainder is 6, so
        /// nothing is added. For H = 126 it is 30; (126 - 9 - 30 - 3) / 42 = 2 is even, so the
        /// plain form is used and the diagonal rises 30 - 0.75 - 4 = 25.25.
        /// </summary>
        private void DrawFrontWeldedTopHorizontalBrace(IDrawer drawer, double shelvingWidth)
        {
            // top horizontal
            var pos = (ShelvingHeight - DefaultBottomOffset - MinimumTopOffset) % DefaultWeldedHeight;
            // The parity counts the full pitches below the remainder, which continues the
            // alternation of the loop: an even count gives the unmirrored diagonal.
            if (pos >= DefaultWeldedHeight - 18)
            {
                // plus
                if ((ShelvingHeight - DefaultBottomOffset - pos - MinimumTopOffset) / DefaultWeldedHeight % 2 == 0)
                {
                    drawer.Save();

                    drawer.Translate(0, 2);
                    drawer.Rotate(GetSlopedAngle(pos - (BraceHeight / 2) - 4, shelvingWidth));
                    drawer.DrawFillRectangle(0, 0, GetSlopedLength(pos - (BraceHeight / 2) - 4, shelvingWidth), BraceHeight);

                    drawer.Restore();
                }
                else // minus
                {
                    drawer.Save();

                    drawer.Translate(shelvingWidth - (PostWidth * 2), 2);
                    drawer.Scale(-1, 1);
                    drawer.Rotate(GetSlopedAngle(pos - (BraceHeight / 2) - 4, shelvingWidth));
                    drawer.DrawFillRectangle(0, 0, GetSlopedLength(pos - (BraceHeight / 2) - 4, shelvingWidth), BraceHeight);

                    drawer.Restore();
                }

                // Places the final horizontal half a brace below the top of the remainder.
                drawer.Translate(0, pos - BraceHeight / 2);
                drawer.DrawFillRectangle(0, 0, shelvingWidth - (PostWidth * 2), BraceHeight);
            }
        }

        /// <summary>
        /// Plan view: row A's sections are stacked along y. When row B exists, the origin moves
        /// right by ShelvingWidthA for the spacers and then by FlueSpacer for row B.
        /// </summary>
        public void DrawLayout(IDrawer drawer)
        {
            Configure();

            drawer.Save();

            DrawCarriage(drawer, ShelvingWidthA);

            if (!ShelvingWidthB.Equals(0))
            {
                drawer.Translate(ShelvingWidthA, 0);

                DrawSpacers(drawer);

                drawer.Translate(FlueSpacer, 0);

                DrawCarriage(drawer, ShelvingWidthB);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws each section and then moves y forward by its length, so section n starts at the
        /// sum of the lengths before it. Save/Restore returns the caller to the row start.
        /// </summary>
        public void DrawCarriage(IDrawer drawer, double shelvingWidth)
        {
            drawer.Save();

            foreach (var sectionLength in SectionsLengths)
            {
                DrawSection(drawer, shelvingWidth, sectionLength);
                drawer.Translate(0, sectionLength);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws a spacer at both frame lines of every section, walking y forward by each section
        /// length. Post depths other than 3, 3.25 and 4 draw nothing but still advance y.
        /// </summary>
        private void DrawSpacers(IDrawer drawer)
        {
            drawer.Save();

            // back of sections to origin
            drawer.Translate(0, -PostDepth / 2);

            foreach (var sectionLength in SectionsLengths)
            {
                double height, offset;
                // Each spacer is centered in the post depth. For depth 3.25 the offset is 1.625 -
                // 1 = 0.625 with thickness 2. For depth 4 it is 2 - 1.5 = 0.5 with thickness 3.
                // For depth 3 it starts at 0 with thickness 1.
                switch (PostDepth)
                {
                    case 3.0:
                        // 1" x 3"
                        height = 1;
                        drawer.DrawRectangle(0, 0, FlueSpacer, height);
                        drawer.DrawRectangle(0, sectionLength, FlueSpacer, height);
                        break;

                    case 3.25:
                        // 2" x 3"
                        height = 2;
                        offset = PostDepth / 2f - 1;
                        drawer.DrawRectangle(0, offset, FlueSpacer, height);
                        drawer.DrawRectangle(0, sectionLength + offset, FlueSpacer, height);
                        break;

                    case 4:
                        // 3" x 1.5"
                        height = 3;
                        offset = PostDepth / 2f - 1.5;
                        drawer.DrawRectangle(0, offset, FlueSpacer, height);
                        drawer.DrawRectangle(0, sectionLength + offset, FlueSpacer, height);
                        break;
                }
                drawer.Translate(0, sectionLength);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws one bay in plan: frames, braces, then beams. The frame line center ends up at y =
        /// 0 and the far frame line at sectionLength.
        /// </summary>
        public void DrawSection(IDrawer drawer, double shelvingWidth, double sectionLength)
        {
            drawer.Save();

            // back of sections to origin
            drawer.Translate(0, -PostDepth / 2);

            DrawFrames(drawer, shelvingWidth, sectionLength);
            DrawBraces(drawer, shelvingWidth, sectionLength);
            DrawShelfBeams(drawer, shelvingWidth, sectionLength);

            drawer.Restore();
        }

        /// <summary>
        /// Posts at both ends of the section. The far posts sit exactly where the next section's
        /// near posts go, so shared frames are drawn twice in the same place.
        /// </summary>
        private void DrawFrames(IDrawer drawer, double shelvingWidth, double sectionLength)
        {
            // leftFrame 
            drawer.DrawRectangle(0, 0, PostWidth, PostDepth);

            // rightFrame
            drawer.DrawRectangle(shelvingWidth - PostWidth, 0, PostWidth, PostDepth);

            // leftFrame 
            drawer.DrawRectangle(0, sectionLength, PostWidth, PostDepth);

            // rightFrame
            drawer.DrawRectangle(shelvingWidth - PostWidth, sectionLength, PostWidth, PostDepth);
        }

        /// <summary>
        /// Draws a BraceDepth-wide brace centered in the post depth between the inner post faces,
        /// at the near frame and at the far frame sectionLength away. The Bolted and Welded
        /// branches draw the same shapes. Any other Type draws only the near brace.
        /// </summary>
        void DrawBraces(IDrawer drawer, double shelvingWidth, double sectionLength)
        {
            // horizontal
            drawer.Save();

            drawer.Translate(PostWidth, 0);
            drawer.DrawRectangle(0, PostDepth / 2 - BraceDepth / 2, shelvingWidth - PostWidth * 2, BraceDepth);

            drawer.Translate(0, PostDepth / 2 - BraceDepth / 2);

            switch (FrameType.Type)
            {
                case DalmetoFrameType.TypeEnum.Bolted:
                    drawer.DrawRectangle(0, 0, shelvingWidth - PostWidth * 2, BraceDepth);

                    drawer.Translate(0, sectionLength);

                    drawer.DrawRectangle(0, 0, shelvingWidth - PostWidth * 2, BraceDepth);
                    break;

                case DalmetoFrameType.TypeEnum.Welded:
                    drawer.DrawRectangle(0, 0, shelvingWidth - PostWidth * 2, BraceDepth);

                    drawer.Translate(0, sectionLength);

                    drawer.DrawRectangle(0, 0, shelvingWidth - PostWidth * 2, BraceDepth);
                    break;
            }

            drawer.Restore();
        }

        /// <summary>
        /// Each beam starts after the near frame's PostDepth and runs sectionLength - PostDepth,
        /// centered on its post's center line. Every level lands in the same plan position, so the
        /// rectangles for each tier overlap.
        /// </summary>
        private void DrawShelfBeams(IDrawer drawer, double shelvingWidth, double sectionLength)
        {
            // x position of beams. here is assumed that both beams are symmetrical
            var beamLength = sectionLength - PostDepth;

            var levels = GetLevels();
            foreach (var level in levels)
            {
                // Beams
                drawer.DrawRectangle(HalfPostWidth - BeamDepth / 2, PostDepth, BeamDepth, beamLength);
                drawer.DrawRectangle(shelvingWidth - HalfPostWidth - BeamDepth / 2, PostDepth, BeamDepth, beamLength);

                // SafetyBar
                switch (SafetyBarType)
                {
                    case SafetyBarTypeEnum.SafetyBar:
                        DrawSafetyBars(drawer, shelvingWidth, sectionLength);
                        break;

                    case SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                        DrawWireMeshDecking(drawer, shelvingWidth, sectionLength);
                        break;
                }
            }
        }

        /// <summary>
        /// Spaces the bars evenly over the clear length. For example, section 96, PostDepth 3 and 2
        /// bars give an offset of 93 / 3 = 31, so the bars are centered at 31 + 3 = 34 and 65, each
        /// 2 thick.
        /// </summary>
        private void DrawSafetyBars(IDrawer drawer, double shelvingWidth, double sectionLength)
        {
            if (SafetyBarQuantity == 0) return; // guard clause

            var safetyBarOffset = (sectionLength - PostDepth) / (SafetyBarQuantity + 1);
            var pos = safetyBarOffset;
            for (var i = 0; i < SafetyBarQuantity; i++)
            {
                drawer.DrawRectangle(HalfPostWidth + BeamDepth / 2, pos + PostDepth - 1,
                    shelvingWidth - (PostWidth + BeamDepth), 2);
                pos += safetyBarOffset;
            }
        }

        private void DrawWireMeshDecking(IDrawer drawer, double shelvingWidth, double sectionLength)
        {
            var wireMesh = new SingleWireMesh();
            // Uses the same reduced length as CalculateAccessories, so the panel table below
            // matches the quoted decking.
            var beamLength = sectionLength - ExtraLength;

            int multiplyQuantity = 0;

            wireMesh.Depth = shelvingWidth;

            switch (beamLength)
            {
                case 96:
                    multiplyQuantity = 2;
                    wireMesh.Width = 45.5;
                    break;

                case 108:
                    multiplyQuantity = 2;
                    wireMesh.Width = 52.625;
                    break;

                case 120:
                    multiplyQuantity = 2;
                    wireMesh.Width = 52.625;
                    break;

                case 144:
                    multiplyQuantity = 3;
                    wireMesh.Width = 45.5;
                    break;
            }

            var offset = (beamLength - (wireMesh.Width * multiplyQuantity)) / (multiplyQuantity + 1);

            drawer.Save();

            drawer.Rotate(90);

            // adjust start point
            drawer.Translate(wireMesh.Width / 2, -(wireMesh.Depth / 2)); // -(shelvingWidth/2)
            drawer.Translate(ExtraLength, 0);

            drawer.Restore();
        }

        /// <summary>
        /// The side view uses only the first section's length, or 0 when SectionsLengths is empty,
        /// and draws one bay with its frames, beams, spacers when row B exists, and dimensions.
        /// </summary>
        public void DrawSide(IDrawer drawer)
        {
            Configure();

            var sectionLength = (float) SectionsLengths.FirstOrDefault();

            drawer.Save();

            DrawSideFrames(drawer, sectionLength);
            DrawSideShelfBeams(drawer, sectionLength);

            if (!ShelvingWidthB.Equals(0))
                DrawSideSpacers(drawer);

            DrawSideDimensions(drawer, sectionLength);

            drawer.Restore();
        }

        private void DrawSideFrames(IDrawer drawer, float sectionLength)
        {
            // The frame legend is centered over the left post, 2 above the frame top.
            drawer.DrawLegend(PostDepth / 2, ShelvingHeight + 2, GetFrameDescription());

            // leftFrame 
            drawer.DrawRectangle(0, 0, PostDepth, ShelvingHeight);

            // rightFrame
            drawer.DrawRectangle(sectionLength - PostDepth, 0, PostDepth, ShelvingHeight);
        }

        private string GetFrameDescription()
        {
            return $"{ConnectorType} {FrameType.GetDescription()}";
        }

        /// <summary>
        /// Draws each tier's beam between the two frames, from the top of its level up by
        /// BeamHeight, and labels it with connector, beam type and size.
        /// </summary>
        private void DrawSideShelfBeams(IDrawer drawer, float sectionLength)
        {
            var levels = GetLevels();
            foreach (var level in levels)
            {
                // Beams

                drawer.DrawRectangle(PostDepth, level, sectionLength - PostDepth * 2, BeamHeight);

                // Legend
                drawer.DrawLegend(PostDepth + 5, level + BeamHeight + 2, GetBeamDescription());
            }
        }

        /// <summary>
        /// Draws spacer ends in side view, centered on the near and far frame center lines at each
        /// spacer height and labelled with the readable spacer name. Thickness and height come from
        /// the post depth; other depths keep the defaults of 2 and 1.
        /// </summary>
        private void DrawSideSpacers(IDrawer drawer)
        {
            var height = 2.0;
            var heightDescription = 1f;

            drawer.Save();

            drawer.Translate(0, 0);
            foreach (var sectionLength in SectionsLengths)
            {
                switch (PostDepth)
                {
                    case 3:
                        height = 2;
                        heightDescription = 1;
                        break;

                    case 3.25:
                        height = 2;
                        heightDescription = 2;
                        break;

                    case 4:
                        height = 1.5;
                        heightDescription = 3;
                        break;
                }

                var heights = GetSpacerHeights();
                foreach (var spacerHeight in heights)
                {
                    drawer.DrawRectangle(PostDepth / 2 - heightDescription / 2, spacerHeight, heightDescription,
                        height);
                    drawer.DrawLegend(PostDepth / 2, spacerHeight + height + 2, GetSpacersStationary(true) ?? "");

                    drawer.DrawRectangle(sectionLength - PostDepth / 2 - heightDescription / 2, spacerHeight,
                        heightDescription, height);
                    drawer.DrawLegend(sectionLength - PostDepth / 2, spacerHeight + height + 2,
                        GetSpacersStationary(true) ?? "");
                }
            }

            drawer.Restore();
        }

        private void DrawSideDimensions(IDrawer drawer, float sectionLength)
        {
            // -1 points the vertical dimensions left of the near frame, and +1 points them right
            // after the origin moves to the far end.
            var direction = ShowDimensionRight ? 1d : -1d;

            // Zero when there are no levels; the Tiers checks below keep that zero from being used
            // where it matters.
            var firstLevel = GetLevels().FirstOrDefault();
            var secondLevel = GetLevels().Skip(1).FirstOrDefault();

            drawer.Save();

            drawer.DrawDimensionHorizontal("PostSize", sectionLength - PostDepth, ShelvingHeight, PostDepth, 5);

            if (ShowRackingWidth)
            {
                drawer.DrawDimensionHorizontal("RackingLength", PostDepth / 2, ShelvingHeight,
                    sectionLength - PostDepth, 10);
            }

            drawer.Save();

            if (ShowDimensionRight)
            {
                drawer.Translate(sectionLength, 0);
            }

            if (Tiers > 0)
            {
                // With one tier the beam height dimension is drawn from the floor; with several it
                // is drawn from the first level.
                drawer.DrawDimensionVertical("BeamHeight", 0, Tiers > 1 ? firstLevel : 0, BeamHeight, direction * 15);
            }

            if (Tiers > 1)
            {
                // Clear gap between the top of the first beam and the second level. For example,
                // levels 4.5 and 51 with BeamHeight 4 give 42.5.
                drawer.DrawDimensionVertical("BeamOffset", 0, firstLevel + BeamHeight, secondLevel - firstLevel - BeamHeight, direction * 10);
            }

            if (ShowRackingHeight)
            {
                drawer.DrawDimensionVertical("RackingHeight", 0, 0, ShelvingHeight, direction * 25);
            }

            drawer.Restore();

            drawer.Restore();
        }

        private string GetBeamDescription()
        {
            return $"{ConnectorType} {BeamType} Beam {BeamSize.GetDescription()}";
        }

        /// <summary>
        /// 3D model, with x across the row width, y along its length and z upward. Row A is built,
        /// then, when row B exists, the spacers and row B are placed further along x, like
        /// DrawLayout.
        /// </summary>
        public void Render(IDrawer3D drawer)
        {
            Configure();

            drawer.Save();

            RenderCarriage(drawer, ShelvingWidthA);

            if (!ShelvingWidthB.Equals(0))
            {
                drawer.Translate(ShelvingWidthA, 0, 0);

                RenderSpacers(drawer);

                drawer.Translate(FlueSpacer, 0, 0);

                RenderCarriage(drawer, ShelvingWidthB);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Builds spacer blocks between the rows, centered in the post depth at each spacer height
        /// and at both frame lines of every section. offset is the block's size along y and height
        /// its size along z. For example, depth 4 gives a block 3 deep and 1.5 tall, starting at 2
        /// - 1.5 = 0.5.
        /// </summary>
        private void RenderSpacers(IDrawer3D drawer)
        {
            double height;
            float offset;
            switch (PostDepth)
            {
                case 3.0:
                    // 1" x 3"
                    height = 2;
                    offset = 1f;
                    break;

                case 3.25:
                    // 2" x 3"
                    height = 2;
                    offset = 2f;
                    break;

                case 4:
                    // 3" x 1.5"
                    height = 1.5;
                    offset = 3f;
                    break;

                default:
                    height = 2;
                    offset = 1;
                    break;
            }

            drawer.Save();
            drawer.SetColor(FrameColor);

            // back of sections to origin
            drawer.Translate(0, -PostDepth / 2, 0);

            foreach (var sectionLength in SectionsLengths)
            {
                // Recomputed per section, but the result depends only on ShelvingHeight and
                // ExtraSpacerAbove14Feet, so every section gets the same heights.
                var heights = GetSpacerHeights();
                foreach (var spacerHeight in heights)
                {
                    drawer.DrawCube(0, PostDepth / 2 - offset / 2, spacerHeight, FlueSpacer, offset, height);
                    drawer.DrawCube(0, sectionLength + PostDepth / 2 - offset / 2, spacerHeight, FlueSpacer, offset,
                        height);
                }

                drawer.Translate(0, sectionLength, 0);
            }

            drawer.Restore();

        }

        /// <summary>
        /// Same walk as DrawCarriage: each section is rendered, then y moves forward by its length.
        /// </summary>
        public void RenderCarriage(IDrawer3D drawer, double shelvingWidth)
        {
            drawer.Save();
            
            foreach (var sectionLength in SectionsLengths)
            {
                RenderSection(drawer, shelvingWidth, sectionLength);
                drawer.Translate(0, sectionLength, 0);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Frames, braces and beams of one bay, with the frame line centered on y = 0 as in
        /// DrawSection.
        /// </summary>
        public void RenderSection(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            drawer.Save();

            // back of sections to origin
            drawer.Translate(0, -PostDepth / 2, 0);

            RenderFrames(drawer, shelvingWidth, sectionLength);
            RenderBraces(drawer, shelvingWidth, sectionLength);
            RenderShelfBeams(drawer, shelvingWidth, sectionLength);

            drawer.Restore();
        }

        /// <summary>
        /// Four full-height posts in FrameColor, two per frame line. As in plan view, a shared
        /// frame is produced by both neighbouring sections.
        /// </summary>
        void RenderFrames(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            drawer.SetColor(FrameColor);
            // leftFrame 
            drawer.DrawCube(0, 0, 0, PostWidth, PostDepth, ShelvingHeight);

            // rightFrame
            drawer.DrawCube(shelvingWidth - PostWidth, 0, 0, PostWidth, PostDepth, ShelvingHeight);

            // leftFrame 
            drawer.DrawCube(0, sectionLength, 0, PostWidth, PostDepth, ShelvingHeight);
            
            // rightFrame
            drawer.DrawCube(shelvingWidth - PostWidth, sectionLength, 0, PostWidth, PostDepth, ShelvingHeight);
            
        }

        /// <summary>
        /// Places the bottom horizontal brace so its top is at DefaultBottomOffset, then moves onto
        /// the brace center line and builds the bolted or welded pattern at the near frame and
        /// again sectionLength further along y.
        /// </summary>
        void RenderBraces(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            var bottomOffset = DefaultBottomOffset - BraceHeight;

            drawer.Save();

            drawer.Translate(PostWidth, 0, bottomOffset);

            // horizontal
            drawer.DrawCube(0, PostDepth / 2 - BraceDepth / 2, 0, shelvingWidth - PostWidth * 2, BraceDepth, BraceHeight);

            drawer.Translate(0, PostDepth / 2 - BraceDepth / 2, BraceHeight);

            switch (FrameType.Type)
            {
                case DalmetoFrameType.TypeEnum.Bolted:
                    RenderBolted(drawer, shelvingWidth);
                    
                    // RenderBolted restores its own transform, so this move is measured from the
                    // near frame's brace origin.
                    drawer.Translate(0, sectionLength, 0);
                    
                    RenderBolted(drawer, shelvingWidth);

                    break;
                case DalmetoFrameType.TypeEnum.Welded:
                    RenderWelded(drawer, shelvingWidth);

                    drawer.Translate(0, sectionLength, 0);

                    RenderWelded(drawer, shelvingWidth);
                    break;
            }

            drawer.Restore();
        }

        private void RenderBolted(IDrawer3D drawer, double shelvingWidth)
        {
            drawer.Save();
            RenderBoltedSlopedBraces(drawer, shelvingWidth);
            RenderBoltedTopHorizontalBrace(drawer, shelvingWidth);
            drawer.Restore();
        }

        /// <summary>
        /// Same count and alternation as DrawFrontBoltedSlopedBraces, but in the x-z plane: even
        /// multiples of 24 are built from the left, odd ones are mirrored from the right post. Each
        /// step raises z by 24.
        /// </summary>
        private void RenderBoltedSlopedBraces(IDrawer3D drawer, double shelvingWidth)
        {
            // braces slopes
            var shelvingHeightToStart = ShelvingHeight - DefaultBottomOffset - DefaultBoltedHeight;
            for (float y = 0f; y < shelvingHeightToStart; y += DefaultBoltedHeight)
            {
                if (y == 0 || y % 48 == 0)
                {
                    // Plus
                    drawer.Save();

                    // Rotates about the axis given as (0, 1, 0) by the negated slope angle, so the
                    // bar tilts in the x-z plane of the frame.
                    drawer.Rotate(-GetSlopedAngle(DefaultBoltedHeight, shelvingWidth), 0, 1, 0);

                    drawer.DrawCube(GetSlopedLength(DefaultBoltedHeight, shelvingWidth), BraceDepth, BraceHeight);

                    drawer.Restore();
                }
                else
                {
                    // Minus
                    drawer.Save();

                    drawer.Translate(shelvingWidth - (PostWidth * 2), 0, 0);
                    drawer.Scale(-1, 1, 1);

                    drawer.Rotate(-GetSlopedAngle(DefaultBoltedHeight, shelvingWidth), 0, 1, 0);

                    drawer.DrawCube(GetSlopedLength(DefaultBoltedHeight, shelvingWidth), BraceDepth, BraceHeight);

                    drawer.Restore();
                }

                // next sloped
                drawer.Translate(0, 0, DefaultBoltedHeight);
            }
        }

        /// <summary>
        /// Same placement rule as the 2D bolted top brace: for H = 144 the remainder gives pos 15,
        /// so the bar sits 12 above where the sloped loop stopped.
        /// </summary>
        private void RenderBoltedTopHorizontalBrace(IDrawer3D drawer, double shelvingWidth)
        {
            // top horizontal
            var pos = (ShelvingHeight - DefaultBottomOffset - MinimumTopOffset) % DefaultBoltedHeight;
            pos = pos + MinimumTopOffset;

            double val = 0;
            if (pos >= 15)
            {
                val = DefaultBoltedHeight - MaximumTopOffset; // 24 - 12
            }

            drawer.DrawCube(0, 0, val,
                shelvingWidth - (PostWidth * 2), BraceDepth, BraceHeight);
        }

        private void RenderWelded(IDrawer3D drawer, double shelvingWidth)
        {
            drawer.Save();
            RenderWeldedSlopedBraces(drawer, shelvingWidth);
            RenderWeldedTopHorizontalBrace(drawer, shelvingWidth);
            drawer.Restore();
        }

        /// <summary>
        /// 3D form of the welded loop. Each step builds a diagonal starting 2 up, a horizontal at
        /// gap, and raises z by gap + BraceHeight. Multiples of 84 build from the left, the others
        /// mirrored from the right post.
        /// </summary>
        private void RenderWeldedSlopedBraces(IDrawer3D drawer, double shelvingWidth)
        {
            // sloped
            var shelvingHeightToStart = ShelvingHeight - DefaultBottomOffset - DefaultWeldedHeight;
            var gap = DefaultWeldedHeight - BraceHeight / 2;
            var height = DefaultWeldedHeight - (BraceHeight / 2) - 4;
            for (float y = 0f; y < shelvingHeightToStart; y += DefaultWeldedHeight)
            {
                if (y == 0 || y % 84 == 0)
                {
                    // Plus
                    drawer.Save();

                    drawer.Translate(0, 0, 2);
                    drawer.Rotate(-GetSlopedAngle(height, shelvingWidth), 0, 1, 0);

                    drawer.DrawCube(GetSlopedLength(height, shelvingWidth), BraceDepth, BraceHeight);

                    drawer.Restore();
                }
                else
                {
                    // Minus
                    drawer.Save();

                    drawer.Translate(shelvingWidth - (PostWidth * 2), 0, 2);
                    drawer.Scale(-1, 1, 1);
                    drawer.Rotate(-GetSlopedAngle(height, shelvingWidth), 0, 1, 0);

                    drawer.DrawCube(GetSlopedLength(height, shelvingWidth), BraceDepth, BraceHeight);

                    drawer.Restore();
                }

                // next horizontal top
                drawer.Translate(0, 0, gap);
                drawer.DrawCube(shelvingWidth - (PostWidth * 2), BraceDepth, BraceHeight);

                // next sloped
                drawer.Translate(0, 0, BraceHeight);
            }
        }

        /// <summary>
        /// 3D form of the welded top brace. It is added only when (H - 12) % 42 is at least 24, and
        /// the parity of the full pitches below chooses between the plain and the mirrored
        /// diagonal.
        /// </summary>
        private void RenderWeldedTopHorizontalBrace(IDrawer3D drawer, double shelvingWidth)
        {
            // top horizontal
            var pos = (ShelvingHeight - DefaultBottomOffset - MinimumTopOffset) % DefaultWeldedHeight;
            if (pos >= DefaultWeldedHeight - 18)
            {
                // plus
                if ((ShelvingHeight - DefaultBottomOffset - pos - MinimumTopOffset) / DefaultWeldedHeight % 2 == 0)
                {
                    drawer.Save();

                    drawer.Translate(0, 0, 2);
                    drawer.Rotate(-GetSlopedAngle(pos - (BraceHeight / 2) - 4, shelvingWidth), 0, 1, 0);

                    drawer.DrawCube(GetSlopedLength(pos - (BraceHeight / 2) - 4, shelvingWidth), BraceDepth,
                        BraceHeight);

                    drawer.Restore();
                }
                else // minus
                {
                    drawer.Save();

                    drawer.Translate(shelvingWidth - (PostWidth * 2), 0, 2);
                    drawer.Scale(-1, 1, 1);
                    drawer.Rotate(-GetSlopedAngle(pos - (BraceHeight / 2) - 4, shelvingWidth), 0, 1, 0);

                    drawer.DrawCube(GetSlopedLength(pos - (BraceHeight / 2) - 4, shelvingWidth), BraceDepth,
                        BraceHeight);

                    drawer.Restore();
                }

                drawer.Translate(0, 0, pos - BraceHeight / 2);
                drawer.DrawCube(shelvingWidth - (PostWidth * 2), BraceDepth, BraceHeight);
            }
        }

        /// <summary>
        /// Sets BeamColor for all beams and accessories of the bay, then builds a beam pair per
        /// level plus the accessory chosen by SafetyBarType.
        /// </summary>
        void RenderShelfBeams(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            // x position of beams. here is assumed that both beams are symmetrical
            var beamLength = sectionLength - PostDepth;

            drawer.SetColor(BeamColor);
            
            var levels = GetLevels();
            foreach (var level in levels)
            {
                // left & right beams
                RenderBeamPair(drawer, shelvingWidth, beamLength, level);

                switch (SafetyBarType)
                {
                    case SafetyBarTypeEnum.SafetyBar:
                        RenderSafetyBars(drawer, shelvingWidth, sectionLength, level);
                        break;

                    case SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                        RenderWireMeshDecking(drawer, shelvingWidth, sectionLength, level);
                        break;
                }
            }
        }

        /// <summary>
        /// The first beam runs along the left posts' center line from the near frame. The second is
        /// placed at the opposite corner (shelvingWidth, PostDepth + beamLength) with the 180
        /// argument, so the same RenderBeam routine produces the right-hand beam.
        /// </summary>
        void RenderBeamPair(IDrawer3D drawer, double shelvingWidth, double beamLength, double z)
        {
            drawer.DrawAt(0, PostDepth, z, d => RenderBeam(d, beamLength));
            drawer.DrawAt(shelvingWidth, PostDepth + beamLength, z, 0, 0, 180, d => RenderBeam(d, beamLength));
        }

        /// <summary>
        /// A box of BeamDepth × beamLength × BeamHeight with a bracket at each end. Each bracket's
        /// top meets the beam top, so its bottom is bracketHeight below that.
        /// </summary>
        void RenderBeam(IDrawer3D drawer, double beamLength)
        {
            var bracketHeight = GetBracketHeight();

            drawer.DrawAt(0, 0, BeamHeight - bracketHeight, d => RenderBeamBracket(drawer, bracketHeight));
            drawer.DrawAt(0, beamLength, BeamHeight - bracketHeight, d =>
            {
                // Flipping y makes the far bracket reach back toward the far frame instead of past
                // it.
                drawer.Scale(1, -1, 1);
                RenderBeamBracket(drawer, bracketHeight);
            });

            drawer.DrawCube(BeamDepth, beamLength, BeamHeight);
        }

        /// <summary>
        /// Two thin plates of thickness 0.1 (bend), each bracketHeight tall: one across the beam's
        /// end and one reaching half a post depth back into the post.
        /// </summary>
        void RenderBeamBracket(IDrawer3D drawer, double bracketHeight)
        {
            var bend = 0.1;
            drawer.DrawCube(-bend, -(PostDepth / 2 ) + bend, 0, bend, PostDepth / 2, bracketHeight);
            drawer.DrawCube(0, 0, 0, BeamDepth, bend, bracketHeight);
        }

        /// <summary>
        /// Same spacing as DrawSafetyBars. Each bar is a 2 × 2 bar whose top is flush with the beam
        /// top at this level, spanning between the inner edges of the two beams.
        /// </summary>
        private void RenderSafetyBars(IDrawer3D drawer, double shelvingWidth, double sectionLength, double z)
        {
            if (SafetyBarQuantity == 0) return; // guard clause

            var safetyBarOffset = (sectionLength - PostDepth) / (SafetyBarQuantity + 1);
            var pos = safetyBarOffset;
            for (var i = 0; i < SafetyBarQuantity; i++)
            {
                drawer.DrawCube(HalfPostWidth + BeamDepth / 2, pos + PostDepth - 1, z + BeamHeight - 2,
                    shelvingWidth - (PostWidth + BeamDepth), 2, 2);
                pos += safetyBarOffset;
            }
        }

        /// <summary>
        /// Lays out the wire mesh panels along the reduced length with equal gaps before, between
        /// and after them. For 96: 2 × 45.5 = 91, so each gap is 5 / 3 ≈ 1.67. For 144: 3 × 45.5 =
        /// 136.5, so each gap is 7.5 / 4 = 1.875. Lengths outside the table leave the count at 0,
        /// so no panel is built.
        /// </summary>
        void RenderWireMeshDecking(IDrawer3D drawer, double shelvingWidth, double sectionLength, double z)
        {
            var wireMesh = new SingleWireMesh();
            var beamLength = sectionLength - ExtraLength;

            int multiplyQuantity = 0;

            wireMesh.Depth = shelvingWidth;

            switch (beamLength)
            {
                case 96:
                    multiplyQuantity = 2;
                    wireMesh.Width = 45.5;
                    break;

                case 108:
                    multiplyQuantity = 2;
                    wireMesh.Width = 52.625;
                    break;

                case 120:
                    multiplyQuantity = 2;
                    wireMesh.Width = 52.625;
                    break;

                case 144:
                    multiplyQuantity = 3;
                    wireMesh.Width = 45.5;
                    break;
            }

            var offset = (beamLength - (wireMesh.Width * multiplyQuantity)) / (multiplyQuantity + 1);

            drawer.Save();

            // The quarter turn about z makes the next x translations run along the row length.
            // Panels sit on top of the beam at z + BeamSize.Height.
            drawer.Rotate(90, 0, 0, 1);

            // adjust start point
            drawer.Translate(wireMesh.Width / 2, -(wireMesh.Depth / 2), z + BeamSize.Height); // -(shelvingWidth/2)
            drawer.Translate(ExtraLength, 0, 0);

            // Each panel is preceded by one gap, and the origin then moves past the panel's width
            // to the next gap.
            foreach (var i in Enumerable.Range(1, multiplyQuantity))
            {
                drawer.Translate(offset, 0, 0);
                wireMesh.Render(drawer);
                drawer.Translate(wireMesh.Width, 0, 0);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Bracket height is 8.5 for Redirack and 6 for every other connector. GetLevels uses it so
        /// that the lowest bracket reaches the floor.
        /// </summary>
        double GetBracketHeight()
        {
            switch (ConnectorType)
            {
                case ConnectorTypeEnum.Redirack:
                    return 8.5;
                default:
                    return 6.0;
            }
        }

        /// <summary>
        /// Lazily yields one z per tier. The first is bracket height minus BeamHeight, so the
        /// lowest bracket's bottom is at 0, and each later level is (ShelvingHeight - first) /
        /// Tiers higher. Example: Redirack, BeamHeight 4, ShelvingHeight 144, 3 tiers gives 4.5, 51
        /// and 97.5. With Tiers 0 nothing is yielded.
        /// </summary>
        private IEnumerable<double> GetLevels()
        {
            var z = GetBracketHeight() - BeamHeight;
            var distance = (ShelvingHeight - z) / Tiers;

            for (int i = 0; i < Tiers; i++)
            {
                yield return z;
                z += distance;
            }
        }
    }
}
