using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Objects;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;
using Utils.Data;
using Utils.UI;

namespace Tortatia.Products.Shared
{

    /// <summary>
    /// Represents a shelf.
    /// </summary>
    public class Shelf : IComparable
    {
        public enum ShelfSide { Left, Right, Both };

        private bool Initialized;

        private BaseSystem System;

        private Section Section;

        private AbstractShelf abstractShelf = new UnknownShelf();

        /// <summary>
        /// Type description for shelving.
        /// </summary>
        public string aShelfType;

        public ShelfSide Side = ShelfSide.Both;

        /// <summary>
        /// Width value.
        /// </summary>
        public float Width;

        #region Boolean options

        /// <summary>
        /// True if the shelf was custom configured, otherwise false.
        /// </summary>
        public bool CustomOption;

        /// <summary>
        /// Depth value in inches.
        /// </summary>
        public float Depth;

        /// <summary>
        /// True if shelf is double faced, otherwise false.
        /// </summary>
        public bool DoubleFace;

        public float DrawerHeight;

        /// <summary>
        ///  Front stop height. It depends on the front stop type
        /// </summary>
        public float FrontStopHeight;

        /// <summary>
        /// Industrial dividers are made of rods bar and cables.
        /// </summary>
        public string IndustrialDividers;

        /// <summary>
        /// True if shelf is the top shelf, otherwise false.
        /// </summary>
        public bool IsTop;

        /// <summary>
        /// Vertical position in inches.
        /// </summary>
        public float Position;

        /// <summary>
        /// Amount of textile hooks.
        /// </summary>
        public int TextileHookCount;

        #endregion

        #region ShelfOptions

        public ShelfChoiceOption BookSupportOption;
        public ShelfOption CenterBackStopOption;
        public ShelfChoiceOption DividerOption;
        public ShelfOption LabelHolderOption;
        public ShelfOption ReferenceShelfOption;
        public ShelfChoiceOption WireBookSupportOption;

        public ShelfChoiceOption FrontStopOption;
        public ShelfChoiceOption LightingOption;
        public ShelfChoiceOption PotOption;
        public ShelfChoiceOption PlantOption;
        public ShelfChoiceOption WireMeshDeckingOption;
        public ShelfChoiceOption DropPanelOption;

        #endregion

        #region Custom options

        public CustomOption<ShelfSupportOption> ShelfSupportOption;

        public CustomOption<XRayDividerOption> XRayDividerOption;

        public CustomOption<ClosingSide.Side> ClosingSide;

        public CustomOption<LoopAirOptions> LoopAirOptions;

        #endregion

        /// <summary>
        /// The area where the left click is relevant
        /// </summary>
        public RectangleF Zone;

        public CustomOption<string> StoredObject;

        public Shelf()
        {
            this.BookSupportOption = new ShelfChoiceOption();
            this.CenterBackStopOption = new ShelfOption();
            this.DividerOption = new ShelfChoiceOption();
            this.FrontStopOption = new ShelfChoiceOption();
            this.LabelHolderOption = new ShelfOption();
            this.ReferenceShelfOption = new ShelfOption();
            this.WireBookSupportOption = new ShelfChoiceOption();
            this.LightingOption = new ShelfChoiceOption();
            this.PotOption = new ShelfChoiceOption();
            this.PlantOption = new ShelfChoiceOption();
            this.WireMeshDeckingOption = new ShelfChoiceOption();
            this.DropPanelOption = new ShelfChoiceOption();
            this.XRayDividerOption = new CustomOption<XRayDividerOption>();
            this.ClosingSide = new CustomOption<ClosingSide.Side>();
            this.StoredObject = new CustomOption<string>();

            this.ShelfSupportOption = new CustomOption<ShelfSupportOption>();
            this.LoopAirOptions = new CustomOption<LoopAirOptions>();

            // The filter is set once here; SetParent later changes only where the value is
            // inherited from.
            this.ShelfSupportOption.SetDelegate(ReadFilterShelfSupportOption);
        }

        /// <summary>
        /// Name for shelf.
        /// </summary>
        public string Name
        {
            get
            {
                return abstractShelf.Name;
            }
        }

        public string ShortName
        {
            get
            {
                return abstractShelf.ShortName;
            }
        }

        /// <summary>
        /// The thickness.
        /// </summary>
        public float Thickness
        {
            get
            {
                return abstractShelf.GetThickness();
            }
        }

        /// <summary>
        /// Returns if the shelf is a drawer or doesn't.
        /// </summary>
        public bool IsDrawer
        {
            get
            {
                return abstractShelf.IsDrawer();
            }
        }

        /// <summary>
        /// If the shelf has support.
        /// </summary>
        public bool IsSupported
        {
            get
            {
                return SupportType() == ShelfSupport.SupportType.SUPPORTED;
            }
        }

        /// <summary>
        /// If the shelf is hooked on the section.
        /// </summary>
        public bool IsHooked
        {
            get
            {
                return SupportType() == ShelfSupport.SupportType.HOOKED;
            }
        }

        /// <summary>
        /// Returns true if the Option is a X-RAY option, otherwise false.
        /// </summary>
        public bool IsXRay
        {
            get
            {
                return ShelfType == "QRSCX" | ShelfType == "QRSCDX";
            }
        }

        /// <summary>
        /// True is the shelf was selected by the mouse, otherwise false.
        /// </summary>
        public bool IsSelected { set; get; }

        /// <summary>
        /// Type description for shelving.
        /// </summary>
        public string ShelfType
        {
            get
            {
                return aShelfType;
            }

            set
            {
                SetShelfType(value);
            }
        }

