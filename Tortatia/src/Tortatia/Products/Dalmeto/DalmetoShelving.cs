/*
 * Defines the light-duty racking product: the options it offers (depths, heights, widths, spacers,
 * stored objects, one shelf kind, one support option), how a carriage is priced, and how it is
 * drawn in plan, front, side and 3D. Each carriage has a frame set before each section plus one
 * closing frame, so pricing, plan drawing and 3D rendering each handle Sections.Count + 1 frames.
 * Double-faced carriages repeat the shelving at an offset of ShelfDepth + DoubleFaceSpacer, with
 * spacers between the faces. Initialize registers the shelving and its shelf type under the names
 * used to look them up.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.Objects;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.Dalmeto
{
  public class DalmetoShelving : AbstractShelving
  {
    public const string Name = "Dalmeto";
    public const string Title = "Light-Duty Racking";

    /// <summary>
    /// The only support option returned by GetAvailableShelfSupportOption; it is hooked, the same
    /// type DefaultSupportType reports.
    /// </summary>
    public static ShelfSupportOption DefaultShelfSupport = new ShelfSupportOption("Default", ShelfSupport.SupportType.HOOKED, false, false, 0, 2, "Tortatia/Resources/None.png");

    public override void Calculate(Tortatia.MoMoney.BOM quote, Carriage carriage)
    {
      // Pricing uses the carriage-wide ShelvingHeight, while DrawFront sizes frames from the
      // section's own height.
      var dalmetoFrames = new DalmetoFrames { ShelfDepth = carriage.ShelfDepth.Value, ShelvingHeight = carriage.ShelvingHeight.Value, DoubleFaceSpacer = carriage.DoubleFaceSpacer.Value, IsDoubleFace = carriage.IsDoubleFace };
      // The <= bound runs Sections.Count + 1 times, one frame set before each section plus one
      // closing the run, so 3 sections price 4 frame sets.
      for (int i = 0; i <= carriage.Sections.Count; i++)
      {
        dalmetoFrames.Calculate(quote);
      }
    }

    public override ShelfSupport.SupportType DefaultSupportType()
    {
      return ShelfSupport.SupportType.HOOKED;
    }

    public override string Description()
    {
      return Title;
    }

    public override void DrawFront(IGraphics2D drawer, ElevationContext context)
    {
      var section = context.Section;
      var carriage = section.Carriage;
      // Each shelf is drawn at x = 0 and, for double-faced carriages, again past the first frame
      // and the spacer gap.
      foreach (var shelf in section.GetGroupShelf().GetAllShelfs())
      {
        shelf.DrawFront(drawer, 0, shelf.Position, section, Shelf.ShelfSide.Left);
        if (carriage.IsDoubleFace)
        {
          shelf.DrawFront(drawer, carriage.ShelfDepth.Value + carriage.DoubleFaceSpacer.Value, shelf.Position, section, Shelf.ShelfSide.Left);
        }
      }
      // Frames are drawn after the shelves and sized from this section's height rather than the
      // carriage's.
      var frames = new DalmetoFrames
      {
        ShelfDepth = carriage.ShelfDepth.Value,
        ShelvingHeight = section.ShelvingHeight.Value,
        DoubleFaceSpacer = carriage.DoubleFaceSpacer.Value,
        IsDoubleFace = carriage.IsDoubleFace
      };
      frames.DrawFront(drawer);
    }

    public override void DrawLayout(IGraphics2D drawer, Carriage carriage)
    {
      DrawLayoutCarriage(drawer, carriage);
      // Save/Restore wraps the per-section Translate calls so the accumulated offset does not leak
      // to the caller.
      drawer.Save();
      foreach (var section in carriage.Sections)
      {
        // One frame before each section, then the section, then a shift by the section's length
        // along y; the frame after the loop closes the last section, for Sections.Count + 1 frames
        // in all.
        DrawLayoutFrame(drawer, carriage);
        DrawLayoutSection(drawer, section);
        drawer.Translate(0, section.Height);
      }
      DrawLayoutFrame(drawer, carriage);
      drawer.Restore();
    }

    public override void DrawSide(IGraphics2D drawer, ElevationContext context)
    {
      var section = context.Section;
      // Posts are 2.25 wide and centred on x = 0 and x = section.Height, so each straddles the
      // section boundary by 1.125.
      drawer.DrawRectangle(-1.125, 0, 2.25, section.ShelvingHeight.Value, Color.Black, Color.White);
      drawer.DrawRectangle(section.Height - 1.125f, 0, 2.25, section.ShelvingHeight.Value, Color.Black, Color.White);
      context.Section.GetGroupShelf().DrawSide(drawer, context, 0, 0);
    }

    public override GenericCollection<float> GetAvailableDepths()
    {
      var ret = new GenericCollection<float>();
      ret.AddRange(GenericService.GetFloats(14, 48, 2));
      return ret;
    }

    public override GenericCollection<float> GetAvailableHeights()
    {
      var ret = new GenericCollection<float>();
      // These heights sit on the same 60-plus-multiples-of-3 grid as the rows of
      // DalmetoFrameDescription.Descriptions.
      ret.AddRange(GenericService.GetFloats(60, 273, 3));
      return ret;
    }

    public override IEnumerable<Shelf> GetAvailableShelfs()
    {
      // This name must match the key registered for DalmetoChannelBeamShelf in Initialize.
      yield return Shelf.NewShelf("DalmetoChannelBeam");
    }

    public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
    {
      var ret = new GenericCollection<ShelfSupportOption>();
      ret.Add(DefaultShelfSupport);
      return ret;
    }

    public override GenericCollection<float> GetAvailableWidths()
    {
      var ret = new GenericCollection<float>();
      // Widths step by 12 from 38.25; the Tortatia client gets a longer top end of 146.25, others
      // 110.25.
      ret.AddRange(MoClientAccess.IsTortatia() ? GenericService.GetFloats(38.25f, 146.25f, 12) : GenericService.GetFloats(38.25f, 110.25f, 12));
      return ret;
    }

    public override IList<Foundation.IChoice> GetDoubleFaceSpacers()
    {
      var fromCarriage = GenericService.GetFloats(6, 30, 1);
      var ret = new List<IChoice>
      {
        new Choice(0F, "None")
      };
      // The 0 "None" choice stays first; spacer widths 6 to 30 follow, labelled in the current
      // unit system.
      ret.AddRange(fromCarriage.Select(x => new Choice(x, UnitSystem.Measure.Format(x))));
      return ret;
    }

    public override float GetExtraFrontBack()
    {
      // Half of PostWidth (2.25), the same 1.125 by which posts are centred on frame lines in the
      // drawing code here.
      return 1.125f;
    }

    public override string GetImageLink()
    {
      return "Tortatia/Resources/Shelving/Dalmeto.png";
    }

    public override string GetName()
    {
      return Name;
    }

    public override IList<IChoice> GetSpaceAroundCarriages()
    {
      return new List<IChoice>()
      {
        new Choice(0.0F, "None"),
        new Choice(8f, new StringBuilder().Append(UnitSystem.Measure.Format(8f)).Append(" (").Append(UnitSystem.Measure.Format(16f)).Append(")").ToString())
      };
    }

    public override IList<IChoice> GetStoredObjects()
    {
      return new List<IChoice>
      {
        new Choice(StoredObjects.Empty.Name, StoredObjects.Empty.Description, new Bitmap(10, 10)),
        new Choice(StoredObjects.DefaultTire.Name, StoredObjects.DefaultTire.Description, new Bitmap(10, 10))
      };
    }

    public override Shelf GetTopShelf(Section section)
    {
      var ret = base.GetTopShelf(section);
      // Sets the thickness of the base class's top shelf to 0.
      ret.GetAbstractShelf().SetThickness(0);
      return ret;
    }

    public static void Initialize()
    {
      // Registers this shelving under Name and the channel-beam shelf type under the key
      // GetAvailableShelfs passes to Shelf.NewShelf.
      RegisterShelving(Name, new DalmetoShelving());
      AbstractShelf.Register("DalmetoChannelBeam", typeof(DalmetoChannelBeamShelf));
    }

    public override void Render(IDrawer3D drawer, Carriage carriage)
    {
      drawer.Save();
      RenderShelving(drawer, carriage);
      if (carriage.IsDoubleFace)
      {
        // The two Translate calls accumulate inside the Save: spacers sit at the carriage's shelf
        // depth and the second face sits past the spacer as well, as in DalmetoFrames.
        drawer.Translate(carriage.GetShelfDepth(), 0, 0);
        RenderShelvingSpacers(drawer, carriage);
        drawer.Translate(carriage.DoubleFaceSpacer.Value, 0, 0);
        RenderShelving(drawer, carriage);
      }
      drawer.Restore();
    }

    public override string ToString()
    {
      return Title;
    }

    /// <summary>
    /// Width of a frame post; plan-view posts are squares of this size, and beams are shortened by
    /// it so they fit between posts.
    /// </summary>
    private const float PostWidth = 2.25f;

    private void DrawFrameDoubleFace(IGraphics2D drawer, Carriage carriage)
    {
      DrawLayoutFrame(drawer, 0, 0, carriage.ShelfDepth.Value);
      DrawLayoutFrame(drawer, carriage.ShelfDepth.Value + carriage.DoubleFaceSpacer.Value, 0, carriage.ShelfDepth.Value);
      // A thin 0.2-high bar centred on y = 0 joins the two frames across the spacer gap.
      drawer.DrawRectangle(carriage.ShelfDepth.Value, -0.1f, carriage.DoubleFaceSpacer.Value, 0.2f);
    }

    private void DrawFrameSingleFace(IGraphics2D drawer, Carriage carriage)
    {
      DrawLayoutFrame(drawer, 0, 0, carriage.ShelfDepth.Value);
    }

    private void DrawLayoutFrame(IGraphics2D drawer, float x, float y, float width)
    {
      drawer.Save();
      drawer.Translate(x, y);
      // Shifting by half a post width centres the 2.25 posts and the 1-high beam (0.625 to 1.625)
      // on the original y.
      drawer.Translate(0, -1.125f);
      drawer.DrawRectangle(0, 0.625f, width, 1, Color.Black, Color.White);
      drawer.DrawRectangle(0, 0.0, 2.25, 2.25, Color.Black, Color.White);
      // The second post sits flush with the frame's far end.
      drawer.DrawRectangle(width - PostWidth, 0.0, 2.25, 2.25, Color.Black, Color.White);
      drawer.Restore();
    }

    private void DrawLayoutFrame(IGraphics2D drawer, Carriage carriage)
    {
      if (carriage.IsDoubleFace)
      {
        DrawFrameDoubleFace(drawer, carriage);
      }
      else
      {
        DrawFrameSingleFace(drawer, carriage);
      }
    }

    private static void DrawLayoutGroupShelf(IGraphics2D drawer, Section section)
    {
      GroupShelf groupShelf = section.GetGroupShelf();
      drawer.Save();
      // Moves to the middle of the section and rotates by its text angle, so the group-shelf name
      // is centred in the bay.
      drawer.Translate((section.ShelfDepth / 2), (section.Height / 2));
      drawer.Rotate(section.GetTextAngle());
      // IsTextRotated is set only around this DrawText and reset straight after, so later text is
      // drawn unrotated.
      drawer.IsTextRotated = true;
      drawer.DrawText(0, 0, groupShelf.GetName());
      drawer.IsTextRotated = false;
      drawer.Restore();
    }

    private static void DrawLayoutObjects(IGraphics2D drawer, Section section)
    {
      IStoredObject @object = StoredObjects.GetStoredObject(section.Carriage.StoredObject.Value);
      // Object positions come from the first shelf only; a section with no shelves draws no
      // objects.
      var shelf = section.AllShelves.FirstOrDefault();
      if (shelf == null) return;
      foreach (var placePoint in shelf.GetStoredObjectPositions())
      {
        drawer.Save();
        // Point Y goes to the drawer's x and X to its y, since in this plan view x runs across the
        // depth and y along the carriage.
        drawer.Translate(placePoint.Y, placePoint.X);
        @object.DrawLayout(drawer);
        drawer.Restore();
      }
    }

    private void DrawLayoutSection(IGraphics2D drawer, Section section)
    {
      drawer.Save();
      if (section.Carriage.IsDoubleFace)
      {
        DrawLayoutShelf(drawer, section);
        // The second face is offset by depth plus spacer, the same offset used for frames.
        drawer.Translate(section.ShelfDepth + section.DoubleFaceSpacer, 0);
        DrawLayoutShelf(drawer, section);
      }
      else
      {
        DrawLayoutShelf(drawer, section);
      }
      // Restore comes before the dimension, so its text is placed at the section origin and not at
      // the second face.
      drawer.Restore();
      DrawLayoutSectionDimension(drawer, section);
    }

    private static void DrawLayoutSectionBeams(IGraphics2D drawer, Section section)
    {
      // Beams run from 1.125 to Height - 1.125, filling the gap between the half-posts at each
      // end; e.g. a 48.25 section gives beams 46 long.
      drawer.DrawRectangle(0, 1.125, 1, section.Height - PostWidth, Color.Black, Color.White);
      drawer.DrawRectangle(section.ShelfDepth - 1, 1.125, 1, section.Height - PostWidth, Color.Black, Color.White);
    }

    private void DrawLayoutSectionDimension(IGraphics2D drawer, Section section)
    {
      drawer.Save();
      drawer.SetBkTextColor(Color.DarkGray);
      drawer.TextHeight = 5f;
      var tag = GetCenterToCenterText(section.Height);
      // The text is measured after TextHeight is set, so the size matches what is drawn; it is
      // placed half its size in, plus 2 on y.
      var size = drawer.GetTextSize(tag);
      drawer.DrawText(size.Width / 2, size.Height / 2 + 2, tag, true);
      drawer.Restore();
    }

    private static void DrawLayoutShelf(IGraphics2D drawer, Section section)
    {
      DrawLayoutSectionBeams(drawer, section);
      DrawLayoutObjects(drawer, section);
      DrawLayoutGroupShelf(drawer, section);
    }

    private static void RenderFrame(IDrawer3D drawer, float width, float height)
    {
      var frame = new DalmetoFrame() { Width = width, Height = height };
      frame.Render(drawer);
    }

    private static void RenderShelving(IDrawer3D drawer, Carriage carriage)
    {
      drawer.Save();
      // Shifts every frame and shelf 1.125 along y, half of PostWidth.
      drawer.Translate(0, 1.125, 0);
      foreach (var section in carriage.Sections)
      {
        // Each section's frame uses that section's depth and height; the closing frame after the
        // loop uses the carriage's values instead.
        RenderFrame(drawer, section.ShelfDepth, section.GetShelvingHeight());
        foreach (var shelf in section.AllShelves)
        {
          shelf.RenderUnique(drawer);
        }
        // Advances along y by the section length, so the next frame starts where this section
        // ends.
        drawer.Translate(0, section.Height, 0);
      }
      RenderFrame(drawer, carriage.ShelfDepth.Value, carriage.ShelvingHeight.Value);
      drawer.Restore();
    }

    private static void RenderShelvingSpacers(IDrawer3D drawer, Carriage carriage)
    {
      //How far from the top would we like the top of the spacer?
      var height = carriage.ShelvingHeight.Value - 6;

      var width = carriage.DoubleFaceSpacer.Value;
      // Two spacer objects are reused for every section, since Render only draws them and changes
      // nothing.
      var defaultSpacerTop = new DalmetoSpacer { Width = width };
      var defaultSpacerBottom = new DalmetoSpacer { Width = width };
      drawer.Save();
      foreach (var section in carriage.Sections)
      {
        drawer.Save();
        // The lower spacer sits at 48 and the upper one at the height computed above, matching
        // DalmetoFrames.
        drawer.Translate(0, 0, 48);
        defaultSpacerTop.Render(drawer);
        drawer.Restore();
        drawer.Save();
        drawer.Translate(0, 0, height);
        defaultSpacerBottom.Render(drawer);
        drawer.Restore();
        // One pair of spacers per section, placed at each section's start along y.
        drawer.Translate(0, section.Height, 0);
      }
      drawer.Restore();
    }
  }
}
