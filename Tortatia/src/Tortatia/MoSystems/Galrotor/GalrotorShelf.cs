/*
 * Models a Galrotor shelf whose parts are collected in an IPartAssembly, and that assembly drives
 * pricing, side and front drawing, 3D rendering and the product code. Those paths first call
 * BuildAll. BuildAll runs the subclass Build hook, stamps installation code and color on the
 * assembly, and then adds one divider part reference per computed position for each enabled
 * DividerHelper. Subclasses set up the two divider helpers through ConfigDivider and
 * ConfigDivider2, and SetDividerChoice keeps the shelf's divider choice inside the
 * GetDividerOptions keys. Several drawing and code paths write floored width and depth back into
 * the shared Shelf before building, so calling them changes Shelf as a side effect.
 */
namespace Tortatia.MoSystems.Galrotor;

using global::System;
using global::System.Collections.Generic;
using global::System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using global::ProductsNET;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.MoParts;
using MoSystems.Stationary;
using Utils.Core;

public class GalrotorShelf : AbstractShelf
{
   protected GalrotorDescription DetailedDescription;
   /// <summary>
   /// Used by SideHeight: a regular shelf reports 7.8125, and a base shelf adds 3 to reach 10.8125.
   /// </summary>
   protected float BRACKET_HEIGHT = 7.8125f;
   /// <summary>
   /// First divider set; HasDividerOption reports its HasOptDivider flag.
   /// </summary>
   protected DividerHelper DividerHelper = new DividerHelper();
   /// <summary>
   /// Second divider set; BuildAll adds its parts at the same positions as the first, but only when
   /// its own HasOptDivider is true.
   /// </summary>
   protected DividerHelper DividerHelper2 = new DividerHelper();

   /// <summary>
   /// Set through ConfigShelf; when true and the shelf is a reference shelf, ProductCode appends
   /// "-BRE".
   /// </summary>
   protected bool HasOptBRE = false;
   /// <summary>
   /// Returned by HasReferenceShelfOption; subclasses change it through ConfigReferenceShelf.
   /// </summary>
   protected bool HasOptReferenceShelf = true;

   /// <summary>
   /// Filled by BuildAll and read by Calculate, DrawSide, DrawFrontStandard, Render and
   /// ProductCode.
   /// </summary>
   protected IPartAssembly Part = new PartAssembly();
   /// <summary>
   /// Filled by Add and emptied by Clear; kept apart from the references BuildAll adds to Part.
   /// </summary>
   protected List<PartReference> PartReferences = new List<PartReference>();

   /// <summary>
   /// Registers the label holder option and starts with NewDescription off, so Name and Description
   /// fall back to the base class until a subclass switches it on.
   /// </summary>
   public GalrotorShelf()
   {
      this.ShelfOptions.Add(LabelHolderShelfOption.Instance);
      this.DetailedDescription = new GalrotorDescription()
      {
         NewDescription = false
      };
   }

   public float Depth { get; set; }

   public float Height { get; set; }

   /// <summary>
   /// With the new description the name is three parts, for example base "SHELF", new code "N1" and
   /// old code "O1" give "SHELF\nN1 [O1]".
   /// </summary>
   public override string Name
   {
      get
      {
         if (!DetailedDescription.NewDescription)
         {
            return base.Name;
         }
         return DetailedDescription.BaseDescription + "\n" + DetailedDescription.NewCode + " [" + DetailedDescription.OldCode + "]";
      }
   }

   public string PartColor { get; set; }

   public string PartInstall { get; set; }

   /// <summary>
   /// Fills the dimension placeholders from Shelf.Width and Shelf.Depth, formatted as measures, not
   /// from this class's own Width and Depth.
   /// </summary>
   protected string ProductDescription
   {
      get
      {
         return ProductAPI.Format(DetailedDescription.BaseDescription + "\n" + DetailedDescription.DimDescription, Foundation.UnitSystem.Measure.Format(Shelf.Width), Foundation.UnitSystem.Measure.Format(Shelf.Depth));
      }
   }