        /// <summary>
        /// Returns if shelf wants to be read
        /// </summary>
        /// <param name="value">The desired shelf support option</param>
        /// <returns>It returns the current shelf support option or new shelf support option from parent that user desire</returns>
        private ShelfSupportOption ReadFilterShelfSupportOption(ShelfSupportOption value)
        {
            // Installed as the read filter of ShelfSupportOption, so shelf types with custom
            // support options replace the inherited value with one they offer.
            if (abstractShelf?.HasCustomShelfSupportOption() ?? false)
            {
                return GetShelfSupportOption(value);
            }
            return value;
        }

        /// <summary>
        /// Adds the costs to the Quote.
        /// </summary>
        /// <param name="quote">The quote where should be added.</param>
        /// <param name="section">Section from where the shelf belongs.</param>
        public void Calculate(BOM quote, Section section)
        {
            // Configure runs first so depth, width and the parent section are current before any
            // part is added.
            Configure(section);

            GetAbstractShelf().Calculate(quote, section);

            CalculateReferenceShelf(quote, section);
            CalculateWireBookSupport(quote, section);
            CalculateBookSupport(quote);
            CalculateLabelHolder(quote);
            CalculateDividers(quote, section);
        }

        /// <summary>
        /// Calculate the divider using a double-deck configuration.
        /// </summary>
        /// <param name="quote">The BOM where the cost is added</param>
        /// <param name="section">The section where the shelf belongs.</param>
        public void CalculateDivider(BOM quote, Section section)
        {
            string color = section.GetSystem().GetShelvingColor();
            // A choice that does not parse leaves the height at zero.
            float.TryParse(DividerOption.Choice, out var height);

            // A full-depth shelf in a double-faced section gets two dividers of half depth, one
            // per face, instead of one of full depth.
            if (GetShelfSupportOption().FullDepth && section.IsDoubleFace())
            {
                float dividerDepth = Depth / 2;
                const string divider = "QSDIV";

                abstractShelf.CalculateDividers(quote, this, dividerDepth, height, divider, color);
                abstractShelf.CalculateDividers(quote, this, dividerDepth, height, divider, color);
                return;
            }

            abstractShelf.CalculateDividers(quote, this, Depth, height, "QSDIV", color);
        }

        public Shelf Clone()
        {
            Shelf shelf = new Shelf();
            shelf.Copy(this);
            return shelf;
        }

        /// <summary>
        /// Customize the shelf.
        /// </summary>
        public void Configure()
        {
            abstractShelf.Configure();
        }

        /// <summary>
        /// Customize the shelf using a section as reference.
        /// </summary>
        /// <param name="section">The section as reference</param>
        public void Configure(Section section)
        {
            // Re-applies the current type; this is a no-op once initialized and only builds the
            // abstract shelf the first time.
            ShelfType = aShelfType;

            if (section == null)
            {
                return;
            }

            // Initialize and SetParent must run before depth is read, because IsFullDepth and
            // GetShelfSupportOption use the system, the section and the inherited support option.
            Initialize(section.GetSystem());
            SetParent(section);

            // The section's height becomes the shelf's width.
            Width = section.Height;
            DoubleFace = section.IsDoubleFace();

            // Base, top and bottom shelves ask the section for the depth with the first flag set;
            // all other shelves ask with it cleared.
            if (IsBaseShelf() || IsTop || IsBottomShelf())
            {
                Depth = section.GetDepth(true, IsFullDepth());
            }
            else
            {
                Depth = section.GetDepth(false, IsFullDepth());
            }

            // Runs last so the slot snap and the top check use the section set above.
            CorrectPosition();
        }

        /// <summary>
        /// Copy properties from a Shelf.
        /// </summary>
        /// <param name="source">The Shelf that copies to this one.</param>
        public void Copy(Shelf source)
        {
            // ShelfType is assigned through its setter, which rebuilds the abstract shelf for a
            // new type.
            this.Side = source.Side;
            this.ShelfType = source.ShelfType;
            this.Position = source.Position;
            this.ClosingSide.Copy(source.ClosingSide);
            this.ReferenceShelfOption.Copy(source.ReferenceShelfOption);
            this.IsSelected = source.IsSelected;
            this.ShelfSupportOption.Copy(source.ShelfSupportOption);
            // Copies the stored value too, in addition to the option wrapper copied on the line
            // above.
            this.ShelfSupportOption.Value.Copy(source.ShelfSupportOption.Value);
            this.CustomOption = source.CustomOption;
            this.BookSupportOption.Copy(source.BookSupportOption);
            this.WireBookSupportOption.Copy(source.WireBookSupportOption);
            this.DividerOption.Copy(source.DividerOption);
            this.FrontStopOption.Copy(source.FrontStopOption);
            this.LabelHolderOption.Copy(source.LabelHolderOption);
            this.CenterBackStopOption.Copy(source.CenterBackStopOption);
            // X-ray and loop air values are copied field by field into this shelf's existing
            // objects.
            this.XRayDividerOption.Value.SideCount = source.XRayDividerOption.Value.SideCount;
            this.XRayDividerOption.Value.MiddleCount = source.XRayDividerOption.Value.MiddleCount;
            this.XRayDividerOption.Value.Height = source.XRayDividerOption.Value.Height;

            this.LightingOption.Copy(source.LightingOption);
            this.PotOption.Copy(source.PotOption);
            this.PlantOption.Copy(source.PlantOption);
            this.WireMeshDeckingOption.Copy(source.WireMeshDeckingOption);
            this.DropPanelOption.Copy(source.DropPanelOption);
            this.DrawerHeight = source.DrawerHeight;
            this.FrontStopHeight = source.FrontStopHeight;
            this.IndustrialDividers = source.IndustrialDividers;
            this.TextileHookCount = source.TextileHookCount;
            this.LoopAirOptions.Value.FanType = source.LoopAirOptions.Value.FanType;
            this.LoopAirOptions.Value.TubeDiameter = source.LoopAirOptions.Value.TubeDiameter;
            this.LoopAirOptions.Value.Kits = source.LoopAirOptions.Value.Kits;
            this.System = source.System;
            this.Width = source.Width;
        }

