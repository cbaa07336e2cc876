/*
 * Defines the base shelving type: its virtual members return neutral defaults (empty lists, zero
 * offsets, no-op calculation, drawing and rendering) for subclasses to override, and its concrete
 * members hold the shared drawing, label and option logic. A static registry maps names to
 * prototype instances. CreateShelving builds a fresh instance of the registered prototype's
 * runtime type, or UnkownShelving when the name is null or not registered, and binds it to a
 * system through InitializeSystem. A name must be registered with RegisterShelving before
 * CreateShelving can resolve it. DrawLayout draws the carriage outline, then the stacked sections,
 * then the frames.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Tortatia.MoDesigner;
using Tortatia.MoMoney;
using MoDraw;
using Newtonsoft.Json;
using Utils.AddIns;
using Utils.Core;
using Utils.Data;
using Utils.RegistryOptions;
using Utils.UI;
using Color = System.Drawing.Color;
using Choice = Foundation.Choice;

namespace Tortatia.Products.Shared
{
    public class AbstractShelving : BaseObject
    {
        /// <summary>
        /// Only each prototype's runtime type is used, because CreateShelving instantiates that
        /// type anew, so no state on the prototype reaches the created shelving. The map is static
        /// and shared by every system.
        /// </summary>
        private static readonly Dictionary<string, AbstractShelving> RegisteredShelvings =
            new Dictionary<string, AbstractShelving>();

        /// <summary>
        /// Assigned by InitializeSystem and null until then. CreateShelving sets it on every
        /// instance it returns.
        /// </summary>
        protected BaseSystem System;

        public virtual void Calculate(BOM quote, Carriage carriage)
        {
        }

        public virtual float GetShelvingCarriageOffset()
        {
            return 0;
        }

        /// <summary>
        /// Calls BeginQuote on the BOM, passes the quote that is current after that call to the
        /// Quote overload, then calls EndQuote. The overload therefore writes only into that
        /// bracketed quote.
        /// </summary>
        public void CalculatePanelExtra(BOM quote, float shelvingHeight)
        {
            quote.BeginQuote();
            var q = quote.GetCurrentQuote();

            CalculatePanelExtra(q, shelvingHeight);

            quote.EndQuote();
        }

        public virtual void CalculatePanelExtra(Quote quote, float shelvingHeight)
        {
        }

        public virtual void Configure(GenericSystem system)
        {
        }

        public virtual void CorrectSectionSize(Carriage carriage)
        {
        }

        public virtual ReferenceShelf CreateReferenceShelf(Section section, Shelf shelf = null)
        {
            return new ReferenceShelf(section, shelf);
        }

        /// <summary>
        /// Activator.CreateInstance needs the registered type to have a public parameterless
        /// constructor. For example, a name that was never registered, like a misspelled one,
        /// silently yields UnkownShelving rather than an error.
        /// </summary>
        public static AbstractShelving CreateShelving(BaseSystem system, string name)
        {
            AbstractShelving shelving;
            if (name != null)
                shelving = RegisteredShelvings.ContainsKey(name)
                    ? (AbstractShelving) global::System.Activator.CreateInstance(RegisteredShelvings[name].GetType())
                    : new UnkownShelving();
            else
                shelving = new UnkownShelving();

            shelving.InitializeSystem(system);

            return shelving;
        }

        public virtual ShelfSupport.SupportType DefaultSupportType()
        {
            return ShelfSupport.SupportType.NONE;
        }

        public virtual string Description()
        {
            return "";
        }

        public virtual void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
        }

        /// <summary>
        /// Draws a square post frameDepth wide at each end, vertically centred on y, and a
        /// 0.75-high beam between them. For example, x=0, frameWidth=36, frameDepth=3 gives posts
        /// spanning x 0..3 and 33..36, and a beam from x 3 to 33 (width 30).
        /// </summary>
        public void DrawFrame(IGraphics2D drawer, float x, float y, float frameWidth, float frameDepth)
        {
            drawer.DrawRectangle(x, y - frameDepth / 2, frameDepth, frameDepth, Color.Black, Color.White);
            drawer.DrawRectangle(x + frameWidth - frameDepth, y - frameDepth / 2, frameDepth, frameDepth, Color.Black,
                Color.White);
            drawer.DrawRectangle(x + frameDepth, y - 0.75 / 2, frameWidth - frameDepth * 2, 0.75, Color.Black,
                Color.White);
        }

        /// <summary>
        /// Frames are laid side by side along x, each starting where the previous one ended, and
        /// each frame's Depth is used as its drawn width. Depths 12 and 18 put frames at x and
        /// x+12.
        /// </summary>
        public void DrawFrames(IGraphics2D drawer, float x, float y, FrameSection frameSection,
            float frameDepth)
        {
            var fx = 0f;
            foreach (var frame in frameSection.Frames)
            {
                DrawFrame(drawer, x + fx, y, frame.Depth, frameDepth);
                fx += frame.Depth;
            }
        }

        /// <summary>
        /// A system that implements ICustomDrawFrame replaces the standard drawing completely.
        /// </summary>
        public void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth)
        {
            if (carriage.System is ICustomDrawFrame customDrawFrame)
            {
                customDrawFrame.DrawFrame(drawer, carriage, x, y, frameDepth);
                return;
            }

            DrawFrameStandard(drawer, carriage, x, y, frameDepth);
        }

        /// <summary>
        /// Each frame section from FrameService.Build is drawn at a y offset that accumulates
        /// section heights. z walks the carriage sections in step with the frame sections. If there
        /// are fewer sections than frame sections, the offset stops growing, and the later frame
        /// sections are drawn at the last offset.
        /// </summary>
        public void DrawFrameStandard(IGraphics2D drawer, Carriage carriage, float x, float y, float frameDepth)
        {
            var fy = 0f;
            var z = 0;
            var frameSections = FrameService.Build(carriage);

            foreach (var frameSection in frameSections)
            {
                DrawFrames(drawer, x, y + fy, frameSection, frameDepth);

                // Exists guards the index, so a missing section adds no height instead of being
                // read.
                if (carriage.Sections.Exists(z))
                    fy += carriage.Sections[z].Height;

                z++;
            }
        }

        public virtual void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
        }

        public virtual void DrawFrontExtra(IGraphics2D drawer, ElevationContext context)
        {
        }

        /// <summary>
        /// The frames are drawn last, so they sit on top. The call resolves to the four-argument
        /// virtual DrawFrame, which draws nothing here unless a subclass overrides it.
        /// </summary>
        public virtual void DrawLayout(IGraphics2D drawer, Carriage carriage)
        {
            DrawLayoutCarriage(drawer, carriage);
            DrawLayoutSections(drawer, carriage);
            DrawFrame(drawer, carriage, 0, 0);
        }

        public virtual void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
        }

        public void FillBOM_ReferenceShelf(BOM quote, Shelf shelf, Section section)
        {
            shelf.GetReferenceShelf()?.Calculate(quote);
        }

        public virtual GenericCollection<float> GetAvailableBaseDepths(float shelfDepth)
        {
            return new GenericCollection<float>();
        }

        public virtual GenericCollection<float> GetAvailableDepths()
        {
            return new GenericCollection<float>();
        }

        public virtual GenericCollection<float> GetAvailableHeights()
        {
            return new GenericCollection<float>();
        }

        public virtual IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield break;
        }

        public virtual GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            return new GenericCollection<ShelfSupportOption>();
        }

        public virtual Dictionary<string, PropertyChoice> GetAvailableShelvingOptions()
        {
            return new Dictionary<string, PropertyChoice>();
        }

        /// <summary>
        /// Default width choices in the unit the callers expect. 39.375 is the only fractional
        /// entry.
        /// </summary>
        public virtual GenericCollection<float> GetAvailableWidths()
        {
            return new GenericCollection<float>
            {
                24,
                30,
                36,
                39.375f,
                42,
                48
            };
        }

        public virtual float GetBackToBackGap()
        {
            return 0;
        }

        public virtual float GetBaseHeight()
        {
            return 0;
        }

        public virtual float GetBaseOffset()
        {
            return 0;
        }

        public virtual float GetCarriageWidth(Carriage carriage, float carriageWidth)
        {
            return carriageWidth;
        }

        public float GetCCSectionWidth(float width)
        {
            return width;
        }

        /// <summary>
        /// Puts "c/c" on a second line under the given text. For example, "36" becomes "36", a line
        /// break, then "c/c".
        /// </summary>
        public string GetCenterToCenter(string value)
        {
            var sb = new StringBuilder();
            sb.Append(value);
            sb.AppendLine();
            sb.Append("c/c");
            return sb.ToString();
        }

        /// <summary>
        /// The virtual float overload uses the fixed-text formatting. GetCenterToCenterText uses
        /// the plain Measure formatting instead.
        /// </summary>
        public virtual string GetCenterToCenter(float value)
        {
            return GetCenterToCenterFixedText(value);
        }

        public string GetCenterToCenterFixedText(float value)
        {
            return GetCenterToCenter(GetFixedDimensionText(value));
        }

        public string GetCenterToCenterText(float value)
        {
            return GetCenterToCenter(GetDimensionText(value));
        }

        public virtual IList<IChoice> GetDoubleFaceSpacers()
        {
            return new List<IChoice>
            {
                new Choice(0f, "None")
            };
        }

        /// <summary>
        /// DrawLayoutCarriage uses this value as both the front margin and the back margin.
        /// </summary>
        public virtual float GetExtraFrontBack()
        {
            return 0.625f;
        }

        public virtual string GetImageLink()
        {
            return "Tortatia/Resources/Unkown.png";
        }

        public virtual float GetInteriorSectionWidth(float width)
        {
            return width;
        }

        public virtual string GetName()
        {
            return "Undefined";
        }

        public virtual float GetSectionShelvingHeight(Section section)
        {
            return section.ShelvingHeight.Value;
        }

        public virtual float GetSectionWidth(float width)
        {
            return MeasureService.ForceMeterValue(width);
        }

        /// <summary>
        /// The result of GenericService.Fix is cast back to float.
        /// </summary>
        public virtual float GetShelfDepth(float shelfDepth)
        {
            return (float) GenericService.Fix(shelfDepth);
        }

        public virtual float GetShelfsBaseSpacing()
        {
            return 0.25f;
        }

        public virtual ShelfSupport GetShelfSupport(ShelfSupport.SupportType supportType)
        {
            return new ShelfSupport(ShelfSupport.SupportType.NONE, 0);
        }

        public virtual string GetShelvingOptionLabel(string shelvingOption)
        {
            return "";
        }

        public virtual IList<IChoice> GetSpaceAroundCarriages()
        {
            return new List<IChoice>();
        }

        public virtual IList<IChoice> GetStoredObjects()
        {
            return new List<IChoice>();
        }

        /// <summary>
        /// With a null section, the new shelf is returned without a position, configuration or
        /// default options. Otherwise it sits below the shelving height by its thickness plus the
        /// base spacing. For example, height 84, thickness 0.75 and spacing 0.25 give position 83.
        /// </summary>
        public virtual Shelf GetTopShelf(Section section, string code)
        {
            var topShelf = Shelf.NewShelf(code, true);

            if (section == null)
                return topShelf;

            topShelf.Position = section.ShelvingHeight.Value - topShelf.Thickness - GetShelfsBaseSpacing();
            topShelf.Configure(section);
            topShelf.SetSystemDefaultOptions();
            return topShelf;
        }

        public virtual string DefaultTopShelf()
        {
            return "";
        }

        public virtual Shelf GetTopShelf(Section section)
        {
            return GetTopShelf(section, DefaultTopShelf());
        }

        public virtual float GetTopShelfThickness(Section section)
        {
            return 0.75f;
        }

        /// <summary>
        /// Reads a boolean keyed by code from this instance's Options. SetOption writes the same
        /// store.
        /// </summary>
        public bool HasOption(string code)
        {
            return RegistryOptionsCommand.GetBoolean(Options, code);
        }

        public virtual bool NeedTop(Section section)
        {
            return false;
        }

        public virtual bool HasQSBaseShelfSupport()
        {
            return false;
        }

        public virtual void InitializeDividers(ComboBoxCommand comboBox)
        {
            comboBox.Clear();
        }

        public virtual void InitializeSystem(BaseSystem system)
        {
            System = system;
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass and its base class are not compatible.
        /// </summary>
        public virtual bool IsCompatible(AbstractShelving shelving)
        {
            return GetType() == shelving.GetType();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a name that is already registered, so each
        /// name can be registered only once.
        /// </summary>
        public static void RegisterShelving(string name, AbstractShelving shelving)
        {
            RegisteredShelvings.Add(name, shelving);
        }

        public virtual void Render(IDrawer3D drawer, Carriage carriage)
        {
        }

        public virtual void Render(IDrawer3D drawer, Section section)
        {
        }

        public void SetOption(string code, bool value)
        {
            RegistryOptionsCommand.SetValue(Options, code, value);
        }

        public virtual bool SwayBraceQualified(Section section)
        {
            return true;
        }

        public virtual bool SwayBraceRequired(Section section)
        {
            return false;
        }

        /// <summary>
        /// By default, a reference shelf needs a depth of at least 12.
        /// </summary>
        public virtual bool ValidateReferenceShelf(float depth)
        {
            return depth >= 12;
        }

        /// <summary>
        /// The outline starts at y = -extraFront and spans the carriage height plus both margins.
        /// For example, Height 24 gives a rectangle from -0.625 that is 25.25 long. The width comes
        /// from carriage.GetCarriageWidth(), not from the virtual GetCarriageWidth here.
        /// </summary>
        protected void DrawLayoutCarriage(IGraphics2D drawer, Carriage carriage)
        {
            var extraFront = GetExtraFrontBack();
            var extraBack = GetExtraFrontBack();
            var outlineLength = extraFront + carriage.Height + extraBack;
            drawer.DrawRectangle(0, -extraFront, carriage.GetCarriageWidth(), outlineLength, Color.Black, Color.White);
        }

        /// <summary>
        /// Sections are stacked downward by GetHeight. Each one is drawn with IsSelected
        /// temporarily false, then its earlier value is restored, so drawing the layout leaves the
        /// selection state as it was.
        /// </summary>
        protected virtual void DrawLayoutSections(IGraphics2D drawer, Carriage carriage)
        {
            var offset = 0f;
            foreach (var section in carriage.Sections)
            {
                var current = section.IsSelected;
                section.IsSelected = false;
                section.Draw(drawer, 0, offset);
                offset += section.GetHeight();
                section.IsSelected = current;
            }
        }

        protected static string GetDimensionText(float value)
        {
            return Foundation.UnitSystem.Measure.Format(value);
        }

        /// <summary>
        /// Values that MeasureService identifies as metric get its fixed measure string. Other
        /// values are fixed by GenericService.Fix before Measure formats them.
        /// </summary>
        private static string GetFixedDimensionText(float value)
        {
            return MeasureService.IsMeter(value)
                ? MeasureService.GetFixedMeasureString(value)
                : Foundation.UnitSystem.Measure.Format(GenericService.Fix(value));
        }

        public virtual void Validate(GenericSystem system)
        {
        }

        #region NEW (#Refactoring 20)

        public virtual bool FilterTiers(int tiers, float shelvingHeight)
        {
            return true;
        }

        public virtual void CalculateShelfs(BOM quote, Section section,
            IList<Shelf> shelfs)
        {
        }

        #endregion

        #region Non_Overridable

        /// <summary>
        /// Keeps shelves that are already base shelves and replaces every other shelf with its base
        /// variant for the system's seismic zone. Duplicates with the same ShelfType are then
        /// dropped, and Distinct keeps the first occurrence. Distinct runs lazily over the list
        /// that was already built.
        /// </summary>
        public static IEnumerable<Shelf> GetBaseShelfs(CoreSystem system, IEnumerable<Shelf> shelfs)
        {
            var results = new List<Shelf>();

            foreach (var shelf in shelfs)
            {
                if (shelf.IsBaseShelf())
                {
                    results.Add(shelf);
                }
                else
                {
                    var mouse = Shelf.NewShelf(shelf.GetBaseShelf(system.SeismicZone.Value));

                    results.Add(mouse);
                }
            }

            return results.Distinct(new ShelfTypeComparer());
        }

        #endregion

        /// <summary>
        /// A per-instance option store. A shelving made by CreateShelving starts with a new, empty
        /// store rather than the prototype's.
        /// </summary>
        public RegistryOptions Options = new RegistryOptions();

        public virtual float GetSectionHeight(Section section)
        {
            return section.Height;
        }


        #region Helpers

        /// <summary>
        /// Shelves count as equal when their ShelfType values compare equal with ==. A null
        /// ShelfType hashes to 0.
        /// </summary>
        private class ShelfTypeComparer : IEqualityComparer<Shelf>
        {
            public bool Equals(Shelf x, Shelf y)
            {
                return x.ShelfType == y.ShelfType;
            }

            public int GetHashCode(Shelf shelf)
            {
                return shelf.ShelfType?.GetHashCode() ?? 0;
            }
        }

        #endregion
    }
}