   public float Width { get; set; }

   public void Add(PartReference partReference)
   {
      this.PartReferences.Add(partReference);
   }

   /// <summary>
   /// BuildAll(section) ignores the section, so this builds as the parameterless overload does and
   /// then lets the assembly add its own parts to the BOM.
   /// </summary>
   public override void Calculate(Tortatia.MoMoney.BOM quote, Section section)
   {
      this.BuildAll(section);
      this.Part.Calculate(quote);
   }

   /// <summary>
   /// Adds a single line using GetProduct, which is empty here unless a subclass overrides it.
   /// </summary>
   public void Calculate(Tortatia.MoMoney.BOM quote)
   {
      this.BuildAll();
      quote.AddProduct(1, this.GetProduct(), this.PartInstall, this.PartColor);
   }

   /// <summary>
   /// The code is the divider size followed by one less than the floored depth. For example, choice
   /// "6" at depth 16.7 floors to 16, the gauge is forced to 18 and the line is "F615-18". A 9 inch
   /// divider at 18 gauge gets no "-18" suffix.
   /// </summary>
   public override void CalculateDividers(Tortatia.MoMoney.BOM quote, Shelf shelf, float depth,
      float height, string install, string color)
   {
      // Normalizes the choice first so the split below always works on one of the option keys, or
      // on the current value when no options exist.
      this.SetDividerChoice();
      var choiceParts = this.Shelf.DividerOption.Choice.Split('-');
      var dividerSize = float.Parse(choiceParts[0]);
      var DivDepth = MathService.Floor(depth);
      // A bare size such as "6" carries no gauge part and defaults to 20 gauge.
      var DivGauge = choiceParts.Length > 1 ? int.Parse(choiceParts[1]) : 20;

      // 6 inch dividers on shelves 16 deep or more are priced at 18 gauge whatever was chosen.
      if (dividerSize == 6 && DivDepth >= 16)
      {
         DivGauge = 18;
      }

      // A gauge other than 18 or 20 adds no line.
      switch (DivGauge)
      {
         case 18:
            quote.AddProduct(1,
               dividerSize == 9 ? BOM.Format("F{0:0}{1:#}", dividerSize, DivDepth - 1) : BOM.Format("F{0:0}{1:#}-18", dividerSize, DivDepth - 1),
               install,
               color);
            break;
         case 20:
            quote.AddProduct(1, BOM.Format("F{0:0}{1:#}", dividerSize, DivDepth - 1), install, color);
            break;
      }
   }

   public void Clear()
   {
      this.PartReferences.Clear();
   }

   public override string Description()
   {
      if (!DetailedDescription.NewDescription)
      {
         return base.Description();
      }
      return this.ProductCode() + "\n" + this.ProductDescription;
   }

   /// <summary>
   /// Floors width and depth into Shelf before building, then centers the floored width inside the
   /// given one; width 36.5 floors to 36 and shifts the drawing by 0.25.
   /// </summary>
   public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
   {
      Shelf.Width = MathService.Floor(width);
      Shelf.Depth = MathService.Floor(depth);
      this.BuildAll();
      this.Part.DrawSide(drawer, x + (width - Shelf.Width) / 2, y);
   }

   public override IEnumerable<float> GetAvailableDepths()
   {
      return base.GetAvailableDepths(1, 32);
   }

   public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
   {
      var options = new GenericCollection<ShelfSupportOption>();
      options.Add(ShelfSupportOption.GalrotorDefault());
      return options;
   }

   public override Dictionary<string, string> GetBookSupportChoices()
   {
      return new Dictionary<string, string>
      {
         {"LM6S", "LM6S Plain Base 6\""},
         {"LM9S", "LM9S Plain Base 9\""},
         {"LM6SC", "LM6SC Cork Bottom 6\""},
         {"LM9SC", "LM9SC Cork Bottom 9\""},
         {"LM6SM", "LM6SM Magnetic 6\""},
         {"LM9SM", "LM9SM Magnetic 9\""}
      };
   }

