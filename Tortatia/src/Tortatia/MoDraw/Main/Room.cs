/*
 * Holds one room's walls, fixtures, systems, annotations and print regions in separate typed
 * collections, and draws, renders and edits them as one group object. Add and Remove sort objects
 * into those collections by runtime type. OnInitSubObjects picks which objects become sub-objects
 * for the current RoomView and hooks dimension edits to Dimension_Changed, which moves a chosen
 * system or column. The 2D drawing of wall polygons happens only when Show is set, and the
 * measured bounds of that drawing feed Width, Height and GetTextRatio. Walls form a chain: AddWall
 * starts each new wall where the last one ends, and CloseRoom links the chain back to the first
 * wall's start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDesigner.WinForms;
using Tortatia.MoSystems;
using Tortatia.MoSystems.Telletra;
using Tortatia.Products.Shared;
using Tortatia.SafeRAK;
using Newtonsoft.Json;
using Utils.Core;
using Utils.Core3D;
using Utils.Geometry;
using Utils.UI;
using Point = System.Drawing.Point;
using SketchPath = Utils.Core3D.SketchPath;
using Size = System.Drawing.Size;

namespace Tortatia.MoDraw.Main;

public class Room : GroupObject2D
{
  public GenericCollection<Column> Columns = new GenericCollection<Column>();
  public GenericCollection<Comment2D> Comments = new GenericCollection<Comment2D>();
  public GenericCollection<Dimension2D> Dimensions = new GenericCollection<Dimension2D>();
  public GenericCollection<Door> Doors = new GenericCollection<Door>();
  public GenericCollection<Furniture> Furnitures = new GenericCollection<Furniture>();
  public GenericCollection<Object2D> Objects = new GenericCollection<Object2D>();
  public GenericCollection<SystemRef> Systems = new GenericCollection<SystemRef>();
  public GenericCollection<Wall> Walls = new GenericCollection<Wall>();
  public GenericCollection<Window> Windows = new GenericCollection<Window>();
  public GenericCollection<PrintRegion> PrintRegions = new GenericCollection<PrintRegion>();
  /// <summary>
  /// Built from WallsColor on every read, so changing WallsColor changes the 3D wall material with
  /// no extra step.
  /// </summary>
  public Material3D WallsMaterial => Material3D.GetFromColor(WallsColor);
  public bool Closed;
  /// <summary>
  /// Always added as the first sub-object, turned by Rotate, rendered at WallHeight by RenderWalls,
  /// and deep-cloned rather than shared by CopyRoom.
  /// </summary>
  public Block2D ExtraBlock = new Block2D();

  [JsonIgnore]
  public override float Width
  {
    // The size is measured by drawing the room into a bounds-collecting target, so writes are
    // ignored and the value follows the contents.
    get => GetRectangle(true).Width;
    set
    {
    }
  }

  [JsonIgnore]
  public override float Height
  {
    get => GetRectangle(true).Height;
    set
    {
    }
  }

  [JsonIgnore]
  public override float Angle
  {
    // The room itself never rotates; Rotate turns each contained object around the origin instead.
    get => 0;
    set => base.Angle = 0;
  }

  public string Name;
  public Color WallsColor = Color.DarkGray;
  /// <summary>
  /// Used as the render height for ExtraBlock; each wall is extruded by its own WallHeight.
  /// </summary>
  public float WallHeight = 96;
  public bool Show;

  /// <summary>
  /// The specific types are tested before the Object2D fallback, so a door or column never lands in
  /// Objects. An argument that is not an Object2D matches no branch and is dropped. Only adding a
  /// SystemRef raises the project's SystemsChanged event.
  /// </summary>
  public void Add(object other)
  {
    if (other is Wall)
    {
      Walls.Add(other as Wall);
    }
    else if (other is Column)
    {
      Columns.Add(other as Column);
    }
    else if (other is Furniture)
    {
      Furnitures.Add(other as Furniture);
    }
    else if (other is Door)
    {
      Doors.Add(other as Door);
    }
    else if (other is Window)
    {
      Windows.Add(other as Window);
    }
    else if (other is Dimension2D)
    {
      Dimensions.Add(other as Dimension2D);
    }
    else if (other is Comment2D)
    {
      Comments.Add(other as Comment2D);
    }
    else if (other is SystemRef)
    {
      Systems.Add(other as SystemRef);

      MoDrawMain.Instance.Project.RaiseSystemsChanged();
    }
    else if (other is PrintRegion)
    {
      PrintRegions.Add(other as PrintRegion);
    }
    else if (other is Object2D)
    {
      Objects.Add(other as Object2D);
    }
  }

  /// <summary>
  /// The two arguments are the wall's offset along X and Y. The new wall starts at the end of the
  /// last wall, or at the origin when there are none, so repeated calls build a connected chain.
  /// </summary>
  public void AddWall(float width, float height)
  {
    var endPoint = GetWallEndPoint();

    var distance = MathService.GetDistance(width, height);
    var rotation = MathService.GetRotation(width, height);

    Walls.Add(new Wall(endPoint.X, endPoint.Y, distance, rotation));
  }

  /// <summary>
  /// Clears only walls, columns, doors and windows; furniture, systems, objects and annotations
  /// stay.
  /// </summary>
  public void ClearRoom()
  {
    Columns.Clear();
    Walls.Clear();
    Doors.Clear();
    Windows.Clear();
  }

  public void CloseRoom()
  {
    // The last wall is dropped and replaced by one running from the new last wall's end to the
    // first wall's start. For walls (0,0)->(10,0), (10,0)->(10,10), (10,10)->(5,10), the third is
    // removed and a wall from (10,10) to (0,0) is added with angle Atan2(-10,-10). If no wall
    // remains after the removal, nothing is added.
    Walls.Remove(Walls.Last);

    var firstWall = Walls.First;
    var lastWall = Walls.Last;

    if (firstWall != null && lastWall != null)
    {
      var distance = MathService.GetDistance(new PointF(lastWall.X2, lastWall.Y2), new PointF(firstWall.X, firstWall.Y));
      var angle = MathService.Atan2(firstWall.Y - lastWall.Y2, firstWall.X - lastWall.X2);

      var wall = new Wall(lastWall.X2, lastWall.Y2, distance, angle);
      Walls.Add(wall);
    }

    CanvasEnvironment.Redraw(false);
  }

  /// <summary>
  /// Walls are not gathered, so this returns false for a wall even when it belongs to the room. The
  /// lookup list is rebuilt on every call.
  /// </summary>
  public bool Contains(Object2D other)
  {
    var collection = new GenericCollection<Object2D>();

    foreach (Dimension2D dimension in Dimensions)
    {
      collection.Add(dimension);
    }

    foreach (Comment2D comment in Comments)
    {
      collection.Add(comment);
    }

    foreach (Door door in Doors)
    {
      collection.Add(door);
    }

    foreach (Window windows in Windows)
    {
      collection.Add(windows);
    }

    foreach (Column column in Columns)
    {
      collection.Add(column);
    }

    foreach (Furniture furniture in Furnitures)
    {
      collection.Add(furniture);
    }

    foreach (SystemRef systemRef in Systems)
    {
      collection.Add(systemRef);
    }

    foreach (Object2D element in Objects)
    {
      collection.Add(element);
    }

    foreach (PrintRegion printRegion in PrintRegions)
    {
      collection.Add(printRegion);
    }


    return collection.Contains(other);
  }

  /// <summary>
  /// Replaces this room's walls, columns, furniture, doors, windows and objects with the other
  /// room's items, and deep-clones its ExtraBlock. Comments, dimensions, systems, print regions,
  /// Name and Closed are left as they were.
  /// </summary>
  public void CopyRoom(Room room)
  {
    Walls.Clear();
    Columns.Clear();
    Furnitures.Clear();
    Doors.Clear();
    Windows.Clear();
    Objects.Clear();
    ExtraBlock.Clear();

    Walls.AddRange(room.Walls);
    Columns.AddRange(room.Columns);
    Furnitures.AddRange(room.Furnitures);
    Doors.AddRange(room.Doors);
    Windows.AddRange(room.Windows);
    Objects.AddRange(room.Objects);
    ExtraBlock = MoDrawSerializer.Instance.Clone(room.ExtraBlock);
    Show = room.Show;
  }

  /// <summary>
  /// A full serializer clone is made first and then trimmed. Without room items, only walls, doors
  /// and columns are removed; windows and furniture stay. Systems are always cleared, and when kept
  /// they are re-added as fresh clones through Add, which raises SystemsChanged once for each
  /// system.
  /// </summary>
  public Room Clone(bool withRoomItems, bool withSystems, bool withComments)
  {
    var room = MoDrawSerializer.Instance.Clone(this);

    if (!withRoomItems)
    {
      room.Walls.Clear();
      room.Doors.Clear();
      room.Columns.Clear();
    }

    room.Systems.Clear();
    if (withSystems)
    {
      foreach (SystemRef item in Systems)
      {
        room.Add(item.Clone());
      }
    }

    if (!withComments)
    {
      room.Comments.Clear();
      room.Dimensions.Clear();
    }

    return room;
  }

  /// <summary>
  /// Removes rooms nested in Objects. They are gathered first so the collection is not changed
  /// while it is being enumerated.
  /// </summary>
  public void Correct()
  {
    var deletedRooms = new List<Room>();

    foreach (Object2D obj in Objects)
    {
      if (obj is Room innerRoom)
      {
        deletedRooms.Add(innerRoom);
      }
    }

    foreach (var room in deletedRooms)
    {
      Objects.Remove(room);
    }
  }

  /// <summary>
  /// Finds the wall that the point is closest to
  /// </summary>
  public float FindNearestWall(PointF point, float angle, float width, ref PointF dimObjPt, ref PointF dimWallPt)
  {
    // -1 is the "no match" value, returned when the room is hidden or no wall reports a hit. Walls
    // are compared by absolute distance, so a signed result is allowed. Every call in the loop
    // overwrites the ref points, so the winning wall is queried again at the end to leave its
    // points in them.
    if (!Show)
    {
      return -1f;
    }

    Wall wall = null;
    var distance = float.MaxValue;

    foreach (Wall current in Walls)
    {
      var dist = current.FindWall(point, angle, width, ref dimObjPt, ref dimWallPt);

      if (dist != -1f && Math.Abs(dist) < Math.Abs(distance))
      {
        wall = current;
        distance = dist;
      }
    }

    if (wall == null)
    {
      return -1f;
    }

    return wall.FindWall(point, angle, width, ref dimObjPt, ref dimWallPt);
  }

  /// <summary>
  /// Keeps only systems whose IsRef is false.
  /// </summary>
  public GenericCollection<SystemRef> GetMainSystems()
  {
    var col = new GenericCollection<SystemRef>();

    foreach (SystemRef sysRef in Systems)
    {
      if (!sysRef.IsRef)
      {
        col.Add(sysRef);
      }
    }

    return col;
  }

  /// <summary>
  /// min stays -1 until the first wall gives a real distance, and walls that return -1 are skipped.
  /// Returns null when no wall matches. The point is passed by ref, so any change one wall makes to
  /// it is seen by the walls tested after it.
  /// </summary>
  public Wall GetNearestWall(PointF point, float objWidth)
  {
    Wall wall = null;
    var min = -1f;

    foreach (Wall test in Walls)
    {
      var distance = test.GetDistance(ref point, objWidth, false, 0f);

      if (min == -1f)
      {
        if (distance != -1f)
        {
          min = distance;
          wall = test;
        }
      }
      else if (distance != -1f && distance < min)
      {
        min = distance;
        wall = test;
      }
    }

    return wall;
  }

  public RectangleF GetRectangle()
  {
    return GetRectangle(false);
  }

  public RectangleF GetRectangle(bool onlyWalls)
  {
    var target = new BoundsGraphics2D(true);
    Draw(target);
    return target.GetBounds();
  }

  /// <summary>
  /// An empty region, so the room adds no hit area of its own.
  /// </summary>
  public override Region GetRegion()
  {
    var region = new Region();
    region.MakeEmpty();
    return region;
  }

  /// <summary>
  /// Returns a new collection, so callers can change it without touching Systems.
  /// </summary>
  public GenericCollection<SystemRef> GetSystems()
  {
    var col = new GenericCollection<SystemRef>();

    foreach (SystemRef sys in Systems)
    {
      col.Add(sys);
    }

    return col;
  }

  /// <summary>
  /// Stays 1 unless the room has a SafeRAK system. Otherwise it is the room width divided by 2000
  /// and rounded up: a width of 4500 gives 2.25, which becomes 3.
  /// </summary>
  public float GetTextRatio()
  {
    if (!HasSafeRAK())
    {
      return 1;
    }

    return MathService.Ceiling(GetRectangle().Width / 2000f);
  }

  /// <summary>
  /// Builds the box around all wall endpoints by joining tiny rectangles placed at each endpoint.
  /// With no walls it stays empty, and RenderFloor then draws nothing.
  /// </summary>
  public RectangleF GetWallSurface()
  {
    var w = RectangleF.Empty;
    foreach (Wall wall in Walls)
    {
      w = GeometryService.RectangleUnion(w, new RectangleF(wall.X, wall.Y, float.Epsilon, float.Epsilon));
      w = GeometryService.RectangleUnion(w, new RectangleF(wall.X2, wall.Y2, float.Epsilon, float.Epsilon));
    }

    return w;
  }

  /// <summary>
  /// The current sub-object is saved before the base hit test. In one-system mode it is selected
  /// again afterwards, so a click does not change the selection.
  /// </summary>
  public override bool HitTest(float x, float y, MouseButtons buttons)
  {
    var selectedSubObject = SubObject;

    var res = base.HitTest(x, y, buttons);

    if (MoDrawMain.Instance.Project.ShowOneSystem)
    {
      SelectObject(selectedSubObject);
    }

    return res;
  }

  public override void Paint(IGraphics2D drawer)
  {
    DrawRoom(drawer);
  }

  /// <summary>
  /// Each type is tested separately, and the item is always removed from Objects as well. Walls are
  /// never removed here.
  /// </summary>
  public void Remove(Object2D item)
  {
    if (item is Dimension2D)
    {
      Dimensions.Remove(item as Dimension2D);
    }

    if (item is Comment2D)
    {
      Comments.Remove(item as Comment2D);
    }

    if (item is Door)
    {
      Doors.Remove(item as Door);
    }

    if (item is Window)
    {
      Windows.Remove(item as Window);
    }

    if (item is Column)
    {
      Columns.Remove(item as Column);
    }

    if (item is Furniture)
    {
      Furnitures.Remove(item as Furniture);
    }

    if (item is SystemRef)
    {
      Systems.Remove(item as SystemRef);
    }

    if (item is PrintRegion)
    {
      PrintRegions.Remove(item as PrintRegion);
    }

    Objects.Remove(item);
  }

  /// <summary>
  /// When Show is set, the floor and walls are rendered, and RenderWalls also renders the room
  /// objects. When it is not, only columns and furniture are rendered. Systems are rendered in both
  /// cases. Any exception ends the render quietly, so a partial scene may be left.
  /// </summary>
  public override void Render(IDrawer3D drawer)
  {
    try
    {
      if (Show)
      {
        drawer.SetLayer("Floor");
        RenderFloor(drawer);

        drawer.SetLayer("Walls");
        RenderWalls(drawer);
      }
      else
      {
        foreach (var column in Columns)
        {
          column.Render(drawer);
        }

        foreach (var furniture in Furnitures)
        {
          furniture.Render(drawer);
        }
      }

      drawer.SetLayer("Systems");
      foreach (SystemRef systemRef in Systems)
      {
        systemRef.Render(drawer);
      }
    }
    catch (Exception)
    {
    }
  }

  private void RenderFloor(IDrawer3D drawer)
  {
    var size = GetWallSurface();

    if (size.IsEmpty)
    {
      return;
    }

    drawer.Save();

    drawer.SetMaterial(MoDrawMaterials.Floor);
    // A slab 1 unit thick running from z -1 to 0, so its top is flush with the wall bases.
    drawer.DrawCube(size.X, size.Y, -1, size.Width, size.Height, 1);

    drawer.Restore();
  }

  public void ResetMarker()
  {
    foreach (Wall wall in Walls)
    {
      wall.ResetMarker();
    }
  }

  public string RoomName()
  {
    return RoomName(MoDrawMain.Instance.Project);
  }

  /// <summary>
  /// Uses the 1-based position in the project when the name is empty: the third room gives "#3". A
  /// room not in the list gets "#0".
  /// </summary>
  public string RoomName(Project project)
  {
    if (!string.IsNullOrEmpty(Name))
    {
      return Name;
    }

    return $"#{project.Rooms.IndexOf(this) + 1}";
  }

  /// <summary>
  /// Each object's anchor point is rotated about the origin and its own angle is increased by the
  /// same amount. Print regions are not in GetAllObjects, so they do not move.
  /// </summary>
  public void Rotate(float angle)
  {
    var mat = new Matrix3x3();
    mat.Rotate(angle);

    var objects = GetAllObjects();

    foreach (Object2D item in objects)
    {
      var point = mat.Transform(new PointF(item.X, item.Y));

      item.X = point.X;
      item.Y = point.Y;
      item.Angle += angle;
    }

    ExtraBlock.Rotation += angle;
  }

  public override DialogResult ShowProperties()
  {
    var form = new PropertyForm();
    form.Init(new RoomPropertyControl(), this);
    return form.ShowDialog();
  }

  public bool HasTelletra()
  {
    // Checks only main systems, not references.
    return GetMainSystems().Any(x => x.SystemTortatia is TelletraSystem);
  }

  /// <summary>
  /// Runs again whenever the sub-objects are rebuilt. Room objects become selectable only when Show
  /// is set, but their movability is set either way: movable only in the Room view. Systems are
  /// movable only in the Layout view, and they are active only in the views that set addMainItems.
  /// </summary>
  protected override void OnInitSubObjects()
  {
    var addMainItems = false;
    var addSystems = false;

    AddObject(ExtraBlock);

    if (Show)
    {
      AddObjects(GetRoomObjects());
    }

    foreach (Object2D obj in GetRoomObjects())
    {
      obj.IsMoveable = IsRoomObjectMoveable();
    }

    // In the Room view, systems are added only when the product setting allows it. Any other view
    // value adds no systems and leaves them inactive.
    switch (RoomView.Current)
    {
      case RoomView.View.Room:
        if (Products.Shared.Products.ShowSystemsInRoomView)
        {
          AddSubObjectsSystem();
          addMainItems = true;
        }

        break;

      case RoomView.View.Layout:
        AddSubObjectsSystem();
        AddObjects(Objects);
        if (PrintRegion.Visible)
        {
          AddObjects(PrintRegions);
        }

        addMainItems = true;
        addSystems = true;
        break;

      case RoomView.View.Rails:
      {
        AddSubObjectsSystem();
        addMainItems = true;
        break;
      }

      case RoomView.View.Plywood:
      {
        AddSubObjectsSystem();
        addMainItems = true;
        break;
      }
    }

    foreach (var system in Systems)
    {
      system.IsActive = addMainItems;
      system.IsMoveable = addSystems;
    }

    foreach (Dimension2D dim in Dimensions)
    {
      if (dim != null)
      {
        // A ViewID of -1 shows the annotation in every view.
        if (dim.ViewID == (int)RoomView.Current || dim.ViewID == -1)
        {
          AddObject(dim);
        }

        // Unsubscribing before subscribing keeps one handler per dimension across repeated
        // rebuilds.
        dim.Changed -= Dimension_Changed;
        dim.Changed += Dimension_Changed;
      }
    }

    foreach (Comment2D comment in Comments)
    {
      if (comment != null && (comment.ViewID == (int)RoomView.Current || comment.ViewID == -1))
      {
        AddObject(comment);
      }
    }
  }

  private void AddSubObjectsSystem()
  {
    foreach (SystemRef item in Systems)
    {
      if (MoDrawMain.Instance.Project.IsSystemVisible(item))
      {
        AddObject(item);
      }
    }
  }

  /// <summary>
  /// Only systems and columns count as movable. If both ends are systems, the user picks one, and
  /// cancelling throws so the caller can abort. A column is preferred over a system, and a single
  /// movable end is returned as it is. Null means neither end can move.
  /// </summary>
  private Object2D ChooseMoveableObject(Object2D itemA, Object2D itemB)
  {
    var form = new SystemChooserForm();

    itemA = GetMoveableObject(itemA);
    itemB = GetMoveableObject(itemB);

    if (itemA != null && itemB != null)
    {
      if (itemA is SystemRef systemRefA && itemB is SystemRef systemRefB)
      {
        form.optChoiceA.Checked = true;
        form.optChoiceA.Text = "System " + systemRefA.GetName();
        form.optChoiceB.Text = "System " + systemRefB.GetName();

        if (form.ShowDialog() == DialogResult.OK)
        {
          if (form.optChoiceA.Checked)
          {
            return itemA;
          }

          return itemB;
        }

        throw new Exception();
      }

      if (itemA is Column)
      {
        return itemA;
      }

      if (itemB is Column)
      {
        return itemB;
      }
    }
    else
    {
      if (itemA != null)
      {
        return itemA;
      }

      if (itemB != null)
      {
        return itemB;
      }
    }

    return null;
  }

  /// <summary>
  /// Opens the value editor when a dimension changes and moves the chosen object by the difference
  /// between the new and old values. For a horizontal dimension where A is moved, with A.X=100 and
  /// B.X=40, dirX is +1; going from 60 to 80 then shifts A by +20, away from B. Equal coordinates
  /// default the direction to +1.
  /// </summary>
  private void Dimension_Changed(object sender, EventArgs e)
  {
    var form = new DimensionForm();
    Object2D item;

    float dirX = 0;
    float dirY = 0;

    var dimension = (Dimension2D)sender;

    try
    {
      item = ChooseMoveableObject(dimension.PtA.Object2D, dimension.PtB.Object2D);
    }
    catch (Exception)
    {
      // The user cancelled the system choice, so nothing changes.
      return;
    }

    switch (dimension.eDimension)
    {
      case Dimension2D.EnumDimension.Horizontal:
      {
        dirX = item == dimension.PtA.Object2D
          ? Math.Sign(dimension.PtA.X - dimension.PtB.X)
          : Math.Sign(dimension.PtB.X - dimension.PtA.X);

        if (dirX == 0)
        {
          dirX = 1;
        }

        dirY = 0;
        break;
      }

      case Dimension2D.EnumDimension.Vertical:
      {
        dirX = 0;
        dirY = item == dimension.PtA.Object2D
          ? Math.Sign(dimension.PtA.Y - dimension.PtB.Y)
          : Math.Sign(dimension.PtB.Y - dimension.PtA.Y);

        if (dirY == 0)
        {
          dirY = 1;
        }

        break;
      }
    }

    form.Dimension = dimension.GetDimension();

    if (form.ShowDialog() == DialogResult.OK)
    {
      if (item != null)
      {
        item.X += (form.Dimension - dimension.GetDimension()) * dirX;
        item.Y += (form.Dimension - dimension.GetDimension()) * dirY;
      }
      else
      {
        // With no movable end, point B is shifted along X whatever the orientation. For other
        // dimension kinds, dirX and dirY stay 0, so a chosen item does not move.
        dimension.PtB.X += form.Dimension - dimension.GetDimension();
      }
    }

    // Redraws even when the editor is cancelled.
    CanvasEnvironment.Redraw(false);
  }

  private void DrawRoom(IGraphics2D drawer)
  {
    if (!Show)
    {
      return;
    }

    // Draws the outline of all wall shapes joined together first, then each wall on top.
    var group = GetPolygonGroup();
    if (group != null)
    {
      foreach (Polygon polygon in group.Polygons)
      {
        drawer.DrawPolygon(polygon.GetPoints());
      }
    }

    foreach (Wall item in Walls)
    {
      item.Draw(drawer);
    }

    // Print regions are shown on screen but never sent to a printer.
    if (PrintRegion.Visible && !drawer.IsPrinter)
    {
      foreach (var printRegion in PrintRegions)
      {
        printRegion.Draw(drawer);
      }
    }
  }

  private List<Object2D> GetAllObjects()
  {
    var objects = new List<Object2D>();
    objects.AddRange(Walls);
    objects.AddRange(Columns);
    objects.AddRange(Doors);
    objects.AddRange(Windows);
    objects.AddRange(Furnitures);
    objects.AddRange(Objects);
    objects.AddRange(Systems);
    objects.AddRange(Comments);
    objects.AddRange(Dimensions);

    return objects;
  }

  private Object2D GetMoveableObject(Object2D item)
  {
    if (item is SystemRef || item is Column)
    {
      return item;
    }

    return null;
  }

  /// <summary>
  /// Joins each wall's polygons into one group. Returns null when there are no walls.
  /// </summary>
  private PolygonGroup GetPolygonGroup()
  {
    PolygonGroup group = null;

    foreach (Wall wall in Walls)
    {
      if (group != null)
      {
        group = group.Union(wall.GetPolygonGroup());
      }
      else
      {
        group = wall.GetPolygonGroup();
      }
    }

    return group;
  }

  private GenericCollection<Object2D> GetRoomObjects()
  {
    var col = new GenericCollection<Object2D>();

    foreach (Wall wall in Walls)
    {
      col.Add(wall);
    }

    foreach (Column column in Columns)
    {
      col.Add(column);
    }

    foreach (Furniture furniture in Furnitures)
    {
      col.Add(furniture);
    }

    foreach (Door door in Doors)
    {
      col.Add(door);
    }

    foreach (Window window in Windows)
    {
      col.Add(window);
    }

    return col;
  }

  private PointF GetWallEndPoint()
  {
    if (Walls.Count == 0)
    {
      return new PointF(0, 0);
    }

    return Walls.Last.GetEndXY();
  }

  /// <summary>
  /// A system counts as SafeRAK when its core name matches the full type name of either SafeRAK
  /// class. Systems with no core name are skipped.
  /// </summary>
  private bool HasSafeRAK()
  {
    var safeRak1 = typeof(SafeRAK.SafeRAK).FullName;
    var safeRak2 = typeof(Products.SafeRAK2.SafeRAKGen2).FullName;

    var safeRakNames = new[]
    {
      safeRak1,
      safeRak2
    };

    foreach (SystemRef system in Systems)
    {
      var coreName = system.SystemTortatia?.GetCoreName();
      if (coreName != null)
      {
        if (safeRakNames.Contains(coreName))
        {
          return true;
        }
      }
    }

    return false;
  }

  private bool IsRoomObjectMoveable()
  {
    return RoomView.Current == RoomView.View.Room;
  }

  /// <summary>
  /// Replaces the room-wide material with this wall's own colour. The wall's polygons are extruded
  /// with one pair of flags, and its triangle strips with the opposite pair, both to the wall's own
  /// height.
  /// </summary>
  private void RenderWall(IDrawer3D drawer, Wall wall)
  {
    var group = wall.GetPolygonGroup();
    if (group == null)
    {
      return;
    }

    drawer.Save();
    drawer.SetMaterial(Material3D.GetFromColor(wall.GetColor()));

    foreach (Polygon polygon in group.Polygons)
    {
      Extrusion.Create(SketchPath.FromPolygon(polygon), wall.WallHeight, Color.Empty, Color.Empty, false, true)
        .Render(drawer);
    }

    foreach (Polygon strip in group.ToTriStrip())
    {
      Extrusion.Create(SketchPath.FromPolygon(strip), wall.WallHeight, Color.Empty, Color.Empty, true, false).Render(drawer);
    }

    drawer.Restore();
  }

  private void RenderWalls(IDrawer3D drawer)
  {
    // Save and Restore keep the material changes made while rendering walls from reaching later
    // rendering.
    drawer.Save();

    drawer.BeginGroup();
    drawer.SetMaterial(WallsMaterial);

    foreach (Wall wall in Walls)
    {
      RenderWall(drawer, wall);
    }

    // Render the other objects
    foreach (Object2D obj in GetRoomObjects())
    {
      // Walls were already extruded above, so they are skipped here.
      if (!(obj is Wall))
      {
        obj.Render(drawer);
      }
    }

    drawer.EndGroup();

    // Render the blocks (on the floor)
    ExtraBlock.Render(drawer, WallHeight);

    drawer.Restore();
  }

  #region Implementation of GroupObject2D

  protected override void DrawLocked(IGraphics2D drawer)
  {
  }

  #endregion

  /// <summary>
  /// A fully transparent colour stands for "use the walls colour", taken from the project's current
  /// room rather than from this room.
  /// </summary>
  public static Color GetColor(Color color)
  {
    if (color.A == 0)
    {
      return MoDrawMain.Instance.Project.CurrentRoom.WallsColor;
    }

    return color;
  }
}