        /// <summary>
        /// Make sure that the shelf is in a valid position.
        /// </summary>
        public void CorrectPosition()
        {
            float slotSize = GetShelfSupportOption().SlotSize;
            // A slot size of zero means the support option has no slot grid, so the position is
            // left as entered and the division below is never reached.
            if (slotSize.Equals(0))
            {
                return;
            }

            // Snaps Position up to the next slot multiple; with a slot size of 1.5, a position of
            // 10 becomes ceiling(6.67) = 7 slots, i.e. 10.5.
            Position /= slotSize;
            Position = Utils.Core.MathService.Ceiling(Position);
            Position *= slotSize;

            // If snapping up pushed the top of the shelf past the shelving height, step back one
            // slot; only one step is taken, so a shelf taller than one slot can still overrun.
            if (GetTopPosition() > Section.ShelvingHeight.Value)
            {
                Position -= slotSize;
            }
        }

        /// <summary>
        /// Create the product using the shelf properties.
        /// </summary>
        /// <returns></returns>
        public IProduct2 CreateProduct()
        {
            return GetAbstractShelf().CreateProduct();
        }

        public string Description()
        {
            return abstractShelf.Description();
        }

        public void DrawFront(IGraphics2D drawer, float x, float y, Section section, ShelfSide side = ShelfSide.Left)
        {
            Configure(section);
            ReferenceShelf referenceShelf = GetReferenceShelf();

            // Non-short-circuit and; the full-depth front is drawn in addition to the per-side
            // drawing below.
            if (section.IsFullDepth & section.IsDoubleFace())
            {
                abstractShelf.DrawFrontFullDepth(drawer, x, y, Depth);
            }

            switch (side)
            {
                case ShelfSide.Left:
                    abstractShelf.DrawFrontLeft(drawer, x, y, Depth);

                    if (referenceShelf != null)
                    {
                        referenceShelf.DrawElevationB(drawer, x, y);
                    }
                    return;

                // Full-depth shelves draw nothing on the right side, since the full-depth drawing
                // above already covers it.
                case ShelfSide.Right:
                    if (IsFullDepth())
                    {
                        return;
                    }

                    // The right face is drawn offset by one depth from x.
                    abstractShelf.DrawFrontRight(drawer, x + Depth, y, Depth);
                    if (referenceShelf != null)
                    {
                        referenceShelf.DrawElevationB(drawer, x + Depth, y);
                    }
                    return;

                // Both draws nothing beyond the full-depth case above.
                case ShelfSide.Both:
                    return;
            }
        }

        public void DrawSide(IGraphics2D drawer, float x, float y, ElevationContext context, bool isZone = false)
        {
            Configure(context.Section);
            abstractShelf.DrawSide(drawer, x, y, Width, Depth);

            GetReferenceShelf()?.DrawSide(drawer, x, y);

            // Only the side view records the click zone, using device coordinates from the
            // transform.
            if (isZone)
            {
                var point = drawer.Transform(new PointF(x, y));
                ConfigZone(point.X, point.Y);
            }

            // Selection highlight is drawn on screen only, never when printing.
            if (!drawer.IsPrinter & IsSelected)
            {
                DrawSelection(drawer, context);
            }
        }

        public void DrawSideComment(IGraphics2D drawer, float x, float y, Section section)
        {
            Configure(section);

            // Configure runs even when comments are hidden, so the section stays set.
            if (!CanvasOptions.Main.ShowComments)
            {
                return;
            }

            if (!abstractShelf.HasComment)
            {
                return;
            }
            string description = abstractShelf.Description();
            PointF legendPosition = abstractShelf.GetCommentPoint();
            drawer.Save();
            drawer.Translate(x + legendPosition.X, y + legendPosition.Y);
            Parts.Instance.DrawCircleCommentLegend(drawer, 0, 0, description);
            drawer.Restore();
        }

