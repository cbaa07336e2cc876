/*
 * Models a shelf slot filled by fans and air tubes, laid out from the shelf's LoopAirOptions: fan
 * type, tube diameter, plug type and kit count. GetFanDiameter turns the fan type and tube
 * diameter into a fan size. That size sets the side-view offset, the spacing of fans across the
 * depth in the front view and the 3D placement. The per-shelf Calculate prices nothing; instead
 * the static CalculateComplete walks the carrier carriages, sums the lengths of sections holding
 * this shelf type and passes the total to CalculateLoopAirSection and then CalculateSections. Fan
 * drawings and models are loaded lazily from embedded resources into static fields shared by all
 * instances.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.LoopAirs
{
  public class LoopAirShelf : AbstractShelf
  {
    /// <summary>
    /// CalculateComplete matches this id against Shelf.ShelfType to find loop-air shelves.
    /// </summary>
    public const string Id = "GROWRAKBOLTED.SHELF.LOOPAIR";

    /// <summary>
    /// Together with BaseTubeDiameterVTX, this gives the VTX fan-to-tube ratio of 13/8 that
    /// GetFanDiameter uses.
    /// </summary>
    public const float BaseDiameterVTX = 13;

    public const float BaseTubeDiameterVTX = 8;

    public const float LowerBracketHeight = 1.835f;

    public const float BaseLengthVTX = 10.50f;

    public const float UnderFanExtraHeight = 8.67f;

    /// <summary>
    /// Serves both as the shortest total tube length that gets priced and as the smaller of the two
    /// offered widths.
    /// </summary>
    public const float MinimumTubeLength = 50.25f;

    public const float LoopAirTieBarHeightDepth = 1;

    /// <summary>
    /// One millimetre expressed in inches (1/25.4).
    /// </summary>
    private static readonly double MM2Inches = 0.03937007874015748;

    /// <summary>
    /// Selects how GetFanDiameter sizes the fan.
    /// </summary>
    public enum FanType
    {
      VTX,
      S_LINE
    }

    /// <summary>
    /// Chooses the kit code that CalculateSections adds.
    /// </summary>
    public enum PlugType
    {
      US,
      EU
    }

    public LoopAirShelf()
    {
      PrivateName = "Loop Air";
      PrivateShortName = "LoopAir";
      PrivateDescription = "LOOP AIR";
      PrivateThickness = 7.85f;
      PrivateHeight = 7.85f;
      ImageLink = @"Tortatia/Resources/Shelves/LoopAir.png";
    }

    public override void Configure()
    {
      base.Configure();
    }

    /// <summary>
    /// For VTX the fan scales with the tube: tube 8 gives 13/8*8 = 13, and tube 10 gives 16.25. For
    /// S_LINE only tube diameters 6, 8 and 10 map to fixed sizes. Any other diameter falls through
    /// to 0.
    /// </summary>
    public float GetFanDiameter()
    {
      FanType fan_type = this.Shelf.LoopAirOptions.Value.FanType;
      switch (fan_type)
      {
        case FanType.VTX:
          {
            return BaseDiameterVTX / BaseTubeDiameterVTX * this.Shelf.LoopAirOptions.Value.TubeDiameter;
          }

        case FanType.S_LINE:
          {
            switch (this.Shelf.LoopAirOptions.Value.TubeDiameter)
            {
              case 6:
                return 8.375f;

              case 8:
                return 10f;

              case 10:
                return 12.02f;
            }
          }
          break;
      }

      return 0;
    }

    public override bool HasLoopAirOption()
    {
      // Availability comes from the client access check, not from the shelf's own settings.
      return MoClientAccess.HasLoopAir();
    }

    /// <summary>
    /// Adds nothing for a single shelf, because loop-air parts are priced once per carriage through
    /// CalculateComplete.
    /// </summary>
    public override void Calculate(BOM quote, Section section)
    {
    }

    /// <summary>
    /// For each carrier carriage, sums the lengths of the sections that hold a loop-air shelf. It
    /// prices one tube run of that total length, using the shelves of the carriage's first section
    /// that holds a loop-air shelf.
    /// The count kept is the one from the last matching section.
    /// </summary>
    public static void CalculateComplete(BOM quote, GenericSystemRows rows)
    {
      // Only carrier carriages are considered, and each one is priced on its own.
      foreach (Carriage carrier_carriage in rows.GetCarrierCarriages())
      {
        float total_length = 0;
        int number_of_loop_airs = 0;
        // This is the first section of the carriage that holds a loop-air shelf.
        // It is null only when no section holds one, and then the count stays 0 and
        // nothing is priced.
        Section first_section = carrier_carriage.Sections.FirstOrDefault(s => s.GetGroupShelf().Shelfs.Any(x => x.ShelfType == LoopAirShelf.Id));
        // Every section holding a loop-air shelf adds its length, even when sections without one
        // lie between them. For example, sections of 50 and 48.25 give a total of 98.25.
        foreach (Section section in carrier_carriage.Sections)
        {
          int actual_loop_airs = section.GetGroupShelf().Shelfs.Where(x => x.ShelfType == LoopAirShelf.Id).Count();
          if (actual_loop_airs > 0)
          {
            total_length += section.Length;
            // Below, the count serves only as a nonzero test.
            number_of_loop_airs = actual_loop_airs;
          }
        }

        if (number_of_loop_airs > 0)
        {
          CalculateLoopAirSection(quote, first_section, total_length);
        }
      }
    }

    /// <summary>
    /// A total under MinimumTubeLength produces no lines at all; for example, 48 is dropped while
    /// 50.25 is priced.
    /// </summary>
    private static void CalculateLoopAirSection(BOM quote, Section section, float length)
    {
      if (length < MinimumTubeLength)
      {
        return;
      }

      foreach (Shelf shelf in section.GetGroupShelf().Shelfs)
      {
        LoopAirShelf loop_air = shelf.GetAbstractShelf() as LoopAirShelf;
        if (loop_air != null)
        {
          // Each loop-air shelf in the section adds two of this part, sized as the section width
          // less 1.5 (a 50.25 wide section gives 48.75). It then adds its own kit and tube lines.
          quote.AddProduct(2, BOM.Format("GR.494.{0:8TH}", section.Width - 1.5f));
          loop_air.CalculateSections(quote, length);
        }
      }
    }

    /// <summary>
    /// Adds Kits units of a plug-specific code and Kits units of a tube code that carries the given
    /// length. A plug type other than US or EU adds only the tube line.
    /// </summary>
    public void CalculateSections(BOM quote, float length)
    {
      switch (this.Shelf.LoopAirOptions.Value.PlugType)
      {
        case PlugType.US:
          {
            quote.AddProduct(this.Shelf.LoopAirOptions.Value.Kits, "LA.113.06.01");
            break;
          }

        case PlugType.EU:
          {
            quote.AddProduct(this.Shelf.LoopAirOptions.Value.Kits, "LA.113.06.02");
            break;
          }
      }

      quote.AddProduct(this.Shelf.LoopAirOptions.Value.Kits, BOM.Format("LA.430.06.{0:0000_8TH}", length));
    }

    public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
    {
      drawer.Save();

      // The tube is shifted by half the difference between the fan and tube diameters. For VTX
      // with tube 8 this is 13/2 - 8/2 = 2.5, which centres the tube within the fan's height.
      float fan_extra = GetFanDiameter() / 2 - this.Shelf.LoopAirOptions.Value.TubeDiameter / 2;
      // Places the tube by Shelf.Position rather than by the x and y arguments.
      drawer.Translate(0, Shelf.Position + fan_extra);
      drawer.DrawRectangle(0, 0, width, this.Shelf.LoopAirOptions.Value.TubeDiameter);

      DrawSideFan(drawer);

      drawer.Restore();
    }

    /// <summary>
    /// Each drawing or model in these fields is parsed from its embedded resource on the first
    /// Value read and then reused by every shelf.
    /// </summary>
    public static Lazy<Foundation.Drawing.IDrawable2D> SLine6PO_Front = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_740_001_Front)));

    public static Lazy<Foundation.Drawing.IDrawable2D> SLine6PO_Side = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_740_001_Side)));

    public static Lazy<IDrawable3D> SLine6PO_3D = new Lazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDraw.TortatiaResources.S_LINE_6PO)));

    public static Lazy<Foundation.Drawing.IDrawable2D> SLine8PO_Front = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_741_001_Front)));

    public static Lazy<Foundation.Drawing.IDrawable2D> SLine8PO_Side = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_741_001_Side)));

    public static Lazy<IDrawable3D> SLine8PO_3D = new Lazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDraw.TortatiaResources.S_LINE_8PO)));

    public static Lazy<Foundation.Drawing.IDrawable2D> SLine10PO_Front = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_742_001_Front)));

    public static Lazy<Foundation.Drawing.IDrawable2D> SLine10PO_Side = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_742_001_Side)));

    public static Lazy<IDrawable3D> SLine10PO_3D = new Lazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDraw.TortatiaResources.S_LINE_10PO)));

    public static Lazy<Foundation.Drawing.IDrawable2D> VTX_Front = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_746_001_Front)));

    public static Lazy<Foundation.Drawing.IDrawable2D> VTX_Side = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.D37_746_001_Side)));

    public static Lazy<IDrawable3D> VTX_3D = new Lazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDraw.TortatiaResources.VTX_8PO)));

    /// <summary>
    /// The drawing and rendering methods in this class read these Fan2025 assets.
    /// </summary>
    public static Lazy<IDrawable3D> Fan2025_3D = new Lazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDraw.TortatiaResources.LoopAir_2025)));
    public static Lazy<Foundation.Drawing.IDrawable2D> Fan2025_Side = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.LoopAir_2025_Side)));
    public static Lazy<Foundation.Drawing.IDrawable2D> Fan2025_Front = new Lazy<Foundation.Drawing.IDrawable2D>(() => Foundation.Platform.Factory.LoadDWG(new MemoryStream(MoDraw.TortatiaResources.LoopAir_2025_Face)));

    public void DrawSideFan(IGraphics2D drawer, bool fanUnder = false)
    {
      drawer.Save();
      // Scale(-1, 1) mirrors the view, so the -4.2 shift applies in the mirrored frame. The y
      // shift of space_for_bar leaves 2 units for the bar.
      drawer.Scale(-1, 1);
      float space_for_bar = 2;
      drawer.Translate(-4.2f, -space_for_bar);

      // Draws the Fan2025 side drawing whatever the fan type or tube diameter.
      Fan2025_Side?.Value?.Draw(new ExtensionDrawer(drawer, System));

      drawer.Restore();
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      return new float[]
      {
        36,
        42,
        48
      };
    }

    public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
    {
      GenericCollection<ShelfSupportOption> support_options = new GenericCollection<ShelfSupportOption>();
      support_options.Add(ShelfSupportOption.GreenRakDefault());

      return support_options;
    }

    public override GenericCollection<float> GetAvailableWidths()
    {
      GenericCollection<float> widths = new GenericCollection<float>();
      widths.Add(MinimumTubeLength);
      widths.Add(98.25f);

      return widths;
    }

    /// <summary>
    /// Draws a bar between the uprights at the shelf position, then lays the fans out across the
    /// depth.
    /// </summary>
    protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
    {
      float fan_x = 3;
      float fan_tip = 6;

      drawer.Save();
      drawer.Translate(0, Shelf.Position);

      drawer.SetBackGround(Color.White);
      drawer.DrawRectangle(Agriculture4D.Upright.Width, 0, Shelf.Depth - Agriculture4D.Upright.Width * 2, 1);

      // A single kit is centred across the depth. It is handled separately because the spacing
      // below divides by Kits - 1, and this branch restores the state itself before returning.
      if (this.Shelf.LoopAirOptions.Value.Kits == 1)
      {
        drawer.Translate(Shelf.Depth / 2 - (GetFanDiameter() / 2), 0);
        DrawFrontFan(System, drawer);
        drawer.Restore();

        return;
      }

      // Fans start at fan_x = 3, and the gaps share whatever depth is left after fan_tip (6) and
      // all the fan widths. With depth 48, 3 kits and fan size 13, the gap is (48 - 6 - 39) / 2 =
      // 1.5. The fans then sit at 3, 17.5 and 32, and the last ends at 45, leaving 3 on each side.
      float space_between_fan = (Shelf.Depth - fan_tip - this.Shelf.LoopAirOptions.Value.Kits * GetFanDiameter()) / (this.Shelf.LoopAirOptions.Value.Kits - 1);
      drawer.Translate(fan_x, 0);
      for (int i = 0; i < this.Shelf.LoopAirOptions.Value.Kits; ++i)
      {
        DrawFrontFan(System, drawer);
        drawer.Translate(GetFanDiameter() + space_between_fan, 0);
      }

      drawer.Restore();
    }

    public void DrawFrontFan(CoreSystem system, IGraphics2D drawer, bool fanUnder = false)
    {
      drawer.Save();

      // Draws the Fan2025 front drawing for every fan type, with the drawer state saved and
      // restored around it.
      Fan2025_Front?.Value?.Draw(new ExtensionDrawer(drawer, system));

      drawer.Restore();
    }

    public override void Render(IDrawer3D drawer)
    {
      drawer.Save();
      float fan_extra = GetFanDiameter() / 2 - this.Shelf.LoopAirOptions.Value.TubeDiameter / 2;
      // Uses the same centring offset as DrawSide, applied along the third axis.
      drawer.Translate(0, 0, fan_extra);

      // A right closing side moves the origin to the carriage width less the back-to-back gap and
      // to the section height, then turns it 180 degrees. The rest of the layout is built in that
      // frame.
      switch (this.Shelf.ClosingSide.Value)
      {
        case ClosingSide.Side.None:
          break;

        case ClosingSide.Side.Right:
          {
            drawer.SetOrigin(
              this.Shelf.GetSection().Carriage.GetCarriageWidth() - System.Shelving().GetBackToBackGap(),
              this.Shelf.GetSection().Height, 0, 0, 0, 180);
          }
          break;
      }

      float fan_x = 3;
      float fan_depth = Shelf.Depth;
      GenericCollection<Section> sections = this.Shelf.GetSection().Carriage.Sections;
      Section current_section = this.Shelf.GetSection();
      float fan_tip = 6;
      bool fanUnder = false;

      if (fanUnder && this.Shelf.LoopAirOptions.Value.FanType == FanType.VTX)
      {
        float extra_scale = this.Shelf.LoopAirOptions.Value.TubeDiameter / 8;
        drawer.Translate(0, 0, -5 * extra_scale);
      }

      // A bar spanning the depth between the two uprights, matching the front view.
      drawer.DrawCube(
        Tortatia.Products.Agriculture4D.Upright.Width, 0, -2,
        Shelf.Depth - Agriculture4D.Upright.Width * 2, 1, 1);

      // Only the carriage's last section gets the tie bar, placed at the shelf width along the
      // second axis. It is lowered by half the fan-tube difference, then by 5 more, then by
      // LowerBracketHeight; for VTX with tube 8 that is 4 - 6.5 - 5 - 1.835 = -9.335.
      if (sections.IsLast(current_section))
      {
        // Tie bar.
        drawer.DrawCube(
          Tortatia.Products.Agriculture4D.Upright.Width,
          this.Shelf.Width,
          this.Shelf.LoopAirOptions.Value.TubeDiameter / 2 - GetFanDiameter() / 2 - 5 - LowerBracketHeight,
          fan_depth - Tortatia.Products.Agriculture4D.Upright.Width * 2, 1.156, LoopAirTieBarHeightDepth * 5);
      }

      // A single kit has its tube centred in the depth. It is handled separately because the
      // spacing below divides by Kits - 1.
      if (this.Shelf.LoopAirOptions.Value.Kits == 1)
      {
        drawer.Translate(Shelf.Depth / 2 - this.Shelf.LoopAirOptions.Value.TubeDiameter / 2, 0, 0);

        // Fans are modelled only in the carriage's first section, while every section gets a tube
        // as long as its own height.
        if (sections.IsFirst(current_section))
        {
          RenderFan(drawer, this.Shelf.LoopAirOptions.Value.FanType, this.Shelf.LoopAirOptions.Value.TubeDiameter, fanUnder);
        }

        RenderCylinderForLoopAir(drawer, current_section.Height, fanUnder);

        drawer.Restore();

        return;
      }

      // Uses the same spacing as the front view. The start adds (fan - tube) / 2 so each tube sits
      // centred within its fan's width; for example, 3 + (13 - 8) / 2 = 5.5.
      float space_between_fan = (Shelf.Depth - fan_tip - this.Shelf.LoopAirOptions.Value.Kits * GetFanDiameter()) / (this.Shelf.LoopAirOptions.Value.Kits - 1);
      drawer.Translate(fan_x + (GetFanDiameter() - this.Shelf.LoopAirOptions.Value.TubeDiameter) / 2, 0, 0);
      for (int i = 0; i < this.Shelf.LoopAirOptions.Value.Kits; ++i)
      {
        if (sections.IsFirst(current_section))
        {
          RenderFan(drawer, this.Shelf.LoopAirOptions.Value.FanType, this.Shelf.LoopAirOptions.Value.TubeDiameter, fanUnder);
        }

        RenderCylinderForLoopAir(drawer, current_section.Height, fanUnder);

        drawer.Translate(GetFanDiameter() + space_between_fan, 0, 0);
      }

      drawer.Restore();
    }

    private void RenderLowerBracketVTX(IDrawer3D drawer)
    {
      drawer.DrawCube(this.Shelf.LoopAirOptions.Value.TubeDiameter / 2 - 1.92f,
      -1, -(GetFanDiameter() - this.Shelf.LoopAirOptions.Value.TubeDiameter) / 2 - LowerBracketHeight, 3.84f, 2, 2.5f);
    }

    /// <summary>
    /// Places the shared Fan2025 model with a fixed origin and a 90-degree turn, lowered by half
    /// the tube diameter.
    /// </summary>
    public void RenderFan(IDrawer3D drawer, FanType fanType, float loopAirDiameter, bool fanUnder = false)
    {
      drawer.Save();

      drawer.SetOrigin(-0.905, -2, 1.1 - this.Shelf.LoopAirOptions.Value.TubeDiameter / 2, 90, 0, 0);
      Fan2025_3D?.Value?.Render(drawer);

      drawer.Restore();
    }

    private void RenderTieBars(IDrawer3D drawer, Carriage carriage)
    {
      drawer.Save();

      foreach (Section current_section in carriage.Sections)
      {
        foreach (Shelf shelf in current_section.GetGroupShelf().Shelfs)
        {
          drawer.DrawCube(
                  Tortatia.Products.Agriculture4D.Upright.Width * 1.75, -0.578, shelf.Position + 9.4f,
                  shelf.Depth - Agriculture4D.Upright.Width * 2, 1.156, 5);

          if (carriage.Sections.IsLast(current_section))
          {
            drawer.DrawCube(
             Tortatia.Products.Agriculture4D.Upright.Width * 1.75, -0.578 + current_section.Height, shelf.Position + 9.4f,
             shelf.Depth - Agriculture4D.Upright.Width * 2, 1.156, 5);
          }
        }

        drawer.Translate(0, current_section.Height, 0);
      }

      drawer.Restore();
    }

    private void RenderFansVTX(IDrawer3D drawer)
    {
      RenderLowerBracketVTX(drawer);

      // fan
      float ratio = this.Shelf.LoopAirOptions.Value.TubeDiameter / 8;
      drawer.Translate(this.Shelf.LoopAirOptions.Value.TubeDiameter / 2, -BaseLengthVTX * ratio / 2, this.Shelf.LoopAirOptions.Value.TubeDiameter / 2);
      drawer.Scale(ratio, ratio, ratio);

      drawer.Rotate(90, 0, 0, 1);

      VTX_3D.Value.Render(drawer);
    }

    /// <summary>
    /// Moves to the tube's centre and turns -90 about the first axis, so the cylinder runs along
    /// the second axis. It then draws the cylinder with the given length, sized by half the tube
    /// diameter.
    /// </summary>
    private void RenderCylinderForLoopAir(IDrawer3D drawer, float length, bool fanUnder = false)
    {
      drawer.Save();
      float semi = this.Shelf.LoopAirOptions.Value.TubeDiameter / 2;
      drawer.Translate(semi, 0, semi);
      drawer.Rotate(-90, 1, 0, 0);
      drawer.DrawCylinder(semi, semi, (float)length);

      drawer.Restore();
    }

    private void RenderFansSLine(IDrawer3D drawer)
    {
      switch (this.Shelf.LoopAirOptions.Value.TubeDiameter)
      {
        case 6:
          {
            drawer.Translate(this.Shelf.LoopAirOptions.Value.TubeDiameter / 2, 0, this.Shelf.LoopAirOptions.Value.TubeDiameter / 2);
            drawer.Scale(MM2Inches, MM2Inches, MM2Inches);
            drawer.Rotate(90, 1, 0, 0);

            SLine6PO_3D.Value.Render(drawer);
          }
          break;

        case 8:
          {
            drawer.Translate(this.Shelf.LoopAirOptions.Value.TubeDiameter / 2, 0, this.Shelf.LoopAirOptions.Value.TubeDiameter / 2);

            drawer.Scale(MM2Inches, MM2Inches, MM2Inches);
            drawer.Rotate(90, 1, 0, 0);

            SLine8PO_3D.Value.Render(drawer);
          }
          break;

        case 10:
          {
            drawer.Translate(this.Shelf.LoopAirOptions.Value.TubeDiameter / 2, 0, this.Shelf.LoopAirOptions.Value.TubeDiameter / 2);
            drawer.Rotate(90, 1, 0, 0);

            SLine10PO_3D.Value.Render(drawer);
          }
          break;
      }
    }
  }
}
