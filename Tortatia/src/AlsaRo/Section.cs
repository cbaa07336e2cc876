using DrawingNET;
using static Foundation.UnitSystem;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AlsaRo
{
  /// <summary>
  /// One vertical dimension: Position is where the span starts, Height its length. Inactive entries
  /// are not drawn.
  /// </summary>
  public class DimensionEntry
  {
    public bool Active;
    public float Height;
    public float Position;

    public DimensionEntry(float position, float height)
    {
      Active = true;
      Position = position;
      Height = height;
    }
  }

  /// <summary>
  /// Defines a section shelf.
  /// </summary>
  public class Section : Product
  {
    /// <summary>
    /// Gets or sets the carriage height.
    /// </summary>
    protected float CarriageHeight;

    /// <summary>
    /// Gets or sets the carriage width.
    /// </summary>
    protected float CarriageWidth;

    /// <summary>
    /// Gets or sets the color backgroud infos.
    /// </summary>
    protected Color Color;

    /// <summary>
    /// Gets or sets the extra top height.
    /// </summary>
    protected float ExtraTop;

    /// <summary>
    /// Gets or sets the infos description.
    /// </summary>
    protected string Infos;

    /// <summary>
    /// Gets or sets the shelves.
    /// </summary>
    protected List<ShelfEntry> Shelves = new List<ShelfEntry>();

    /// <summary>
    /// Gets or sets the title description.
    /// </summary>
    protected string Title;

    /// <summary>
    /// Gets or sets the top thickness.
    /// </summary>
    protected float TopThickness;

    /// <summary>
    /// Add a new shelf.
    /// </summary>
    /// <param name="shelfEntry">Shelf entry</param>
    public void AddShelf(ShelfEntry shelfEntry)
    {
      Shelves.Add(shelfEntry);
    }

    /// <summary>
    /// Set carriage size.
    /// </summary>
    /// <param name="carriageWidth">Width</param>
    /// <param name="carriageHeight">Height</param>
    public void SetCarriage(float carriageWidth, float carriageHeight)
    {
      CarriageWidth = carriageWidth;
      CarriageHeight = carriageHeight;
    }

    /// <summary>
    /// Set extra top height.
    /// </summary>
    /// <param name="value">Height</param>
    public void SetExtraTop(float value)
    {
      ExtraTop = value;
    }

    /// <summary>
    /// Set infos description
    /// </summary>
    /// <param name="infos">Description</param>
    /// <param name="color">Color</param>
    public void SetInfos(string infos, Color color)
    {
      Infos = infos;
      Color = color;
    }

    /// <summary>
    /// Ste title description.
    /// </summary>
    /// <param name="title">Title</param>
    public void SetTitle(string title)
    {
      Title = title;
    }

    /// <summary>
    /// Create the default drawings of section.
    /// </summary>
    /// <param name="drawing">Drawing</param>
    protected override void CreateDefaultDrawing(Drawing drawing)
    {
      // Create content
      Drawing titleDrawing = CreateTitleDrawing();
      Drawing infosDrawing = CreateInfosDrawing();
      Drawing sectionDrawing = CreateSectionDrawing();

      // Add content
      drawing.AddDrawing(sectionDrawing, 0, 0, CarriageHeight);
      // Added after the section so they are placed on top of what the drawing already holds. The
      // title goes last with a larger offset.
      drawing.AddDrawingTop(infosDrawing, 10);
      drawing.AddDrawingTop(titleDrawing, 12);
    }

    /// <summary>
    /// Hook for subclasses to draw the shelves. It is called with the view already turned and
    /// raised by the carriage height. Empty by default.
    /// </summary>
    protected virtual void CreateSectionDrawing(Drawing drawing)
    {
    }

    /// <summary>
    /// Create the drawings of the title.
    /// </summary>
    /// <returns>Drawing</returns>
    protected Drawing CreateTitleDrawing()
    {
      // Create background
      var drawing = new Drawing();
      drawing.SetFont("Arial", 4);
      drawing.SetFontBold(true);
      drawing.DrawText(0, 0, 0, Title);
      drawing.SetForeColor(Color.Black);
      drawing.SetBackColor(Color);
      // Small square filled with the infos color beside the title text.
      drawing.DrawRectangle(25, -2, 4, 4);
      return drawing;
    }

    /// <summary>
    /// Draw dimensions.
    /// </summary>
    /// <param name="drawing">Drawing</param>
    protected void DrawDimensions(Drawing drawing)
    {
      List<DimensionEntry> dimensionEntries = GetDimensionEntries();
      ConfigureDimensionEntries(dimensionEntries);
      // Only spans of at least 1 are drawn.
      foreach (DimensionEntry dimensionEntry in from x in dimensionEntries where x.Active select x)
      {
        // Each span is drawn at offset 10 from the right edge. The total height at offset 20 sits
        // outside them.
        ExtraDrawing.DrawDimensionZ
        (
          drawing,
          Size.Width, 0, dimensionEntry.Position,
          10, 0, dimensionEntry.Height, Measure.Format(dimensionEntry.Height)
        );
      }

      // Height dimension
      ExtraDrawing.DrawDimensionZ
      (
        drawing,
        Size.Width, 0, 0,
        20, 0, (Size.Height + ExtraTop), Measure.Format(Size.Height + ExtraTop)
      );
    }

    /// <summary>
    /// Draw shelves on drawing.
    /// </summary>
    /// <param name="drawing">Drawing</param>
    protected void DrawShelves(Drawing drawing)
    {
      foreach (ShelfEntry shelfEntry in Shelves)
      {
        // The push/pop pair keeps one shelf's translation from adding to the next.
        drawing.PushContext();
        // Y comes from the overridable offset; Z is the shelf position.
        drawing.Translate(0, GetShelfOffset(shelfEntry), shelfEntry.Position);
        drawing.AddDrawing(shelfEntry.CreateDefaultDrawing());
        drawing.PopContext();
      }
    }

    protected List<DimensionEntry> GetDimensionEntries()
    {
      // Shelves are walked in list order, so they must be sorted bottom to top for the spans to be
      // positive.
      float position = 0;
      var dimensionEntries = new List<DimensionEntry>();
      foreach (ShelfEntry shelfEntry in Shelves)
      {
        // The position and shelf bottom
        var dimensionEntry = new DimensionEntry(position, shelfEntry.Bottom - position);
        // Each span runs from the previous shelf top to this shelf's bottom, e.g. shelves 100-118
        // and 300-318 give spans 0-100 and 118-300.
        dimensionEntries.Add(dimensionEntry);

        // Next position
        position = shelfEntry.Top;
      }

      // Add the last dimension
      var lastDimensionEntry = new DimensionEntry(position, (Size.Height - TopThickness) - position);
      // The last span ends under the top panel, e.g. height 2000, top thickness 19, last top 318
      // gives 1663.
      dimensionEntries.Add(lastDimensionEntry);
      return dimensionEntries;
    }

    protected virtual float GetShelfOffset(ShelfEntry shelfEntry)
    {
      // The default keeps every shelf at Y 0; subclasses override to move shelves in depth.
      return 0.0f;
    }

    /// <summary>
    /// Reverses the caller's list in place, so it ends with the bottom span last.
    /// </summary>
    private void ConfigureDimensionEntries(List<DimensionEntry> dimensionEntries)
    {
      // Reverse dimension for calcul
      dimensionEntries.Reverse();

      // Hide little dimensions
      foreach (DimensionEntry dimensionEntry in from x in dimensionEntries where x.Height < 1 select x)
      {
        // Spans below 1, including negative ones from overlapping shelves, are hidden rather than
        // removed.
        dimensionEntry.Active = false;
      }
    }

    /// <summary>
    /// Create black with can be used to be place under a section shelf to fix the shelf.
    /// </summary>
    /// <returns>Drawing</returns>
    private Drawing CreateCarriageDrawing()
    {
      var drawing = new Drawing();
      // Without a carriage no box or carriage dimensions are drawn.
      if (CarriageHeight == 0) { return drawing; }

      // The carriage
      drawing.SetBackColor(Color.LightGray);
      // Box spans the full width, carriage width in depth and carriage height, starting at the
      // floor.
      drawing.DrawBox(0, 0, 0, Size.Width, CarriageWidth, CarriageHeight);

      // Show the difference of depth between section shelf and carriage
      if ((CarriageWidth - Size.Depth) > 0)
      {
        // Translucent box showing how much deeper the carriage is, e.g. carriage 600 and depth 450
        // give 150, placed above the carriage.
        drawing.SetBackColor(Color.FromArgb(20, Color.OrangeRed));
        drawing.DrawBox(0, Size.Depth, CarriageHeight, Size.Width, (CarriageWidth - Size.Depth), Size.Height);
      }

      ExtraDrawing.DrawDimensionZ
      (
        drawing,
        Size.Width, 0, 0,
        20, 0, CarriageHeight, Measure.Format(CarriageHeight)
      );

      // Total height is carriage plus section, e.g. 100 + 2000 = 2100, drawn farther out at 30.
      ExtraDrawing.DrawDimensionZ
      (
        drawing,
        Size.Width, 0, 0,
        30, 0, (CarriageHeight + Size.Height), Measure.Format(CarriageHeight + Size.Height)
      );

      return drawing;
    }

    /// <summary>
    /// Create the drawings of the infos description.
    /// </summary>
    /// <returns>Drawing</returns>
    private Drawing CreateInfosDrawing()
    {
      var drawing = new Drawing();
      drawing.SetFont("Arial", 2.5F);
      drawing.DrawText(0, 0, 0, Infos);
      return drawing;
    }

    private Drawing CreateSectionDrawing()
    {
      var drawing = new Drawing();
      // Shear, rotation and mirrored Y set up the view. Order matters, since each call changes how
      // the later ones apply.
      drawing.ShearZ(-0.30F, 0.30F);
      drawing.Rotate(-90, 1, 0, 0);
      drawing.Scale(1, -1, 1);

      // Add carriage
      drawing.AddDrawing(CreateCarriageDrawing());

      // Add shelves
      drawing.Translate(0, 0, CarriageHeight);
      // The carriage is drawn before the translate, at the floor. Shelves are drawn after it, so
      // their Z starts on top of the carriage.
      CreateSectionDrawing(drawing);
      return drawing;
    }
  }
}