        /// <summary>
        /// Equals the shelf.
        /// </summary>
        /// <param name="shelf">Shelf to check.</param>
        /// <returns>True if shelf has same properties.</returns>
        public bool Equals(Shelf shelf)
        {
            // Compares type, position, options and hook count; side, width, depth, drawer and
            // front stop heights and X-ray and loop air values are not compared.
            if (ShelfType != shelf.ShelfType)
            {
                return false;
            }

            if (!Position.Equals(shelf.Position))
            {
                return false;
            }

            if (!ReferenceShelfOption.Equals(shelf.ReferenceShelfOption))
            {
                return false;
            }

            if (!ShelfSupportOption.Value.Equals(shelf.ShelfSupportOption.Value))
            {
                return false;
            }

            if (!BookSupportOption.Equals(shelf.BookSupportOption))
            {
                return false;
            }

            if (!WireBookSupportOption.Equals(shelf.WireBookSupportOption))
            {
                return false;
            }

            if (!DividerOption.Equals(shelf.DividerOption))
            {
                return false;
            }

            if (!FrontStopOption.Equals(shelf.FrontStopOption))
            {
                return false;
            }

            if (!LabelHolderOption.Equals(shelf.LabelHolderOption))
            {
                return false;
            }

            if (!CenterBackStopOption.Equals(shelf.CenterBackStopOption))
            {
                return false;
            }

            if (!LightingOption.Equals(shelf.LightingOption))
            {
                return false;
            }

            if (!PotOption.Equals(shelf.PotOption))
            {
                return false;
            }

            if (!PlantOption.Equals(shelf.PlantOption))
            {
                return false;
            }

            if (!WireMeshDeckingOption.Equals(shelf.WireMeshDeckingOption))
            {
                return false;
            }

            if (!DropPanelOption.Equals(shelf.DropPanelOption))
            {
                return false;
            }

            if (TextileHookCount != shelf.TextileHookCount)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get the Position when the shelf starts.
        /// </summary>
        /// <returns></returns>
        public float GetBottomPosition()
        {
            return GetAbstractShelf().GetBottomPosition(this);
        }

        /// <summary>
        /// Get the Position when the shelf ends.
        /// </summary>
        /// <returns></returns>
        public float GetTopPosition()
        {
            return GetAbstractShelf().GetTopPosition(this);
        }

        /// <summary>
        /// Gets the abstract shelf.
        /// </summary>
        /// <returns></returns>
        public AbstractShelf GetAbstractShelf()
        {
            return abstractShelf;
        }

        /// <summary>
        /// The area where the shelf is located.
        /// </summary>
        /// <param name="isSide">If the area is from side elevation, otherwise from front elevation.</param>
        /// <returns></returns>
        public RectangleF GetArea(bool isSide = false)
        {
            float leftSide = 0;

            // Front views leave 1.5 below the position for a reference shelf; side views of
            // supported shelves leave 1.625 instead.
            if (!isSide && ShelfCommand.GetReferenceShelf(this))
            {
                leftSide = Math.Max(leftSide, 1.5F);
            }

            if (isSide && abstractShelf.GetSupportType(SupportType()) == ShelfSupport.SupportType.SUPPORTED)
            {
                leftSide = Math.Max(leftSide, (float)1.625); // support height + reference
            }

            RectangleF zone = abstractShelf.GetZone(isSide);
            float zoneHeight = zone.Height + zone.Y;

            // A zone that starts below zero widens the margin to cover it; the result spans from
            // the position minus the margin to the top of the zone.
            leftSide = Math.Max(leftSide, -zone.Y);

            return new RectangleF(0, GetPosition() - leftSide, 1, leftSide + zoneHeight);
        }

        /// <summary>
        /// Gets the available depths for that shelf type.
        /// </summary>
        public IEnumerable<float> GetAvailableDepths()
        {
            return abstractShelf.GetAvailableDepths();
        }

        /// <summary>
        /// Gets the available drawer heights for that shelf type.
        /// </summary>
        /// <returns></returns>
        public GenericCollection<float> GetAvailableDrawerHeights()
        {
            return abstractShelf.GetAvailableDrawerHeights();
        }

        /// <summary>
        /// Gets the available front stop heights.
        /// </summary>
        /// <returns></returns>
        public GenericCollection<float> GetAvailableFrontStopHeights()
        {
            return abstractShelf.GetAvailableFrontStopHeights();
        }

        /// <summary>
        /// Gets the available shelf support options.
        /// </summary>
        /// <returns></returns>
        public GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            return abstractShelf.GetAvailableShelfSupportOption();
        }

        /// <summary>
        /// Gets the area of the shelf.
        /// </summary>
        /// <param name="hasSide">If sides are calculated for area.</param>
        /// <returns></returns>
        public RectangleF GetBaseArea(bool hasSide)
        {
            // X-ray types are moved up 0.25 and the listed plain types up 0.5; other types keep
            // the area from GetArea.
            RectangleF area = GetArea(hasSide);
            switch (ShelfType)
            {
                case "QRSCX":
                case "QRSCDX":
                    area.Y += (float)0.25;
                    break;

                case "QRS":
                case "QRSC":
                case "QRSS":
                case "QRSF":
                    area.Y += (float)0.5;
                    break;
            }

            return area;
        }

        /// <summary>
        /// Gets the base shelf.
        /// </summary>
        public string GetBaseShelf(int sismicZone)
        {
            return abstractShelf.GetBaseShelf();
        }