   public override Dictionary<string, string> GetDividerOptions()
   {
      return new Dictionary<string, string>
      {
         {"6", "6\" F6 (20 gauge)"},
         {"6-18", "6\" F6 (18 gauge)"},
         {"9-18", "9\" F9 (18 gauge)"}
      };
   }

   public virtual string GetProduct()
   {
      return "";
   }

   /// <summary>
   /// Deducts 11/16 from the nominal width, the same amount GetShelfWidth deducts; 36 gives
   /// 35.3125.
   /// </summary>
   public override float GetRealShelfWidth(float width)
   {
      return width - 11f / 16f;
   }

   public override Dictionary<string, string> GetWireBookSupportChoices(global::Tortatia.Products.Shared.ShelfSupport.SupportType supportType)
   {
      return new Dictionary<string, string>
      {
         {" ",  " "},
         {"W", "W Type"},
         {"V", "V Type"}
      };
   }

   /// <summary>
   /// The front zone runs from 0 up to thickness plus CenterHeight. The side zone starts 7/16 below
   /// the origin and is SideHeight tall.
   /// </summary>
   public override RectangleF GetZone(bool isSide)
   {
      if (!isSide)
      {
         return new RectangleF(0, 0, 1, this.Thickness + this.CenterHeight());
      }
      return new RectangleF(0, -7.0F / 16, 1, this.SideHeight());
   }

   /// <summary>
   /// Book supports are offered on every shelf except a drawer.
   /// </summary>
   public override bool HasBookSupportOption()
   {
      return !IsDrawer();
   }

   public override bool HasDividerOption()
   {
      return this.DividerHelper.HasOptDivider;
   }

   public override bool HasReferenceShelfOption()
   {
      return this.HasOptReferenceShelf;
   }

   public override bool HasWireBookSupportOption()
   {
      return false;
   }

   /// <summary>
   /// Sets the shared KickStrip material before building and drawing, so the assembly is built
   /// while the current system's kick strip color is in place.
   /// </summary>
   public override void Render(IDrawer3D drawer)
   {
      this.SetCurrentKickStripMaterial();
      this.BuildAll();
      this.Part.Render(drawer);
   }

   protected void SetCurrentKickStripMaterial()
   {
      KickStrip.CurrentMaterial = this.GetKickStripMaterial();
   }

   /// <summary>
   /// Falls back to black when there is no section or system, or when the system is not a
   /// FixedUnitSystem with KickStripSameColor. In the fallback cases it also stores black in the
   /// static KickStrip.CurrentMaterial. In the same-color case it returns the shelving color
   /// without storing it, and SetCurrentKickStripMaterial does the store.
   /// </summary>
   protected string GetKickStripMaterial()
   {
      var section = Shelf.GetSection();

      if (section == null)
      {
         return KickStrip.CurrentMaterial = ColorChart.Black.Name;
      }

      var system = section.GetSystem();

      if (system == null)
      {
         return KickStrip.CurrentMaterial = ColorChart.Black.Name;
      }

      if (system is FixedUnitSystem fixedsystem && fixedsystem.KickStripSameColor)
      {
         return fixedsystem.GetShelvingColor();
      }
      return KickStrip.CurrentMaterial = ColorChart.Black.Name;
   }

   /// <summary>
   /// Height defaults to 0 when the caller leaves it out.
   /// </summary>
   public void SetSize(float width, float depth, float height = 0)
   {
      this.Width = width;
      this.Depth = depth;
      this.Height = height;
   }

   /// <summary>
   /// Checks only when wire book supports are selected. It builds a WireBookSupport from the
   /// choice, shelf depth and count, and lets it validate this shelf.
   /// </summary>
   public override void Validate()
   {
      if (!this.Shelf.WireBookSupportOption.Checked)
      {
         return;
      }
      var support = new WireBookSupport(this.Shelf.WireBookSupportOption.Choice, this.Shelf.Depth,
         this.Shelf.WireBookSupportOption.Count);
      support.Validate(this.Shelf);
   }

   protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
   {
      Shelf.Depth = MathService.Floor(depth);
      this.BuildAll();
      this.Part.DrawFront(drawer, x, y);
   }

   /// <summary>
   /// Floors Shelf width and depth in place, not only for the code, before building, so later reads
   /// of Shelf see whole numbers.
   /// </summary>
   protected override string ProductCode()
   {
      Shelf.Width = MathService.Floor(Shelf.Width);
      Shelf.Depth = MathService.Floor(Shelf.Depth);
      this.BuildAll();
      if (this.HasOptBRE & ShelfCommand.GetReferenceShelf(Shelf))
      {
         return this.Part.GetProduct() + "-BRE";
      }
      return this.Part.GetProduct();
   }

   /// <summary>
   /// Zero by default; subclasses with a back raise it, and CenterHeight and GetZone pick that up.
   /// </summary>
   protected virtual float BackHeight()
   {
      return 0;
   }

   /// <summary>
   /// Empty hook where subclasses add their parts to Part; BuildAll calls it before adding
   /// dividers.
   /// </summary>
   protected virtual void Build()
   {
   }

   protected void BuildAll(Section section)
   {
      this.BuildAll();
   }

   /// <summary>
   /// Positions come from GetDividersPositions over Shelf.Width and the divider count. Each part is
   /// placed at the helper's X, at that position, raised by shelf thickness plus the helper's Z,
   /// and rotated by the negated helper angle.
   /// </summary>
   protected virtual void BuildAll()
   {
      this.Build();
      // Passes no section; the base implementation returns "RAYON" regardless.
      this.Part.PartInstall = this.GetInstallationCode(null);
      // Without a system the assembly keeps whatever color it had before.
      if (this.System != null)
      {
         this.Part.PartColor = this.System.GetShelvingColor();
      }
      if (this.HasDividers)
      {
         this.SetDividerChoice();
         var positions = this.GetDividersPositions(this.Shelf.Width, this.GetDividerCount());
         foreach (var position in positions)
         {
            this.Part.Add(new PartReference(this.DividerHelper.DividerPart, 0, this.GetDividerDepth(),
               this.GetDividerHeight(), this.DividerHelper.DividerX, position,
               this.Thickness + this.DividerHelper.DividerZ, 0, -this.DividerHelper.DividerAngle, 0));
         }
         if (this.DividerHelper2.HasOptDivider)
         {
            foreach (var position in positions)
            {
               this.Part.Add(new PartReference(this.DividerHelper2.DividerPart, 0, this.GetDividerDepth(),
                  this.GetDividerHeight(), this.DividerHelper2.DividerX, position,
                  this.Thickness + this.DividerHelper2.DividerZ, 0, -this.DividerHelper2.DividerAngle, 0));
            }
         }
      }
   }

   /// <summary>
   /// With dividers this is the taller of back and divider; a back of 0 and a 6 inch divider give
   /// 6.
   /// </summary>
   protected virtual float CenterHeight()
   {
      if (!this.HasDividers)
      {
         return this.BackHeight();
      }
      return Math.Max(this.BackHeight(), this.GetDividerHeight());
   }

   /// <summary>
   /// HasDividerOption and BuildAll read these values, so subclasses call this during setup, before
   /// the shelf is built.
   /// </summary>
   protected void ConfigDivider(bool optDivider, float x, float z, float angle, Part divider)
   {
      this.DividerHelper.HasOptDivider = optDivider;
      this.DividerHelper.DividerX = x;
      this.DividerHelper.DividerZ = z;
      this.DividerHelper.DividerAngle = angle;
      this.DividerHelper.DividerPart = divider;
   }

   protected void ConfigDivider2(bool optDivider, float x, float z, float angle, Part divider)
   {
      this.DividerHelper2.HasOptDivider = optDivider;
      this.DividerHelper2.DividerX = x;
      this.DividerHelper2.DividerZ = z;
      this.DividerHelper2.DividerAngle = angle;
      this.DividerHelper2.DividerPart = divider;
   }

