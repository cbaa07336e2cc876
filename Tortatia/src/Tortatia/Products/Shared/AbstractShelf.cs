/*
 * Base class for shelf types. It keeps a registry from string keys to types so shelves can be
 * created by name. It also supplies default answers for option checks, size lists, 2D drawing, 3D
 * placement and bill-of-materials helpers, which subclasses override. A created shelf must receive
 * its Shelf through Initialize before most members run, because the option properties, divider and
 * front-stop helpers, ProductCode and stored-object placement all read it. Each option property
 * combines the checked state on Shelf with whether the type offers that option, and every
 * Has*Option method here returns false. The front-stop height is parsed from the option's choice
 * text and feeds the zone height, the 3D cube and the part code.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Objects;
using ProductsNET;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    ///   This class is the root of all Tortatia's shelf variants.
    /// </summary>
    public abstract class AbstractShelf
    {
        /// <summary>
        /// Maps a shelf key to a Type: Register fills it and NewShelf instantiates from it.
        /// Hashtable.Add throws on a duplicate key, so each name can be registered only once.
        /// </summary>
        private static readonly Hashtable RegisteredShelves = new Hashtable();

        /// <summary>
        /// Created empty in the constructor; HasShelfOption searches it.
        /// </summary>
        protected readonly List<ShelfOption> ShelfOptions;

        public BaseSystem System;
        protected string PrivateDescription;
        protected float PrivateExtraZoneThickness;
        protected float PrivateHeight;
        protected string PrivateName;
        protected string PrivateProductCode;
        protected string PrivateShortName;
        /// <summary>
        /// Stays null until Initialize sets it; many members below dereference it.
        /// </summary>
        protected Shelf Shelf;

        protected string ImageLink;

        protected float PrivateThickness;

        protected float PrivatePositionOffset;

        public bool HasComment = true;

        protected AbstractShelf()
        {
            System = null;
            PrivateName = "";
            PrivateShortName = "";
            PrivateProductCode = "";
            PrivateDescription = "";
            PrivateThickness = 0.0f;
            PrivatePositionOffset = 0.0f;
            PrivateExtraZoneThickness = 0.0f;
            ImageLink = "Tortatia/Resources/Unknown.png";
            ShelfOptions = new List<ShelfOption>();
        }

        /// <summary>
        /// Whole or fractional depths the subclass supports; ValidateDepth checks against this
        /// list.
        /// </summary>
        public abstract IEnumerable<float> GetAvailableDepths();

        public virtual string Name {
            get { return PrivateName; }
        }

        public string ShortName {
            get { return PrivateShortName; }
        }

        /// <summary>
        ///   Extra Zone Thickness is for products mounted in the base shelf
        /// </summary>
        protected float ExtraZoneThickness {
            get { return PrivateExtraZoneThickness; }
        }

        protected float Thickness {
            get { return PrivateThickness; }
        }

        protected bool HasCenterBackStop {
            // && binds tighter than ||, so a type with HasAlwaysCenterBackStop reports true
            // whatever the option's checked state.
            get { return Shelf.CenterBackStopOption.Checked && HasCenterBackStopOption() || HasAlwaysCenterBackStop; }
        }

        protected virtual bool HasAlwaysCenterBackStop {
            get { return false; }
        }

        protected bool HasDividers {
            get { return Shelf.DividerOption.Checked && HasDividerOption(); }
        }

        protected bool HasFrontStop {
            get { return Shelf.FrontStopOption.Checked && HasFrontStopOption(); }
        }

        protected bool HasLighting {
            get { return Shelf.LightingOption.Checked && HasLightingOption(); }
        }

        protected bool HasPot {
            get { return Shelf.PotOption.Checked && HasPotOption(); }
        }

        protected bool HasPlant {
            get { return Shelf.PlantOption.Checked && HasPlantOption(); }
        }

        protected bool HasWireMeshDecking {
            get { return Shelf.WireMeshDeckingOption.Checked && HasWireMeshDeckingOption(); }
        }

        protected bool HasDropPanel {
            get { return Shelf.DropPanelOption.Checked && HasDropPanelOption(); }
        }

        protected bool HasLoopAir {
            // Depends only on the type offering the option, not on any checked state stored on
            // Shelf.
            get { return HasLoopAirOption(); }
        }

        public virtual void Calculate(BOM quote, Section section)
        {
        }

        public virtual void CalculateDividers(BOM quote, Shelf shelf, float depth, float height, string install, string color)
        {
        }

        public virtual void Configure(Section section, ShelfSupportOption supportOption)
        {
        }

        public virtual void Configure()
        {
        }

        public virtual IProduct2 CreateProduct()
        {
            return new ProductsNET.Product();
        }

        public virtual string Description()
        {
            // The product code line, a CRLF, then the text GetDocumentText returns for the
            // PrivateDescription key.
            return ProductCode() + "\r\n" + Foundation.Globalization.GetDocumentText(PrivateDescription);
        }

        #region Drawing Methods

        /// <summary>
        /// The full-depth, left and right front views all fall back to DrawFrontStandard, a plain
        /// rectangle of the given depth and Thickness, until a subclass overrides them.
        /// </summary>
        public virtual void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {
            DrawFrontStandard(drawer, x, y, depth);
        }

        public virtual void DrawFrontLeft(IGraphics2D drawer, float x, float y, float depth)
        {
            DrawFrontStandard(drawer, x, y, depth);
        }

        public virtual void DrawFrontRight(IGraphics2D drawer, float x, float y, float depth)
        {
            DrawFrontStandard(drawer, x, y, depth);
        }

        public virtual void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // The rectangle is width long and Thickness tall; this default does not use depth.
            DrawSideBase(drawer, x, y, width, Thickness);
        }

        public virtual GenericCollection<float> GetAvailableDrawerHeights()
        {
            GenericCollection<float> results = new GenericCollection<float>();
            // Default drawer heights offered to every subclass that does not override this list.
            results.Add(4f);
            results.Add(5f);
            results.Add(6f);
            results.Add(8f);
            return results;
        }

        public virtual GenericCollection<float> GetAvailableFrontStopHeights()
        {
            return new GenericCollection<float>();
        }

        public virtual GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            return new GenericCollection<ShelfSupportOption>();
        }

        public virtual GenericCollection<float> GetAvailableWidths()
        {
            GenericCollection<float> availableWidths = new GenericCollection<float>();
            // Starts from the floats GenericService.GetFloats gives for 12 to 120 by 1.
            availableWidths.AddRange(GenericService.GetFloats(12, 120, 1));

            // hide 39" wide shelves
            availableWidths.Remove(39);
            // 39.375 is appended in place of 39, so Sort is needed to restore ascending order.
            availableWidths.Add(39.375f);
            availableWidths.Sort();

            return availableWidths;
        }

        public virtual string GetBaseShelf()
        {
            return PrivateShortName;
        }

        public virtual Dictionary<string, string> GetBookSupportChoices()
        {
            return new Dictionary<string, string>();
        }

        public virtual PointF GetCommentPoint()
        {
            // The comment anchor sits 5 units in, at the height of the shelf thickness.
            return new PointF(5, Thickness);
        }

        /// <summary>
        ///   Divider Options into a Dictionary
        /// </summary>
        public virtual Dictionary<string, string> GetDividerOptions()
        {
            return new Dictionary<string, string>();
        }

        public virtual float GetExtraPanelWidth()
        {
            return 0;
        }

        public Dictionary<string, string> GetFrontStopOptions()
        {
            Dictionary<string, string> choices = new Dictionary<string, string>();

            // Keys are plain numbers, the form GetFrontStopCodeHeight can parse from
            // FrontStopOption.Choice; values add an inch mark for display.
            choices["1"] = "1\"";
            choices["2"] = "2\"";
            choices["3"] = "3\"";
            choices["4"] = "4\"";
            choices["5"] = "5\"";
            choices["6"] = "6\"";
            choices["7"] = "7\"";
            choices["8"] = "8\"";

            return choices;
        }

        public string GetImageLink()
        {
            return ImageLink;
        }

        /// <summary>
        /// Default kick strip size for shelves that do not override it.
        /// </summary>
        public virtual float GetKickStripSize()
        {
            return 3.0f;
        }

        /// <summary>
        ///   Lighting Options into a Dictionary
        /// </summary>
        public virtual Dictionary<string, string> GetLightingOptions()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        ///   Override this fct to update linear equation if needed
        /// </summary>
        public virtual float GetLinearFeet(float width)
        {
            // The default linear measure equals the usable width, so 48 gives 46.75.
            return GetRealShelfWidth(width);
        }

        public virtual float GetSquareFeet(Section section)
        {
            return 0;
        }

        public virtual Dictionary<string, string> GetPotOptions()
        {
            return new Dictionary<string, string>();
        }

        public virtual Dictionary<string, string> GetWireMeshDeckingOptions()
        {
            return new Dictionary<string, string> {
                {
                    "Default", "Wire Mesh Decking"
                }
            };
        }

        public virtual Dictionary<string, string> GetPlantOptions()
        {
            return new Dictionary<string, string>();
        }

        public virtual float GetRealShelfWidth(float width)
        {
            // Usable width is the nominal width less 1.25, so 48 becomes 46.75. CalculateFrontStop
            // applies the same 1.25 directly, and GetStoredObjectPositions centers objects within
            // this width.
            return width - 1.25f;
        }

        protected int GetDividerCount()
        {
            // With the option unchecked there are no dividers, whatever count is stored.
            if (!Shelf.DividerOption.Checked) {
                return 0;
            }

            return Shelf.DividerOption.Count;
        }

        protected virtual float GetDividerHeight()
        {
            // Choice has the form "1.5 - 12 in. RazorBox Divider"

            try {
                // Keeps the text before the first hyphen, so "1.5 - 12 ..." parses as 1.5;
                // float.Parse accepts the trailing space. A null choice or unparsable text falls
                // into the catch and yields 0.
                string height = Shelf.DividerOption.Choice;
                if (height.IndexOf("-", StringComparison.Ordinal) != -1) {
                    height = height.Substring(0, height.IndexOf("-", StringComparison.Ordinal));
                }

                return float.Parse(height);
            }
            catch (Exception) {
                return 0;
            }
        }

        protected GenericCollection<float> GetDividersPositions(float width, int dividersCount)
        {
            var dividers = new GenericCollection<float>();

            // Calculte the gap between dividers
            float gap = width / (dividersCount + 1);
            int dividerCount = dividersCount;

            // Odd gaps automatically becomes paired gaps
            if ((gap % 2).Equals(1)) {
                gap++;
            }

            // A zero count, width or gap returns an empty list; with a zero gap the loop below
            // would never advance.
            if (dividerCount.Equals(0) || width.Equals(0) || gap.Equals(0)) {
                return dividers;
            }

            // Steps from 0 by gap up to width inclusive. 0 and an exact width are dropped so that
            // no divider sits on an edge.
            for (float position = 0; position <= width; position += gap) {
                // Avoid the divider to be at the edge of the shelf
                if (!position.Equals(0) & !position.Equals(width)) {
                    dividers.Add(position);
                }
            }

            return dividers;
        }

        #endregion Drawing Methods

        #region Options Methods

        public IEnumerable<PointF> GetStoredObjectPositions(IStoredObject storedObject)
        {
            // Objects are laid out over the usable width, then shifted by half the deduction to
            // center them. Width 48 gives usable 46.75 and an offset of 0.625.
            var realShelfWidth = Shelf.Width;
            var gondolaWidth = GetRealShelfWidth(realShelfWidth);
            var delta = (realShelfWidth - gondolaWidth) / 2;
            return storedObject.GetPositions(gondolaWidth, Shelf.Depth).Select(p => new PointF(p.X + delta, p.Y));
        }

        public virtual ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType supportType)
        {
            return supportType;
        }

        public virtual float GetThickness()
        {
            return Thickness;
        }

        public virtual Dictionary<string, string> GetWireBookSupportChoices(ShelfSupport.SupportType supportType)
        {
            // Key-to-label choices; the blank key gives a blank entry, and supportType is not used
            // by this default.
            return new Dictionary<string, string> {
                {
                    " ", " "
                }, {
                    "W", "W Type"
                }, {
                    "V", "V Type"
                }, {
                    "S", "S Sliding"
                }
            };
        }

        public virtual RectangleF GetZone(bool isSide)
        {
            // Thickness plus extra zone, raised to the front-stop height when that is taller.
            // Thickness 1 with a checked front stop of 3 gives max(1, 3.75) = 3.75. The zone is 1
            // wide and starts at PrivatePositionOffset.
            var zoneHeight = Thickness + ExtraZoneThickness;
            zoneHeight = Math.Max(zoneHeight, GetFrontStopHeight());
            return new RectangleF(0, PrivatePositionOffset, 1, zoneHeight);
        }

        /// <summary>
        ///   Verifies whether the shelf supports the booksupports option.
        /// </summary>
        public virtual bool HasBookSupportOption()
        {
            return false;
        }

        public virtual bool HasCenterBackStopOption()
        {
            return false;
        }

        public virtual bool HasDifferentKey()
        {
            return false;
        }

        public virtual bool HasDividerOption()
        {
            return false;
        }

        public virtual bool HasDrawerHeight()
        {
            return false;
        }

        public virtual bool HasFrontStopHeight()
        {
            return false;
        }

        public virtual bool HasFrontStopOption()
        {
            return false;
        }

        public virtual bool HasIndustrialDividers()
        {
            return false;
        }

        public bool HasLabelHolder()
        {
            return false;
        }

        public virtual string GetLightingOptionTitle()
        {
            return "Lighting";
        }

        public virtual bool HasLightingOption()
        {
            return false;
        }

        public virtual bool HasPotOption()
        {
            return false;
        }

        public virtual bool HasPlantOption()
        {
            return false;
        }

        public virtual bool HasWireMeshDeckingOption()
        {
            return false;
        }

        public virtual bool HasDropPanelOption()
        {
            return false;
        }

        public virtual bool HasReferenceShelfOption()
        {
            return false;
        }

        /// <summary>
        ///   Returns if this section has one or more shelf option.
        /// </summary>
        public bool HasShelfOption()
        {
            // Looks only for LabelHolderShelfOption.Instance in ShelfOptions.
            return ShelfOptions.Contains(LabelHolderShelfOption.Instance);
        }

        public virtual bool HasWireBookSupportOption()
        {
            return false;
        }

        public virtual bool HasXRayDividerOption()
        {
            return false;
        }

        public virtual bool HasTextileHookOption()
        {
            return false;
        }

        public virtual int GetMaximumTextileHookCount()
        {
            return 0;
        }

        public virtual bool HasLoopAirOption()
        {
            return false;
        }

        public void Initialize(Shelf shelf)
        {
            // Only stores the reference; call it before any member that reads Shelf.
            Shelf = shelf;
        }

        public virtual bool IsAdjustableBack()
        {
            return false;
        }

        /// <summary>
        ///   Special 6H / 8 shelf.
        /// </summary>
        public virtual bool IsAdjustableFront()
        {
            return false;
        }

        /// <summary>
        ///   Used in a regular upright to know if we need a base shelf added.
        /// </summary>
        public virtual bool IsBaseShelf()
        {
            return false;
        }

        public virtual bool IsDrawer()
        {
            return false;
        }

        /// <summary>
        ///   Shelves needing a base shelf must return true.
        /// </summary>
        public virtual bool NeedBaseShelf()
        {
            return false;
        }

        public static AbstractShelf NewShelf(string shelfType)
        {
            if (RegisteredShelves.ContainsKey(shelfType)) {
                // Creates the registered type through its public parameterless constructor. The
                // new shelf still needs Initialize. An unregistered key gives an UnknownShelf
                // instead of throwing.
                return (AbstractShelf)Activator.CreateInstance((Type)RegisteredShelves[shelfType]);
            }

            return new UnknownShelf();
        }

        public static void Register(string name, Type shelfType)
        {
            RegisteredShelves.Add(name, shelfType);
        }

        public virtual void Render(IDrawer3D drawerGraphics3D)
        {
        }

        /// <summary>
        ///   Called before a shelf is added or a side is changed, sets the shelf object default options.
        /// </summary>
        public virtual void SetDefaultOptions(Shelf shelf)
        {
        }

        public void SetThickness(float value)
        {
            PrivateThickness = value;
        }

        /// <summary>
        ///   Validates that the shelf is properly configured.
        /// </summary>
        public virtual void Validate()
        {
        }

        public virtual bool ValidateDepth(float depth)
        {
            // The value MathService.Floor returns for depth is compared with the subclass's list
            // using LINQ Contains equality.
            return GetAvailableDepths().Contains(MathService.Floor(depth));
        }

        public virtual bool ValidateHeight()
        {
            return true;
        }

        public virtual bool ValidateTiers()
        {
            return true;
        }

        #endregion Options Methods

        #region Rendering Methods

        #region Bill of Material

        protected virtual void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            DrawSideBase(drawer, x, y, depth, Thickness);
        }

        protected void DrawSideDividers(IGraphics2D drawer, float x, float y, float width, int dividersCount, float dividersHeight)
        {
            var dividersPositions = GetDividersPositions(width, dividersCount);
            foreach (float xPosition in dividersPositions) {
                // Skips a line at position 0.
                if (!xPosition.Equals(0)) {
                    drawer.DrawLine(x + xPosition, y, x + xPosition, y + dividersHeight);
                }

                // Only dividers more than 10 from the left get a legend, so positions 10, 20 and
                // 30 label only 20 and 30.
                if (xPosition > 10) {
                    Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(
                        drawer,
                        x + xPosition,
                        y + dividersHeight,
                        Foundation.Globalization.GetDocumentText("DIVIDER"),
                        true
                    );
                }
            }
        }

        #endregion

        #region 3D Render

        /// <summary>
        ///   Larger product will return a different Y.
        /// </summary>
        public virtual float GetBottomPosition(Shelf shelf)
        {
            return shelf.GetPosition();
        }

        public virtual float GetTopPosition(Shelf shelf)
        {
            return shelf.GetPosition() + shelf.Thickness;
        }

        #endregion 3D Render

        /// <summary>
        ///   Generate product code of this shelf (without sku)
        /// </summary>
        protected virtual string ProductCode()
        {
            // PrivateProductCode is a composite format string: {0} receives Shelf.Width and {1}
            // receives Shelf.Depth.
            return string.Format(PrivateProductCode, Shelf.Width, Shelf.Depth);
        }

        #endregion Rendering Methods

        #region Helpers

        protected void CalculateFrontStop(BOM quote, Section section)
        {
            // ts is the usable width, and the code embeds ts - 0.125. Width 48 gives 46.625 in the
            // NNDDD slot, with the front-stop height h in the 8TH slot.
            float ts = Shelf.Width - 1.25f;
            float h = GetFrontStopCodeHeight();

            string fs = BOM.Format("QS.FRST.{0:8TH}.{1:NNDDD}.01A", h, ts - 0.125f);
            quote.AddProduct(1, fs, "", section.GetSystem().GetShelvingColor());
        }

        /// <summary>
        ///   Render a rectangular shelf way of viewing, starting at x,y dimensions to be computed by providing the width,
        ///   depth, thickness
        /// </summary>
        protected void DrawSideBase(IGraphics2D drawer, float x, float y, float depth, float thickness)
        {
            drawer.DrawRectangle(x, y, depth, thickness, Color.Black, Color.LightGray);
        }

        protected void DrawSideFrontStop(IGraphics2D drawer, float x, float y, float width, float height)
        {
            drawer.DrawRectangle(x, y, width, height, Color.Black, Color.LightGray);
            Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend(
                drawer,
                x + width / 2,
                y + height,
                "FRONT STOP"
            );
        }

        protected void DrawSlots(IGraphics2D drawer, float x, float y, float width, float height, float spacing)
        {
            // Lines fall at 0, spacing, 2 × spacing and so on, strictly below width, so the right
            // edge gets no line. spacing must be positive or the loop never ends.
            for (float xInternal = 0; xInternal <= width; xInternal += spacing) {
                if (xInternal < width) {
                    drawer.DrawLine(x + xInternal, y, x + xInternal, y + height);
                }
            }
        }

        protected IEnumerable<float> GetAvailableDepths(float start, float finish)
        {
            // Lazily yields start, start + 1, and so on up to finish inclusive; 12 to 15 gives 12,
            // 13, 14, 15.
            for (float depth = start; depth <= finish; depth++) {
                yield return depth;
            }
        }

        protected float GetFrontStopHeight()
        {
            if (Shelf.FrontStopOption.Checked) {
                // The drawn front stop is the parsed code height plus 0.75; an unchecked option
                // gives 0.
                return GetFrontStopCodeHeight() + 0.75f;
            }
            return 0;
        }

        protected void RenderFrontStop(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // The length comes from the section's Height less 1.25. The cube sits at x = shelf
            // depth and is 0.1 thick. It starts 0.625 in, half of the 1.25 deduction, which
            // centers it.
            var width = Shelf.GetSection().Height - 1.25f;
            var depth = Shelf.GetSection().GetShelfDepth(false);
            var height = GetFrontStopHeight();

            drawer.DrawCube(depth, 0.625f, 0, 0.1f, width, height);
        }

        /// <summary>
        /// Convenience function for RenderStoredObjects for rendering gondola-wrapped legacy storedObjects.
        /// </summary>
        protected void RenderStoredObjects(IDrawer3D drawer)
        {
            var storedObject = Shelf.GetStoredObject();
            if (storedObject == null) {
                return;
            }
            var positions = GetStoredObjectPositions(storedObject);
            foreach (var position in positions) {
                drawer.Save();
                // position.Y is applied on the drawer's first axis and X on the second.
                drawer.Translate(position.Y, position.X, 0);
                storedObject.Render(drawer);
                drawer.Restore();
            }
        }

        private float GetFrontStopCodeHeight()
        {
            float h;
            // Unparsable choice text counts as 0. An unchecked option returns 0 even when the
            // choice parses.
            if (!float.TryParse(Shelf.FrontStopOption.Choice, out h)) {
                h = 0;
            }

            if (Shelf.FrontStopOption.Checked) {
                return h;
            }

            return 0;
        }

        #endregion Helpers

        protected string GetColor(Section section)
        {
            // A null section, system or color all fall back to "FOLLOW".
            return section?.GetSystem()?.GetShelvingColor() ?? "FOLLOW";
        }

        public virtual bool HasCustomShelfSupportOption()
        {
            return false;
        }
    }
}