        public float GetDividerHeight()
        {
            try
            {
                // Parses as an integer, so a fractional or non-numeric choice yields 0 through the
                // catch.
                return int.Parse(DividerOption.Choice);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the value from the shelf.
        /// </summary>
        public float GetExtraPanelWidth()
        {
            return abstractShelf?.GetExtraPanelWidth() ?? 0;
        }

        /// <summary>
        /// Gets the information of the image link.
        /// </summary>
        public string GetImageLink()
        {
            return GetAbstractShelf().GetImageLink();
        }

        public float GetKickStripSize()
        {
            return GetAbstractShelf().GetKickStripSize();
        }

        public float GetLinearFeet(float width)
        {
            return abstractShelf.GetLinearFeet(width);
        }

        /// <summary>
        /// Gets the square feet of the shelf.
        /// </summary>
        /// <returns></returns>
        public float GetSquareFeet(Section section)
        {
            return abstractShelf.GetSquareFeet(section);
        }

        /// <summary>
        /// Returns the position of the shelf.
        /// </summary>
        /// <returns></returns>
        public float GetPosition()
        {
            // Shifts the position by the gap between the thickness and the next whole number; a
            // thickness of 1.25 gives an adjustment of 0.75.
            float adjustment = Utils.Core.MathService.Ceiling(Thickness) - Thickness;
            return Position + adjustment;
        }

        public float GetRealShelfWidth(float width)
        {
            return abstractShelf.GetRealShelfWidth(width);
        }

        public ReferenceShelf GetReferenceShelf()
        {
            if (!ShelfCommand.GetReferenceShelf(this))
            {
                return null;
            }
            return Tortatia.Products.Shared.Section.GetShelving(Section).CreateReferenceShelf(Section, this);
        }

        /// <summary>
        /// Gets the reference width.
        /// </summary>
        /// <returns></returns>
        public float GetReferenceShelfWidth()
        {
            return GetReferenceShelf()?.GetReferenceWidth() ?? 0;
        }

        /// <summary>
        /// Gets the section.
        /// </summary>
        /// <returns></returns>
        public Section GetSection()
        {
            return Section;
        }

        public ShelfSupportOption GetShelfSupportOption()
        {
            return GetShelfSupportOption(ShelfSupportOption.Value);
        }

        /// <summary>
        /// Falls back to the first available support option when the requested one is not offered
        /// by this shelf type, and always returns a new copy so the stored value is not changed
        /// here.
        /// </summary>
        private ShelfSupportOption GetShelfSupportOption(ShelfSupportOption value)
        {
            var available = GetAvailableShelfSupportOption();

            var shelfSupportOption = new ShelfSupportOption();
            var contains = available.Any(x => x.Equals(value));
            shelfSupportOption.Copy(contains ? value : available.First);
            // Configures the abstract shelf with the chosen option as a side effect of every read.
            abstractShelf.Configure(this.Section, shelfSupportOption);

            return shelfSupportOption;
        }

        public IStoredObject GetStoredObject()
        {
            return StoredObjects.GetStoredObject(GetSection().Carriage.StoredObject.Value);
        }

        /// <summary>
        /// It gets the positions where the support should be drawn or null if the shelf doesn't support those positions.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PointF> GetStoredObjectPositions()
        {
            var storedObject = GetStoredObject();
            return GetAbstractShelf().GetStoredObjectPositions(storedObject);
        }

        /// <summary>
        /// Gets the support type for the shelf.
        /// </summary>
        /// <param name="supportType">Support type from shelf.</param>
        /// <returns></returns>
        public ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType supportType)
        {
            return abstractShelf.GetSupportType(supportType);
        }

        /// <summary>
        /// Gets the wire book support keys and descriptions.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetWireBookSupportChoices()
        {
            return GetAbstractShelf().GetWireBookSupportChoices(SupportType());
        }

        /// <summary>
        /// Gets the wire mesh decking descriptions.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetWireMeshDeckingOptions()
        {
            return GetAbstractShelf().GetWireMeshDeckingOptions();
        }

        /// <summary>
        /// Get all the wire support keys and descriptions.
        /// </summary>
        /// <returns></returns>
        public GenericCollection<ComboBoxControlItem> GetWireBookSupports()
        {
            GenericCollection<ComboBoxControlItem> lista = new GenericCollection<ComboBoxControlItem>();
            // The choices are rebuilt for each key; a key missing on a later call would throw.
            var elements = GetWireBookSupportChoices().Keys.Select(key => new ComboBoxControlItem(key, GetWireBookSupportChoices()[key]));
            lista.AddRange(elements);
            return lista;
        }

        /// <summary>
        /// Returns if the shelf has book support or not.
        /// </summary>
        /// <returns></returns>
        public bool HasBookSupportOption()
        {
            return GetAbstractShelf().HasBookSupportOption();
        }

        /// <summary>
        /// If the shelf has different keys substitution like Universal Mass and other products.
        /// </summary>
        /// <returns></returns>
        public bool HasDifferentKey()
        {
            return abstractShelf != null && abstractShelf.HasDifferentKey();
        }

        /// <summary>
        /// Returns if the shelf has Drawer height or not.
        /// </summary>
        /// <returns></returns>
        public bool HasDrawerHeight()
        {
            return GetAbstractShelf().HasDrawerHeight();
        }

        /// <summary>
        /// Returns if the shelf has front stop height or not.
        /// </summary>
        /// <returns></returns>
        public bool HasFrontStopHeight()
        {
            return GetAbstractShelf().HasFrontStopHeight();
        }

        /// <summary>
        /// Returns if the shelf has reference shelf support option or not.
        /// </summary>
        /// <returns></returns>
        public bool HasReferenceShelfOption()
        {
            // Wheel base systems never offer a reference shelf.
            if (GetSection()?.GetSystem() is Tortatia.Products.WheelBase.WheelBaseSystem)
            {
                return false;
            }
            return GetAbstractShelf().HasReferenceShelfOption();
        }

        /// <summary>
        /// If the shelf has the industrial divider option.
        /// </summary>
        /// <returns></returns>
        public bool HasIndustrialDividers()
        {
            return GetAbstractShelf().HasIndustrialDividers();
        }

        /// <summary>
        /// Returns if the wire book support option is checked and the shelf is above position 5.
        /// </summary>
        /// <returns></returns>
        public bool HasWireBookSupport()
        {
            // Wire book supports count only above position 5; at or below it the option is ignored
            // even when checked.
            return WireBookSupportOption.Checked && Position > 5;
        }

        /// <summary>
        /// If the wire book support has option or not.
        /// </summary>
        /// <returns></returns>
        public bool HasWireBookSupportOption()
        {
            // Supported shelves never offer wire book supports, whatever the abstract shelf
            // allows.
            return SupportType() != ShelfSupport.SupportType.SUPPORTED && GetAbstractShelf().HasWireBookSupportOption();
        }

        /// <summary>
        /// If the shelf has the textile hook option or not.
        /// </summary>
        /// <returns></returns>
        public bool HasTextileHookOption()
        {
            return abstractShelf.HasTextileHookOption();
        }

        /// <summary>
        /// If the shelf has the XRayDivider option or not.
        /// </summary>
        /// <returns></returns>
        public bool HasXRayDividerOption()
        {
            return abstractShelf.HasXRayDividerOption();
        }

        /// <summary>
        /// If the shelf has the LoopAirOption or not.
        /// </summary>
        /// <returns></returns>
        public bool HasLoopAirOption()
        {
            return abstractShelf.HasLoopAirOption();
        }

        /// <summary>
        /// If the x,y is inside the zone.
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y Value</param>
        /// <returns></returns>
        public bool HitTest(float x, float y)
        {
            return Zone.Contains(x, y);
        }

        public void Initialize(BaseSystem system)
        {
            this.System = system;
            abstractShelf.System = system;
            // Re-applies the type so the abstract shelf is built before system defaults are set.
            ShelfType = aShelfType;

            // Custom-configured shelves keep their options; others take the system defaults.
            if (!CustomOption)
            {
                SetSystemDefaultOptions();
            }
        }

        /// <summary>
        /// If the shelf is the base shelf of the section.
        /// </summary>
        /// <returns>True if the shelf is the base shelf of the section, otherwise false.</returns>
        public bool IsBaseShelf()
        {
            return abstractShelf.IsBaseShelf();
        }

        public bool IsBottomShelf()
        {
            // Exact float compare, so only a position of exactly zero counts as the bottom shelf.
            return Position.Equals(0);
        }

        public bool IsFullDepth()
        {
            // A top shelf is full depth only when the section is full depth too; other shelves
            // ignore the section flag.
            if (IsTop)
            {
                return DoubleFace && GetShelfSupportOption().FullDepth && Section.IsFullDepth;
            }

            return DoubleFace && GetShelfSupportOption().FullDepth;
        }

        public bool NeedBaseShelf()
        {
            return abstractShelf.NeedBaseShelf();
        }

        /// <summary>
        /// Gets a new Shelf of the given type.
        /// </summary>
        /// <param name="shelfType">"QRS", "QRSC", "QRSS", "QRSF"</param>
        /// <returns>A new shelf of the given type.</returns>
        public static Shelf NewShelf(string shelfType)
        {
            return NewShelf(shelfType, false);
        }

        public static Shelf NewShelf(string shelfType, bool isTop)
        {
            return new Shelf { ShelfType = shelfType, IsTop = isTop };
        }

        /// <summary>
        /// Render using the section as reference for the shelfs.
        /// </summary>
        /// <param name="drawer">Drawer used to render.</param>
        /// <param name="section">Section used as reference for the shelfs.</param>
        public void Render(IDrawer3D drawer, Section section)
        {
            Configure(section);
            Render(drawer);
        }

        /// <summary>
        /// Render shelf in the 3D drawer.
        /// </summary>
        /// <param name="drawer">Drawer used to render the shelf.</param>
        public void Render(IDrawer3D drawer)
        {
            // Group and saved state wrap the 3D drawing so its transforms do not leak into the
            // caller.
            drawer.BeginGroup();
            drawer.Save();
            new ShelfDrawer3D(this).Render(drawer);
            drawer.Restore();
            drawer.EndGroup();
        }

        public void RenderUnique(IDrawer3D drawer)
        {
            drawer.Save();
            // Moves to the shelf position along the third axis before drawing.
            drawer.Translate(0, 0, Position);
            GetAbstractShelf().Render(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Set the Default ShelfSupport Options
        /// </summary>
        public void SetDefaultOptions()
        {
            abstractShelf.SetDefaultOptions(this);
        }

        public void SetParent(GroupShelf groupShelf)
        {
            ShelfSupportOption.SetParent(groupShelf.ShelfSupportOption);
            ShelfType = aShelfType;
        }

        /// <summary>
        /// The section becomes the parent of support option, closing side and stored object, so
        /// unset values are read from it.
        /// </summary>
        public void SetParent(Section section)
        {
            this.Section = section;
            ShelfSupportOption.SetParent(section.ShelfSupportOption);
            ClosingSide.SetParent(section.ClosingSide);
            StoredObject.SetParent(section.StoredObject);
            ShelfType = aShelfType;
        }

        public void SetParent(BaseSystem system)
        {
            ShelfSupportOption.SetParent(system.DefaultOption.ShelfSupportOption);
            ShelfType = aShelfType;
        }

        /// <summary>
        /// Set Default Shelf Options from System.
        /// </summary>
        public void SetSystemDefaultOptions()
        {
            // Without a system there are no defaults to apply, so the shelf is left unchanged.
            if (System == null)
            {
                return;
            }

            System.SetDefaultShelfOption(this);

            Configure();
        }

        /// <summary>
        /// The current support type.
        /// </summary>
        /// <returns></returns>
        public ShelfSupport.SupportType SupportType()
        {
            return GetSupportType(ShelfSupportOption.Value.SupportType);
        }

        public override string ToString()
        {
            return abstractShelf.Name;
        }

        /// <summary>
        /// Validate if the values inserted are right.
        /// </summary>
        public void Validate()
        {
            abstractShelf.Validate();
        }

        /// <summary>
        /// Validate the depth
        /// </summary>
        /// <param name="depth">Depth to validate</param>
        /// <returns>True if the depth is validated, otherwise false.</returns>
        public bool ValidateDepth(float depth)
        {
            return abstractShelf.ValidateDepth(depth);
        }

        /// <summary>
        /// Validate the height
        /// </summary>
        /// <param name="height">>Height to validate</param>
        /// <returns>True if the height is validated, otherwise false.</returns>
        public bool ValidateHeight(float height)
        {
            return abstractShelf.ValidateHeight();
        }

        /// <summary>
        /// Validate the Height and Tiers BooK Case
        /// </summary>
        /// <param name="height">Height.</param>
        /// <param name="tiers">Tiers</param>
        /// <returns>True if the Height/Tiers is Validated, Otherwise False</returns>
        public bool ValidateTiers(float height, int tiers)
        {
            return abstractShelf.ValidateTiers();
        }

        public string GetColor()
        {
            // Falls back to "FOLLOW" when there is no section or system.
            return GetSection()?.GetSystem()?.GetShelvingColor() ?? "FOLLOW";
        }

        private void ConfigZone(float x, float y)
        {
            var zone = abstractShelf.GetZone(false);
            this.Zone = new RectangleF(x, y + zone.Y, Width, zone.Height);
        }

        /// <summary>
        /// Calculate the bock support.
        /// </summary>
        /// <param name="quote">The BOM where the cost is added</param>
        private void CalculateBookSupport(BOM quote)
        {
            if (!GetAbstractShelf().HasBookSupportOption() || !BookSupportOption.Checked)
            {
                return;
            }

            int count = BookSupportOption.Count;
            // An unknown choice maps to an empty product code, which is still passed to the quote.
            string product = GetBookSupportProduct(BookSupportOption.Choice);
            quote.AddProduct(count, product, "", "", MaterialEnum.Normal);
        }

        /// <summary>
        /// Calculate the dividers for that shelf.
        /// </summary>
        /// <param name="quote">The BOM where the cost is added.</param>
        /// <param name="section">The section where the shelf belongs.</param>
        private void CalculateDividers(BOM quote, Section section)
        {
            // Non-short-circuit or, so the option check is always evaluated; both operands are
            // plain reads.
            if (!abstractShelf.HasDividerOption() | !DividerOption.Checked)
            {
                return;
            }

            // Adds one divider set per counted divider; a count of zero or less adds nothing even
            // when the option is checked.
            for (int i = 1; i <= DividerOption.Count; i++)
            {
                CalculateDivider(quote, section);
            }
        }

        /// <summary>
        /// Calculate the LabelHolder
        /// </summary>
        /// <param name="quote">The BOM where the cost is added</param>
        private void CalculateLabelHolder(BOM quote)
        {
            // Top shelves never get a label holder; exactly one is added per shelf otherwise.
            if (GetAbstractShelf().HasShelfOption() && LabelHolderOption.Checked && !IsTop)
            {
                quote.AddProduct(1, "L5LHP", "", "", MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Calculate the reference shelf cost.
        /// </summary>
        /// <param name="quote">The BOM where the cost is added.</param>
        /// <param name="section">Section which the shelf belongs.</param>
        private void CalculateReferenceShelf(BOM quote, Section section)
        {
            if (!ShelfCommand.GetReferenceShelf(this))
            {
                return;
            }
            Tortatia.Products.Shared.Section.GetShelving(section).FillBOM_ReferenceShelf(quote, this, section);
        }

        /// <summary>
        /// Calculates the wire book supports.
        /// </summary>
        /// <param name="quote">The BOM where the cost is added.</param>
        /// <param name="section">The section where the shelf belongs.</param>
        private void CalculateWireBookSupport(BOM quote, Section section)
        {
            // Returns null when the option is unavailable or unchecked, which stops the
            // calculation before the existence check.
            WireBookSupport wireBook = CreateWireBookSupport(Depth);
            if (wireBook == null)
            {
                return;
            }

            if (!wireBook.Exists(this))
            {
                return;
            }

            // Each counted wire book support adds a part, and a second one for non-top shelves in
            // double-faced full-depth sections.
            for (int i = 1; i <= WireBookSupportOption.Count; i++)
            {
                wireBook.CalculateBOM(quote);

                // If fulldepth it needs 2 supports. One for the front one for the back.
                if (!IsTop && section.IsDoubleFace() && section.IsFullDepth)
                {
                    wireBook.CalculateBOM(quote);
                }
            }
        }

        int IComparable.CompareTo(Object obj)
        {
            // The position difference is truncated to int, so shelves less than one unit apart
            // compare as equal.
            return (int)(Position - ((Shelf)obj).Position);
        }

        /// <summary>
        /// Creates a new wire book support.
        /// </summary>
        /// <returns></returns>
        private WireBookSupport CreateWireBookSupport(float shelfDepth)
        {
            if (!HasWireBookSupportOption() | !WireBookSupportOption.Checked)
            {
                return null;
            }

            return new WireBookSupport(WireBookSupportOption.Choice, shelfDepth, 1);
        }

        /// <summary>
        /// Draws the shelf when it is selected.
        /// </summary>
        /// <param name="drawer">The drawer used for drawing.</param>
        private void DrawSelection(IGraphics2D drawer, ElevationContext context)
        {
            var point = drawer.Transform(new PointF(0, 0));
            // The zone is in device coordinates, so the current origin is subtracted to draw it in
            // local space.
            drawer.DrawRectangle(Zone.X - point.X, Zone.Y - point.Y, Zone.Width, Zone.Height, Color.Empty, Color.FromArgb(100, 0, 0, 200));
        }

        /// <summary>
        /// Gets the reference  product for book supports.
        /// </summary>
        /// <param name="code">Code to translate.</param>
        /// <returns></returns>
        private static string GetBookSupportProduct(string code)
        {
            // Maps a book support choice to the product code used in the bill of materials;
            // several codes map to themselves.
            switch (code)
            {
                case "LM9SM":
                    return "LM9SMAG";

                case "LM9SC":
                    return "LM9SCORKNEW";

                case "LM9S":
                    return "LM9S";

                case "LM6SM":
                    return "LM6SMAG";

                case "LM6SC":
                    return "LM6SCORK";

                case "LM6S":
                    return "LM6S";

                case "QS.BKSPM9":
                    return "QS.BKSPM9";

                case "QS.BKSPM6":
                    return "QS.BKSPM6";

                case "QS.BKSPC9":
                    return "QS.BKSPC9";

                case "QS.BKSPC6":
                    return "QS.BKSPC6";

                case "QS.BKSP9":
                    return "QS.BKSP9";

                case "QS.BKSP6":
                    return "QS.BKSP6";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Customize shelf depending on product type.
        /// </summary>
        /// <param name="shelfType">Product type of the shelf.</param>
        private void SetShelfType(string shelfType)
        {
            // Re-creating the abstract shelf for an unchanged type is skipped once initialized, so
            // repeated Configure calls keep the abstract shelf and its state.
            if (abstractShelf != null && shelfType == aShelfType && Initialized)
            {
                return;
            }

            aShelfType = shelfType;

            // Assigning aShelfType first means ShelfType here already reads the new value; a null
            // type falls back to UnknownShelf so callers never see a null abstract shelf.
            abstractShelf = (ShelfType != null) ? AbstractShelf.NewShelf(shelfType) : new UnknownShelf();
            // Initialize receives this shelf, so the abstract shelf must be assigned before the
            // call and Initialized set only after it.
            abstractShelf.Initialize(this);
            Initialized = true;
        }
    }

    public class ShelfChoiceOption : ShelfOption
    {
        public string Choice;
        public int Count;

        public void Copy(ShelfChoiceOption Source)
        {
            base.Copy(Source);

            Count = Source.Count;
            Choice = Source.Choice;
        }

        public bool Equals(ShelfChoiceOption aShelfChoiceOption)
        {
            // Non-short-circuit and; all three fields must match.
            return (Checked == aShelfChoiceOption.Checked) & (Count == aShelfChoiceOption.Count) & (Choice == aShelfChoiceOption.Choice);
        }
    }

    public class ShelfChoiceOptionProperty
    {
        public Property<string> Choice;
        public Property<int> Count;
        public Property<bool> Exists;

        public ShelfChoiceOptionProperty(ShelfChoiceOption option)
        {
            Exists = FieldProperty<bool>.Create(option, "Checked");
            Count = FieldProperty<int>.Create(option, "Count");
            Choice = FieldProperty<string>.Create(option, "Choice");
        }
    }

    public class ShelfChoiceOptionView : Foundation.Windows.View
    {
        public DataView<bool> Checked { get; }
        public DataView<int> Count { get; }
        public DataView<string> Choice { get; }

        private bool Available { get; set; }

        public ShelfChoiceOptionView(string title)
        {
            Available = true;
            Checked = new DataView<bool> { Title = title };
            Count = new DataView<int>();
            Choice = new DataView<string>();

            Checked.ValueChanged += Update;
            // Runs once so visibility matches the initial unchecked state.
            Update();
        }

        public void SetAvailable(bool available)
        {
            Available = available;
        }

        public void Load(ShelfChoiceOption option)
        {
            Checked.Value = option.Checked;
            Count.Value = option.Count;
            Choice.Value = option.Choice;
        }

        public void Save(ShelfChoiceOption option)
        {
            option.Checked = Checked.Value;
            option.Count = Count.Value;
            option.Choice = Choice.Value;
        }

        private void Update()
        {
            // Count is never shown; Choice is shown only while the option is checked.
            if (Available)
            {
                Count.Visible = false;
                Choice.Visible = Checked.Value;
            }
            else
            {
                // When unavailable the option is cleared and disabled; SetAvailable does not
                // re-run this, so it applies on the next change of Checked.
                Checked.Enabled = false;
                Checked.Value = false;
                Count.Visible = false;
                Choice.Visible = false;
            }
        }
    }

    public class ShelfChoiceOptionViewModel : ShelfOptionViewModel
    {
        public DataViewModel<string> Choice { get; }

        public ShelfChoiceOptionViewModel()
        {
            Choice = new DataViewModel<string>();
        }

        public void SetChoices(IEnumerable<Choice<string>> choices)
        {
            Choice.SetChoices(choices);
        }

        public void Load(ShelfChoiceOption option)
        {
            Checked.Value = option.Checked;
            Choice.Value = option.Choice;
        }

        public void Save(ShelfChoiceOption option)
        {
            option.Checked = Checked.Value;
            option.Choice = Choice.Value;
        }
    }

    public class ShelfCommand
    {
        public static bool GetReferenceShelf(Shelf Shelf)
        {
            // Non-short-circuit and, so availability is still checked when the option is
            // unchecked.
            return ReferenceShelfAvailable(Shelf) & Shelf.ReferenceShelfOption.Checked;
        }

        public static bool ReferenceShelfAvailable(Shelf Shelf)
        {
            return Shelf.HasReferenceShelfOption();
        }

        public static void SetReferenceShelf(Shelf Shelf, bool Value)
        {
            // Unavailable reference shelves keep their current checked state.
            if (ReferenceShelfAvailable(Shelf))
            {
                Shelf.ReferenceShelfOption.Checked = Value;
            }
        }
    }

    public class ShelfCountChoiceOptionViewModel : ShelfChoiceOptionViewModel
    {
        public DataViewModel<int> Count { get; }

        public ShelfCountChoiceOptionViewModel()
        {
            Count = new DataViewModel<int>();
            // Counts are offered from the integer choices between 0 and 10.
            Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
        }

        public void Load(ShelfChoiceOption option)
        {
            Checked.Value = option.Checked;
            Count.Value = option.Count;
            Choice.Value = option.Choice;
        }

        public void Save(ShelfChoiceOption option)
        {
            option.Checked = Checked.Value;
            option.Count = Count.Value;
            option.Choice = Choice.Value;
        }
    }

    public class ShelfCountOptionViewModel : OptionViewModel
    {
        public string Title { get; set; }

        public DataViewModel<int> Count { get; }

        public ShelfCountOptionViewModel()
        {
            Count = new DataViewModel<int>();
            Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
        }

        public void Load(ShelfChoiceOption option)
        {
            Count.Value = option.Count;
        }

        public void Load(int value)
        {
            Count.Value = value;
        }

        public void Save(ShelfChoiceOption option)
        {
            option.Count = Count.Value;
        }

        public int Save()
        {
            return Count.Value;
        }
    }

    public class ShelfDepthsControl
    {
        public static Utils.Windows.Control Create(CoreSystem system, Property<float> value)
        {
            return Utils.Windows.Factory.Current.CreateComboBox<float>(value, false);
        }
    }
}