   protected void ConfigReferenceShelf(bool value)
   {
      this.HasOptReferenceShelf = value;
   }

   /// <summary>
   /// The name becomes short name, a space, then the given name, for example "S1" and "PLAIN" give
   /// "S1 PLAIN". Thickness and the BRE flag are set as well.
   /// </summary>
   protected void ConfigShelf(string shortName, string Name, float Thickness, bool hasBre = false)
   {
      this.PrivateName = shortName + " " + Name;
      this.PrivateShortName = shortName;
      this.PrivateDescription = Name;
      this.PrivateThickness = Thickness;
      this.HasOptBRE = hasBre;
   }

   /// <summary>
   /// Unlike the other overload, this leaves thickness and the BRE flag untouched.
   /// </summary>
   protected void ConfigShelf(string shortName, string description)
   {
      this.PrivateName = shortName + " " + description;
      this.PrivateShortName = shortName;
      this.PrivateDescription = description;
   }

   /// <summary>
   /// Draws dashed marks 2 units tall, evenly spaced across the shelf width. A count of 3 on a
   /// 35.3125 width spaces them about 8.83 apart. A count of 0 makes the step equal the width, so
   /// no line is drawn. Save and Restore undo the dash mode and translation.
   /// </summary>
   protected void DrawSideDrawerDividers(IGraphics2D drawer, float x, float y, int dividerCount)
   {
      var width = this.GetShelfWidth();
      var dist = width / (dividerCount + 1);
      drawer.Save();
      drawer.SetDashMode(true);
      drawer.Translate(x, y);
      for (var distPos = dist; distPos < width; distPos += dist)
      {
         drawer.DrawLine(distPos, 0, distPos, 2);
      }
      drawer.Restore();
   }

   protected virtual float GetDividerDepth()
   {
      return Shelf.Depth;
   }

   /// <summary>
   /// Normalizes the divider choice before the base class computes a height from it.
   /// </summary>
   protected override float GetDividerHeight()
   {
      this.SetDividerChoice();
      return base.GetDividerHeight();
   }

   protected virtual string GetInstallationCode(Section section)
   {
      return "RAYON";
   }

   /// <summary>
   /// Centers the shelf inside Width; because the shelf is always 11/16 narrower, this is always
   /// 11/32. It reads this class's Width property, so SetSize or CreateProduct must set it first.
   /// </summary>
   protected float GetLeftOffset()
   {
      return (Width - this.GetShelfWidth()) / 2;
   }

   /// <summary>
   /// For Width 36 this gives 11/32 plus 35.3125, which is 35.65625.
   /// </summary>
   protected float GetRightOffset()
   {
      return this.GetLeftOffset() + this.GetShelfWidth();
   }

   /// <summary>
   /// Regular shelves take the carriage shelf depth; base and top variants override this with the
   /// base shelf depth.
   /// </summary>
   protected virtual float GetShelfDepth(Section section)
   {
      return section.Carriage.ShelfDepth.Value;
   }

   protected float GetShelfWidth()
   {
      return Width - 11f / 16;
   }

   protected virtual float SideHeight()
   {
      if (this.IsBaseShelf())
      {
         return 3 + BRACKET_HEIGHT;
      }
      else
      {
         return BRACKET_HEIGHT;
      }
   }

   /// <summary>
   /// Keeps a valid choice unchanged and otherwise picks the first key in enumeration order. Leaves
   /// the choice alone when there are no options.
   /// </summary>
   private void SetDividerChoice()
   {
      var choiceValues = new List<string>();
      choiceValues.AddRange(this.GetDividerOptions().Keys);
      if (choiceValues.Count == 0)
      {
         return;
      }
      if (choiceValues.Contains(this.Shelf.DividerOption.Choice))
      {
         return;
      }
      this.Shelf.DividerOption.Choice = choiceValues[0];
   }
}
