/*
 * Defines a cabinet-style shelving type for the AbstractShelving framework, plus two drawer
 * shelves that go with it. The constructor sets default options, and Initialize registers one
 * instance under NAME and maps nine drawer codes to their classes. The overrides supply the
 * catalog choices (depths, heights, shelves, supports, dividers), one bill-of-materials line per
 * section, 2D front and side elevations, and 3D rendering. All geometry stacks the cabinet body on
 * a base of BASE_HEIGHT, and GetSectionShelvingHeight adds that base to the inherited shelving
 * height. Carriage rendering places sections end to end, and section rendering draws the shell,
 * the doors and then the shelves.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;
using Utils.UI;

namespace Tortatia.MoSystems.CabinetStyle
{
  public class CabinetStyleShelving : AbstractShelving
  {
    /// <summary>
    /// Hides the inherited NAME; GetName returns it and Initialize registers the shared instance
    /// under it.
    /// </summary>
    public new const string NAME = "CabinetStyle";

    /// <summary>
    /// Thickness given to the top shelf by GetTopShelf and used for the top slab in DrawSide and
    /// RenderCabinet.
    /// </summary>
    const float TOPSHELF_THICKNESS = 0.75f;
    /// <summary>
    /// Thickness of the two side borders; RenderCabinet's "Height - 5/4" equals Height minus two of
    /// these borders.
    /// </summary>
    const float BORDER_THICKNESS = 0.625f;
    /// <summary>
    /// Public so other code can size the base; GetSectionShelvingHeight and the 3D shell always add
    /// it, while the static GetBaseHeight(Section) drops it for NoBase sections.
    /// </summary>
    public const float BASE_HEIGHT = 2;

    /// <summary>
    /// Default options: full back panels and doors on, while kick strip, levelers, same-color kick
    /// strip, textured panels and fixed-on-carriage are off.
    /// </summary>
    public CabinetStyleShelving()
    {
      SetOption("FullBackPanels", true);
      SetOption("Doors", true);
      SetOption("KickStrip", false);
      SetOption("Levelers", false);
      SetOption("KickStripSameColor", false);
      SetOption("TexturedPanels", false);
      SetOption("FixedOnCarriage", false);
    }

    public override void Calculate(BOM BOM, Carriage Carriage)
    {
      // Adds one BOM line per section, with quantity 2 for a double-faced section.
      foreach (Section Section in Carriage.Sections)
      {
        // Each value is formatted with at least two digits, so shelving height 48 with fixed
        // values 36 and 12 gives "CT483612"; a value of 100 or more would add a digit.
        BOM.AddProduct(
            Section.IsDoubleFace() ? 2 : 1,
            BOM.Format("CT{0:00}{1:00}{2:00}", Section.ShelvingHeight.Value, GenericService.Fix(Section.Height), GenericService.Fix(Section.GetShelfDepth())),
            "",
            Carriage.System.GetShelvingColor(),
            Tortatia.MoMoney.Material.MaterialEnum.Normal);
      }
    }

    public string Code()
    {
      return "CASE";
    }

    /// <summary>
    /// Reference shelves reuse the SmartShelf reference shelf type.
    /// </summary>
    public override ReferenceShelf CreateReferenceShelf(Section section, Shelf shelf)
    {
      return new MoSystems.SmartShelf.SmartShelfReferenceShelf(section, shelf);
    }

    public override ShelfSupport.SupportType DefaultSupportType()
    {
      return ShelfSupport.SupportType.HOOKED;
    }
    public override string Description()
    {
      return "Cabinet Style - Case-Type";
    }
    /// <summary>
    /// Draws the shelf elevation above the base, first for the left side and then for the right
    /// side when the section is double-faced and not full depth. It then outlines the base and the
    /// body, split into two half-width pairs when the section is double-faced.
    /// </summary>
    public override void DrawFront(IGraphics2D G, ElevationContext context)
    {
      float carriageWidth = context.Section.Carriage.GetCarriageWidth();
      float shelvingHeight = context.Section.ShelvingHeight.Value;
      context.Section.GetGroupShelf().DrawElevationB(G, System, 0, BASE_HEIGHT, context.Section, Shelf.ShelfSide.Left, true);
      if (context.Section.IsDoubleFace() && !context.Section.IsFullDepth)
        context.Section.GetGroupShelf().DrawElevationB(G, System, 0, BASE_HEIGHT, context.Section, Shelf.ShelfSide.Right, false);
      if (context.Section.IsDoubleFace())
      {
        G.DrawRectangle(0, 0, carriageWidth / 2, BASE_HEIGHT, Color.Black, Color.LightGray);
        G.DrawRectangle(0, BASE_HEIGHT, carriageWidth / 2, shelvingHeight, Color.Black, Color.LightGray);
        G.DrawRectangle(carriageWidth / 2, 0, carriageWidth / 2, BASE_HEIGHT, Color.Black, Color.LightGray);
        G.DrawRectangle(carriageWidth / 2, BASE_HEIGHT, carriageWidth / 2, shelvingHeight, Color.Black, Color.LightGray);
      }
      else
      {
        G.DrawRectangle(0, BASE_HEIGHT, carriageWidth, shelvingHeight, Color.Black, Color.LightGray);
        G.DrawRectangle(0, 0, carriageWidth, BASE_HEIGHT, Color.Black, Color.LightGray);
      }
    }
    
    /// <summary>
    /// The side view runs along the section's Height. The outline and base are drawn only when the
    /// section has a base, and baseHeight is then 2; otherwise it is 0 and the shelves start at the
    /// floor.
    /// </summary>
    public override void DrawSide(IGraphics2D G, ElevationContext context)
    {
      float baseHeight = GetBaseHeight(context.Section);
      if (!context.Section.NoBase)
      {
        G.DrawRectangle(0, 0, context.Section.Height, GetSectionShelvingHeight(context.Section), Color.Black, Color.White);
        G.DrawRectangle(0, 0, context.Section.Height, baseHeight, Color.Black, Color.White);
      }
      
      context.Section.GetGroupShelf().DrawSide(G, context, 0, baseHeight);
      // The top slab is placed so that its upper edge meets the full shelving height.
      G.DrawRectangle(
          0,
          GetSectionShelvingHeight(context.Section) - TOPSHELF_THICKNESS,
          context.Section.Height,
          TOPSHELF_THICKNESS,
          Color.Black, Color.LightGray);
      G.DrawRectangle(
          0,
          0.0,
          BORDER_THICKNESS,
          GetSectionShelvingHeight(context.Section),
          Color.Black, Color.LightGray);
      // The right border starts one border thickness before the end; for a section height of 24 it
      // spans 23.375 to 24.
      G.DrawRectangle(
          context.Section.Height - BORDER_THICKNESS,
          0,
          BORDER_THICKNESS,
          GetSectionShelvingHeight(context.Section),
          Color.Black, Color.LightGray);
    }
    public override GenericCollection<float> GetAvailableDepths()
    {
      // Depths are listed in ascending order, so the conditional 17 sits between 16 and 18.
      GenericCollection<float> lst = new GenericCollection<float>();
      lst.Add(10);
      lst.Add(12);
      lst.Add(13);
      lst.Add(15);
      lst.Add(16);
      // Depth 17 is offered only when MoClientAccess.IsTortatia() is true.
      if (MoClientAccess.IsTortatia())
        lst.Add(17);
      lst.Add(18);
      return lst;
    }
    public override GenericCollection<float> GetAvailableHeights()
    {
      GenericCollection<float> lst = new GenericCollection<float>();
      // Whole numbers from 32 to 88 inclusive, 57 heights in all.
      for (float height = 32; height <= 88; height++)
        lst.Add(height);
      return lst;
    }
    public override IEnumerable<Shelf> GetAvailableShelfs()
    {
      yield return Shelf.NewShelf("QS");
      yield return Shelf.NewShelf("QS11");
      yield return Shelf.NewShelf("QSS");
      yield return Shelf.NewShelf("QSS11");
      yield return Shelf.NewShelf("QSC");
      yield return Shelf.NewShelf("QSC11");
      yield return Shelf.NewShelf("QSF");
      yield return Shelf.NewShelf("QSF11");
      // The last nine codes are the same nine that Initialize registers to drawer shelf classes.
      yield return Shelf.NewShelf("CTTP");
      yield return Shelf.NewShelf("CTTPFD");
      yield return Shelf.NewShelf("CTTPFI");
      yield return Shelf.NewShelf("CTTPFN");
      yield return Shelf.NewShelf("CTTPFBD");
      yield return Shelf.NewShelf("CTTPFBI");
      yield return Shelf.NewShelf("CTTPFBN");
      yield return Shelf.NewShelf("CTTM44");
      yield return Shelf.NewShelf("CTTM6");
    }
    /// <summary>
    /// The cabinet-style hooked option is the only shelf support offered.
    /// </summary>
    public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
    {
      GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();
      result.Add(ShelfSupportOption.CabinetStyleHooked());
      return result;
    }
    public override float GetBackToBackGap()
    {
      // When a System is set and it is stationary, the back-to-back gap is 0.25 - 0.0625 = 0.1875.
      // Otherwise the base value is used.
      if (System != null && System.GetBoolean("Stationary"))
        return 0.25f - 1.0f / 16.0f;
      return base.GetBackToBackGap();
    }
    /// <summary>
    /// Per-section base height: BASE_HEIGHT unless the section has NoBase, in which case it is 0.
    /// The parameterless override below ignores NoBase.
    /// </summary>
    public static float GetBaseHeight(Section section)
    {
      if (!section.NoBase)
        return BASE_HEIGHT;
      else
        return 0;
    }
    public override float GetBaseHeight()
    {
      return BASE_HEIGHT;
    }
    public override float GetCarriageWidth(Carriage Carriage, float CarriageWidth)
    {
      // Stationary systems widen the base width by 3/8 (0.375) for double-faced carriages and by
      // 3/16 (0.1875) otherwise. For example, a base width of 36 becomes 36.375 when the carriage
      // is double-faced.
      if (Carriage.System.GetBoolean("Stationary"))
      {
        if (Carriage.IsDoubleFace)
          return base.GetCarriageWidth(Carriage, CarriageWidth) + 3.0f / 8.0f;
        else
          return base.GetCarriageWidth(Carriage, CarriageWidth) + 3.0f / 16.0f;
      }
      return base.GetCarriageWidth(Carriage, CarriageWidth);
    }
    public override float GetExtraFrontBack()
    {
      return 0;
    }
    public override string GetImageLink()
    {
      return "Tortatia/Resources/Shelving/CabinetStyle.png";
    }
    public override string GetName()
    {
      return NAME;
    }
    public override float GetSectionShelvingHeight(Section Section)
    {
      // Adds BASE_HEIGHT whatever the value of NoBase, so an inherited height of 48 gives 50.
      return BASE_HEIGHT + base.GetSectionShelvingHeight(Section);
    }
    public override ShelfSupport GetShelfSupport(ShelfSupport.SupportType SupportType)
    {
      // HOOKED supports get a new ShelfSupport built with 1.5; every other type falls back to the
      // base implementation.
      if (SupportType == ShelfSupport.SupportType.HOOKED)
      {
        ShelfSupport Result = new ShelfSupport(ShelfSupport.SupportType.HOOKED, 1.5f);
        return Result;
      }
      return base.GetShelfSupport(SupportType);
    }
    public override Shelf GetTopShelf(Section section)
    {
      Shelf shelf = base.GetTopShelf(section);
      // Sets the thickness on the abstract shelf of the shelf returned by the base before passing
      // that shelf on.
      shelf.GetAbstractShelf().SetThickness(TOPSHELF_THICKNESS);
      return shelf;
    }
    public static void Initialize()
    {
      // Registers a single shared instance under NAME, then maps each drawer code to its class.
      RegisterShelving(NAME, new CabinetStyleShelving());
      AbstractShelf.Register("CTTP", typeof(CTTPDrawerShelf));
      AbstractShelf.Register("CTTPFD", typeof(CTTPFDDrawerShelf));
      AbstractShelf.Register("CTTPFI", typeof(CTTPFIDrawerShelf));
      AbstractShelf.Register("CTTPFN", typeof(CTTPFNDrawerShelf));
      AbstractShelf.Register("CTTPFBD", typeof(CTTPFBDDrawerShelf));
      AbstractShelf.Register("CTTPFBI", typeof(CTTPFBIDrawerShelf));
      AbstractShelf.Register("CTTPFBN", typeof(CTTPFBNDrawerShelf));
      AbstractShelf.Register("CTTM44", typeof(CTTM44DrawerShelf));
      AbstractShelf.Register("CTTM6", typeof(CTTM6DrawerShelf));
    }

    public override void InitializeDividers(ComboBoxCommand cuDividers)
    {
      // Replaces any existing divider entries with the 6 and 9 choices only.
      cuDividers.Clear();
      cuDividers.Add(6, "6\" QS.DIV6");
      cuDividers.Add(9, "9\" QS.DIV9");
    }

    public override void InitializeSystem(BaseSystem system)
    {
      // The base setup runs first; for a non-null system, front and end panels are then turned
      // off.
      base.InitializeSystem(system);
      if (system == null)
        return;
      system.GeneralOption.FrontPanels.Value = false;
      system.GeneralOption.EndPanels.Value = false;
    }

    public void InitializeSystemSimple(BaseSystem system)
    {
      // Runs only the base setup, so front and end panels keep whatever the base sets.
      base.InitializeSystem(system);
    }

    public override void Render(IDrawer3D G3D, Carriage Carriage)
    {
      // Running sum of earlier section heights, so each section starts where the last ended; with
      // heights 36 and 24, the third section starts at 60.
      float sectionHeight = 0;
      G3D.SetMaterial(Carriage.System.GetSystemMaterial());
      foreach (Section section in Carriage.Sections)
      {
        // Save and Restore keep each section's translation from adding to the next one.
        G3D.Save();
        G3D.Translate(0, sectionHeight, 0);
        Render(G3D, section);
        G3D.Restore();
        sectionHeight += section.Height;
      }
    }

    public override void Render(IDrawer3D G3D, Section Section)
    {
      // Double-faced: one cabinet is drawn shifted by depth + 3/16 along X. The axes are then
      // moved by Height along Y and rotated 180° about Z to draw the mirrored back-to-back
      // cabinet, and the doors are drawn once in that rotated frame.
      if (Section.IsDoubleFace())
      {
        G3D.Save();
        G3D.Translate(Section.GetShelfDepth() + 3.0f/16.0f, 0, 0);
        RenderCabinet(G3D, Section);
        G3D.Translate(0, Section.Height, 0);
        G3D.Rotate(180, 0, 0, 1);
        RenderCabinet(G3D, Section);
        RenderCabinetDoors(G3D, Section);
        G3D.Restore();
      }
      else
      {
        G3D.Save();
        // Single-faced: Left draws at the origin, and Right draws a rotated copy inside a nested
        // save, with the doors drawn in the unrotated frame. Any other ClosingSide value draws no
        // shell and no doors.
        switch (Section.ClosingSide.Value)
        {
          case ClosingSide.Side.Left:
            RenderCabinet(G3D, Section);
            RenderCabinetDoors(G3D, Section);
            break;
          case ClosingSide.Side.Right:
            G3D.Save();
            G3D.Translate(Section.GetShelfDepth() + 3.0f/16.0f, Section.Height, 0);
            G3D.Rotate(180, 0, 0, 1);
            RenderCabinet(G3D, Section);
            G3D.Restore();
            RenderCabinetDoors(G3D, Section);
            break;
        }
        G3D.Restore();
      }

      GroupShelf topShelf = Section.GetGroupShelf();
      G3D.Save();
      // Shelves are raised by the group's own BaseHeight plus the section base, which is 0 for
      // NoBase sections.
      G3D.Translate(0, 0, topShelf.BaseHeight + GetBaseHeight(Section));
      foreach (Shelf shelf in topShelf.GetAllShelfs())
        shelf.Render(G3D, Section);
      G3D.Restore();
    }

    public void RenderCabinet(IDrawer3D G3D, Section Section)
    {
      G3D.SetMaterial(Section.GetSystem().GetSystemMaterial());
      // The base block spans the full depth plus the 3/16 back panel.
      G3D.DrawCube(0, 0, 0, Section.GetShelfDepth() + 3.0f/16.0f, Section.Height, BASE_HEIGHT);
      // The back panel is 3/16 thick and fits between the borders; for a section height of 36 it
      // starts at 0.625 and spans 34.75.
      G3D.DrawCube(0, BORDER_THICKNESS, BASE_HEIGHT, 3.0f/16.0f, Section.Height - 5.0f/4.0f, Section.ShelvingHeight.Value);
      G3D.DrawCube(0, 0, BASE_HEIGHT, Section.GetShelfDepth() + 3.0f/16.0f, BORDER_THICKNESS, Section.ShelvingHeight.Value);
      G3D.DrawCube(0, Section.Height - BORDER_THICKNESS, BASE_HEIGHT, Section.GetShelfDepth() + 3.0f/16.0f, BORDER_THICKNESS, Section.ShelvingHeight.Value);

      // The top slab is inset by the back-panel thickness and by the borders, and sits so that its
      // upper face meets BASE_HEIGHT + ShelvingHeight.
      G3D.DrawCube(3.0f/16.0f, BORDER_THICKNESS, BASE_HEIGHT + Section.ShelvingHeight.Value - TOPSHELF_THICKNESS, Section.GetShelfDepth(), Section.Height - 5.0f/4.0f, TOPSHELF_THICKNESS);
    }

    public void RenderCabinetDoors(IDrawer3D G3D, Section Section)
    {
      // Each door renders itself in the caller's current transform, so Render decides the position
      // and orientation.
      foreach (CabinetDoor door in CabinetDoor.GetCabinetDoors(Section))
        door.Render(G3D);
    }

    public override bool SwayBraceQualified(Section Section)
    {
      // Cabinet-style sections never qualify for a sway brace.
      return false;
    }
  }

  /// <summary>
  /// A generic TM44 drawer with its own names, product code and 4.25 thickness, limited to the
  /// cabinet-style hooked support.
  /// </summary>
  public class CTTM44DrawerShelf : GenericTM44DrawerShelf
  { 
    public CTTM44DrawerShelf()
    {
      PrivateName = "CTTM44 4 1/2\" HIGH DRAWER";
      PrivateShortName = "CTTM44";
      PrivateProductCode = "CT.TM44/{0:00}.{1:00}";
      PrivateDescription = "MULTIPURPOSE DRAWER";
      PrivateThickness = 4.25f;
      ImageLink = "Tortatia/Resources/Shelves/QS.TM4.png";
      CodeName = "CTTM44";
    }
    public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
    {
      GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();
      result.Add(ShelfSupportOption.CabinetStyleHooked());
      return result;
    }
  }
  /// <summary>
  /// A generic TM6 drawer with its own names, product code and 5.75 thickness, limited to the
  /// cabinet-style hooked support.
  /// </summary>
  public class CTTM6DrawerShelf : GenericTM6DrawerShelf
  {
    public CTTM6DrawerShelf()
    {
      PrivateName = "CTTM6 6\" HIGH DRAWER";
      PrivateShortName = "CTTM6";
      PrivateProductCode = "CT.TM6/{0:00}.{1:00}";
      PrivateDescription = "MULTIPURPOSE DRAWER";
      PrivateThickness = 5.75f;
      ImageLink = "Tortatia/Resources/Shelves/QS.TM6.png";
      CodeName = "CTTM";
    }
    public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
    {
      GenericCollection<ShelfSupportOption> result = new GenericCollection<ShelfSupportOption>();
      result.Add(ShelfSupportOption.CabinetStyleHooked());
      return result;
    }
  }
}
