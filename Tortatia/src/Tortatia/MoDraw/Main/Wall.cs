/*
 * Models a straight wall segment drawn in 2D and rendered in 3D. Its local frame starts at (X, Y),
 * is rotated by Angle, runs along +X for Width and extends Depth toward negative Y. Render and
 * GetPolygonGroup first rebuild SubWalls by cutting out the spans of doors and windows in the
 * current room whose OnWall is this wall; the polygon group also adds corner fills where this
 * wall's far end meets another wall. Paint redraws the length, the angle to the next wall and the
 * distance along a parent wall. Edits to those dimensions go through WallInteractive, or a dialog,
 * and then WallOperations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core;
using Utils.Geometry;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
  public class Wall : GroupObject2D
  {
    /// <summary>
    /// Margin in local units. It sets the snap band in FixPoint, trims the ends in IsOnWall and
    /// sizes the trackers in the four-argument constructor; MergeCorner clamps corner offsets to
    /// TOLERANCE + 5, which is 8.
    /// </summary>
    private const float TOLERANCE = 3;
    /// <summary>
    /// Static, so it is shared by every wall; InitializeTracker reads it to decide whether trackers
    /// are added at all.
    /// </summary>
    public static bool Editing = false;
    [Utils.Serializer.ExcludeField]
    public WallInteractive Interactive;
    [Utils.Serializer.ExcludeField]
    public Tracker2D MoveAll;
    [Utils.Serializer.ExcludeField]
    public Tracker2D MovePtA;
    [Utils.Serializer.ExcludeField]
    public Tracker2D MovePtB;
    [Utils.Serializer.ExcludeField]
    public WallOperations Operations;
    public float Depth = 4;
    public Dimension2D Dimension = new Dimension2D();
    public DimensionAngle2D DimensionAngle = new DimensionAngle2D();
    public Dimension2D DimensionFromParent = new Dimension2D();
    /// <summary>
    /// Rectangles in local coordinates, with X along the wall and Y starting at -Depth. They are
    /// cleared and rebuilt by InitializeSubWalls before each use.
    /// </summary>
    protected GenericCollection<RectangleF> SubWalls = new GenericCollection<RectangleF>();
    public float WallHeight = 96;
    public Color Color = Color.Empty;

    public Wall()
    {
      Height = 0;

      MovePtA = new Tracker2D(0, 0, Color.Blue);
      MovePtB = new Tracker2D(Width, 0, Color.Blue);
      MoveAll = new Tracker2D(Width / 2, 0, Color.Empty);
      Operations = new WallOperations(this);
      Interactive = new WallInteractive(this);

      ConfigureEvents();
    }

    /// <summary>
    /// Running this() first creates the trackers, so they can be re-placed here at the new Width;
    /// the base constructor placed MovePtB and MoveAll using the Width it had then.
    /// </summary>
    public Wall(float X, float Y, float Width, float Angle) : this()
    {
      this.X = X;
      this.Y = Y;
      this.Width = Width;
      Height = 0;
      this.Angle = Angle;

      MovePtA.SetTracker(0, 0, TOLERANCE, TOLERANCE);
      MovePtB.SetTracker(Width, 0, TOLERANCE, TOLERANCE);
      MoveAll.SetTracker(Width / 2, 0, TOLERANCE, TOLERANCE);
    }

    public override bool Attach(LinkedPoint Point, float X, float Y)
    {
      return LinkedPoint.IsAttached(this, X, Y, Point);
    }

    /// <summary>
    /// wallAngle is the gap between the requested angle and the current angle to NextWall. Either
    /// NextWall is rotated about its start and its far end moved, or this wall is rotated about its
    /// end and its start moved. For example, newAngle 90 with a current angle of 60 gives a
    /// rotation of 30.
    /// </summary>
    public void ChangeAngle(Wall NextWall, float newAngle, bool MoveNextWall, bool ThirdPoint)
    {
      var wallAngle = newAngle - Operations.GetWallAngle(NextWall);

      PointF newXY;

      if(MoveNextWall)
      {
        newXY = Matrix3x3.NewXYA(NextWall.X, NextWall.Y, MathService.FixAngle(NextWall.Angle - wallAngle)).Transform(new PointF(NextWall.Width, 0));
        NextWall.Operations.RotateChilds(NextWall.X, NextWall.Y, -wallAngle);
        NextWall.Operations.MoveExB(newXY.X, newXY.Y, ThirdPoint);
      }
      else
      {
        // The frame at the end point with angle Angle + wallAngle + 180 maps (Width, 0) back along
        // the wall, so the result is the old start point swung by wallAngle about the end.
        newXY = Matrix3x3.NewXYA(X2, Y2, MathService.FixAngle(Angle + wallAngle + 180)).Transform(new PointF(Width, 0));
        Operations.RotateChilds(X2, Y2, wallAngle);
        Operations.MoveExA(newXY.X, newXY.Y, ThirdPoint);
      }
    }

    public void CutSubWalls(ObjectOnWall ObjectOnWall)
    {
      // Count is re-read on each pass because CutSubWall removes a piece and appends the pieces
      // left after the cut.
      for(int A = 0; A <= SubWalls.Count; A++)
      {
        if(A < SubWalls.Count)
        {
          var SubWall = SubWalls[A];

          CutSubWall(SubWall, ObjectOnWall);
        }
      }
    }

    public float FindWall(PointF Pt, float Angle, float Width, ref PointF DimObjPt, ref PointF DimWallPt)
    {
      var Vector = new Vector2D
      {
        PtA = new PointF(X, Y),
        PtB = new PointF(X2, Y2)
      };
      
      return Vector.FindPoint(new PointF(Pt.X, Pt.Y), Angle, Width, ref DimObjPt, ref DimWallPt);
    }

    /// <summary>
    /// Snaps a world point onto the wall outline if it lies within the wall band widened by
    /// TOLERANCE; points outside the band come back unchanged. For example, with Width 100 and
    /// Depth 4, a local point (98, -1.5) snaps to (100, 0), because 98 &gt; 97 and -1.5 &gt;= -2.
    /// </summary>
    public PointF FixPoint(PointF Point)
    {
      Matrix3x3 M = Matrix3x3.NewXYA(X, Y, Angle);

      Point = M.Inversion().Transform(Point);

      if(Point.X >= -TOLERANCE && Point.X <= Width + TOLERANCE && Point.Y >= -Depth - TOLERANCE && Point.Y <= TOLERANCE)
      {
        if(Point.X < TOLERANCE)
          Point.X = 0;
        if(Point.X > Width - TOLERANCE)
          Point.X = Width;

        if(Point.Y >= -(Depth / 2))
          Point.Y = 0;
        else
          Point.Y = -Depth;
      }
      Point = M.Transform(Point);

      return Point;
    }

    /// <summary>
    /// Returns the absolute perpendicular offset of Point from the wall line, or -1 unless its
    /// local X lies strictly between 0 and Width. X is clamped so an object of ObjWidth ends at the
    /// wall end; with Width 100 and ObjWidth 30, X = 80 becomes 70. Y is set to OffsetY, and the
    /// mapped point is written back only when ModifyPoint is true.
    /// </summary>
    public float GetDistance(ref PointF Point, float ObjWidth, bool ModifyPoint, float OffsetY)
    {
      var Matrix = new Matrix3x3();
      var fixedPoint = new PointF(Point.X, Point.Y);

      Matrix.Reset();
      Matrix.Rotate(-Angle);
      Matrix.Translate(-X, -Y);

      fixedPoint = Matrix.Transform(fixedPoint);

      if(fixedPoint.X > 0 && fixedPoint.X < Width)
      {
        var distance = Math.Abs(fixedPoint.Y);

        if(fixedPoint.X + ObjWidth > Width)
          fixedPoint.X = Width - ObjWidth;

        fixedPoint.Y = OffsetY;

        fixedPoint = Matrix.Inversion().Transform(fixedPoint);

        if(ModifyPoint)
        {
          Point.X = fixedPoint.X;
          Point.Y = fixedPoint.Y;
        }

        return distance;
      }

      return -1;
    }

    /// <summary>
    /// Returns the world position of the far end, the local point (Width, 0).
    /// </summary>
    public PointF GetEndXY()
    {
      var Matrix = new Matrix3x3();

      Matrix.Translate(X, Y);
      Matrix.Rotate(Angle);

      return Matrix.Transform(new PointF(Width, 0));
    }

    public override RectangleF GetGlueRectangle()
    {
      return new RectangleF(0, -Depth, Width, Depth);
    }

    /// <summary>
    /// Returns the first other wall in the current room whose band contains this wall's start or
    /// end, or null. IsOnWall excludes TOLERANCE at each end, so walls that only touch corner to
    /// corner do not count.
    /// </summary>
    public Wall GetParentWall()
    {
      var wallArray = MoDrawMain.Instance.Project.CurrentRoom.Walls;

      foreach (var wall in wallArray)
      {
        if(!ReferenceEquals(wall, this) && (wall.IsOnWall(new PointF(X, Y)) || wall.IsOnWall(new PointF(X2, Y2))))
          return wall;
      }

      return null;
    }

    public override System.Drawing.Drawing2D.GraphicsPath GetPath()
    {
      return GetPath(0, -Depth, Width, Depth);
    }

    /// <summary>
    /// Each sub-wall becomes a four-corner polygon in world coordinates; the corner fills from
    /// GetExtraPolygonGroup are then merged in by union.
    /// </summary>
    public PolygonGroup GetPolygonGroup()
    {
      var PolygonGroup = new PolygonGroup();

      InitializeSubWalls();

      foreach(var SubWall in SubWalls)
      {
        var Polygon = new Polygon();

        Polygon.Add(GetAbsolutePoint(SubWall.X, SubWall.Y));
        Polygon.Add(GetAbsolutePoint(SubWall.X + SubWall.Width, SubWall.Y));
        Polygon.Add(GetAbsolutePoint(SubWall.X + SubWall.Width, SubWall.Y + SubWall.Height));
        Polygon.Add(GetAbsolutePoint(SubWall.X, SubWall.Y + SubWall.Height));

        PolygonGroup.Polygons.Add(Polygon);
      }

      if(GetExtraPolygonGroup().Polygons.Count > 0)
      {
        PolygonGroup = PolygonGroup.Union(GetExtraPolygonGroup());
      }

      return PolygonGroup;
    }

    /// <summary>
    /// Returns the local X of Point, which is its distance along the wall from the start; Point
    /// itself is not changed.
    /// </summary>
    public float GetPosition(ref PointF Point)
    {
      var Matrix = new Matrix3x3();
      var fixedPoint = new PointF(Point.X, Point.Y);

      Matrix.Reset();
      Matrix.Translate(X, Y);
      Matrix.Rotate(Angle);

      fixedPoint = Matrix.Inversion().Transform(fixedPoint);

      return fixedPoint.X;
    }

    /// <summary>
    /// Unlike FixPoint, the length range is trimmed inward: with Width 100, local X must lie in [3,
    /// 97].
    /// </summary>
    public bool IsOnWall(PointF Point)
    {
      Matrix3x3 M = Matrix3x3.NewXYA(X, Y, Angle);

      Point = M.Inversion().Transform(Point);

      if(Point.X >= TOLERANCE && Point.X <= Width - TOLERANCE && Point.Y >= -Depth - TOLERANCE && Point.Y <= TOLERANCE)
        return true;

      return false;
    }

    public override void Paint(IGraphics2D G)
    {
      // Resolved on every paint, because walls can move between paints.
      var Wall = GetParentWall();

      // Handlers are cleared and then added again, so each event keeps exactly one handler however
      // often Paint runs.
      ConfigureEvents();

      // The length dimension is placed along the back face (y = -Depth), with its text lifted 10
      // units.
      Dimension.PtA.Create(0, -Depth);
      Dimension.PtB.Create(Width, -Depth);
      Dimension.SetDefaultTextPosition();
      Dimension.PtText.Y -= 10;
      Dimension.Draw(G);

      var NextWall = Operations.GetNextWall();
      if(NextWall != null)
      {
        DimensionAngle.StartAngle = MathService.FixAngle(NextWall.Angle - Angle);
        DimensionAngle.EndAngle = MathService.FixAngle(DimensionAngle.StartAngle + Operations.GetWallAngle(NextWall));
        DimensionAngle.PtPoint.Create(Width, 0);
        DimensionAngle.Draw(G);
      }
      else DimensionAngle.IsActive = false;

      if (Wall != null)
      {
        var point = new PointF(X, Y);

        DimensionFromParent.eDimension = Dimension2D.EnumDimension.Vertical;
        DimensionFromParent.PtA.Create(0, 0);
        // The vertical extent is this wall's start position measured along the parent wall.
        DimensionFromParent.PtB.Create(0, Wall.GetPosition(ref point));
        DimensionFromParent.SetDefaultTextPosition();
        DimensionFromParent.PtText.X += 10;
        DimensionFromParent.Draw(G);
      }
      else DimensionFromParent.IsActive = false;
    }

    /// <summary>
    /// Each sub-wall becomes a cube WallHeight tall, offset only along the wall; its depth
    /// placement comes from the -Depth argument.
    /// </summary>
    public override void Render(IDrawer3D G3D)
    {
      InitializeSubWalls();

      G3D.Save();

      G3D.Translate(X, Y, 0);
      G3D.Rotate(Angle, 0, 0, 1);

      foreach (var SubWall in SubWalls)
      {
        G3D.Save();
        G3D.Translate(SubWall.X, 0, 0);
        G3D.SetMaterial(Material3D.GetFromColor(GetColor(), false, false));
        G3D.DrawCube(0, -Depth, 0, SubWall.Width, Depth, WallHeight);
        G3D.Restore();
      }

      G3D.Restore();
    }

    public void ResetMarker()
    {
      MoveAll.ResetMarker();
      MovePtA.ResetMarker();
      MovePtB.ResetMarker();
    }

    public override System.Windows.Forms.DialogResult ShowProperties()
    {
      PropertyForm PropertyForm = new PropertyForm();

      PropertyForm.Init(new WallPropertyControl(), this);

      return PropertyForm.ShowDialog();
    }

    /// <summary>
    /// Halves this wall and adds a new wall starting at the midpoint with the same angle, depth and
    /// width. For Width 200, this wall keeps 0..100 and the new one covers 100..200. Color and
    /// WallHeight on the new wall keep their field defaults.
    /// </summary>
    public void Split()
    {
      var NewWall = new Wall();
      var M = Matrix3x3.NewXYA(X, Y, Angle);

      Width /= 2;
      
      var XY = M.Transform(new PointF(Width, 0));

      NewWall.X = XY.X;
      NewWall.Y = XY.Y;
      NewWall.Angle = Angle;
      NewWall.Depth = Depth;
      NewWall.Width = Width;

      MoDrawMain.Instance.Project.CurrentRoom.Add(NewWall);

      CanvasEnvironment.Redraw(false);
    }

    protected override void OnInitSubObjects()
    {
      // Trackers are added before dimensions.
      InitializeTracker();
      InitializeDimensions();
    }

    private void ConfigureEvents()
    {
      Dimension.Changed = null;
      DimensionFromParent.Changed = null;
      DimensionAngle.Changed = null;
      MoveAll.Deleted = null;
      MoveAll.Properties = null;
      MovePtA.Deleted = null;
      MovePtA.Properties = null;
      MovePtB.Deleted = null;
      MovePtB.Properties = null;

      Dimension.Changed += Dimension_Changed;
      DimensionFromParent.Changed += DimensionFromParent_Changed;
      DimensionAngle.Changed += DimensionAngle_Changed;
      MoveAll.Deleted += MoveAll_Deleted;
      MoveAll.Properties += MoveAll_Properties;
      MovePtA.Deleted += MovePtA_Deleted;
      MovePtA.Properties += MovePtA_Properties;
      MovePtB.Deleted += MovePtB_Deleted;
      MovePtB.Properties += MovePtB_Properties;
    }

    /// <summary>
    /// The object covers [Position, Position + Width] along the wall. If its start falls inside the
    /// piece, the left part is kept, plus a right part when the piece extends past the object's
    /// end. If only its end falls inside, just the right part is kept. For example, piece 0..100
    /// with a door at 30, width 20, becomes 0..30 and 50..100.
    /// </summary>
    private bool CutSubWall(RectangleF SubWall, ObjectOnWall ObjectOnWall)
    {
      RectangleF SubWall0;

      if(SubWall.X < ObjectOnWall.Position && SubWall.X + SubWall.Width > ObjectOnWall.Position)
      {
        SubWalls.Remove(SubWall);

        SubWall0 = new RectangleF();
        SubWall0.X = SubWall.X;
        SubWall0.Y = SubWall.Y;
        SubWall0.Width = ObjectOnWall.Position - SubWall0.X;
        SubWall0.Height = SubWall.Height;
        SubWalls.Add(SubWall0);

        if(SubWall.X + SubWall.Width > ObjectOnWall.Position + ObjectOnWall.Width)
        {
          SubWall0 = new RectangleF();
          SubWall0.X = ObjectOnWall.Position + ObjectOnWall.Width;
          SubWall0.Y = SubWall.Y;
          SubWall0.Width = SubWall.X + SubWall.Width - SubWall0.X;
          SubWall0.Height = SubWall.Height;
          SubWalls.Add(SubWall0);
        }

        return true;
      }
      else if(SubWall.X < ObjectOnWall.Position + ObjectOnWall.Width && SubWall.X + SubWall.Width > ObjectOnWall.Position + ObjectOnWall.Width)
      {
        SubWalls.Remove(SubWall);

        SubWall0 = new RectangleF();
        SubWall0.X = ObjectOnWall.Position + ObjectOnWall.Width;
        SubWall0.Y = SubWall.Y;
        SubWall0.Width = SubWall.X + SubWall.Width - SubWall0.X;
        SubWall0.Height = SubWall.Height;
        SubWalls.Add(SubWall0);

        return true;
      }

      return false;
    }

    private void Dimension_Changed(object sender, EventArgs e)
    {
      this.Interactive.SetDimension();
    }

    private void DimensionAngle_Changed(object sender, EventArgs e)
    {
      this.Interactive.SetAngle();
    }

    /// <summary>
    /// The dialog shows the current distance along the parent wall. On OK, both endpoints are
    /// shifted by the offset from the old start to the chosen point on the parent. A is moved
    /// before B.
    /// </summary>
    private void DimensionFromParent_Changed(object sender, EventArgs e)
    {
      var form = new DimensionForm();
      var xy = new PointF(X, Y);

      if (GetParentWall() != null)
      {
        var point = new PointF(X, Y);

        form.Dimension = GetParentWall().GetPosition(ref point);

        if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          point = GetParentWall().GetAbsolutePoint(form.Dimension, 0);

          var offset = new PointF(point.X - xy.X, point.Y - xy.Y);

          Operations.MoveExA(X + offset.X, Y + offset.Y, false);
          Operations.MoveExB(X2 + offset.X, Y2 + offset.Y, true);

          CanvasEnvironment.Redraw(false);
        }
      }
    }

    /// <summary>
    /// For every other wall of non-zero width, tries all four pairings of end points. The result is
    /// empty when this wall has zero width.
    /// </summary>
    private PolygonGroup GetExtraPolygonGroup()
    {
      var PolygonGroup = new PolygonGroup();

      if (Width != 0)
      {
        foreach(var Wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
        {
          if(!ReferenceEquals(Wall, this) && Wall.Width != 0)
          {
            MergeCorner(PolygonGroup, 0, 0, Wall, 0, 0);
            MergeCorner(PolygonGroup, Width, 0, Wall, Wall.Width, 0);

            MergeCorner(PolygonGroup, Width, 0, Wall, 0, 0);
            MergeCorner(PolygonGroup, 0, 0, Wall, Wall.Width, 0);
          }
        }
      }
      
      return PolygonGroup;
    }

    private void InitializeDimensions()
    {
      // Dimensions are shown only in the Room view.
      Dimension.IsActive = IsDimensionActive();
      DimensionFromParent.IsActive = IsDimensionActive();
      DimensionAngle.IsActive = IsDimensionActive();
      AddObject(Dimension);
      AddObject(DimensionFromParent);
      AddObject(DimensionAngle);
    }

    /// <summary>
    /// Starts from one rectangle covering the whole wall, then cuts it for each door and window
    /// attached to this exact instance.
    /// </summary>
    private void InitializeSubWalls()
    {
      RectangleF SubWall = new RectangleF(0, -Depth, Width, Depth);

      SubWalls.Clear();
      SubWalls.Add(SubWall);

      foreach(var Door in MoDrawMain.Instance.Project.CurrentRoom.Doors)
      {
        if(ReferenceEquals(this, Door.OnWall))
          CutSubWalls(Door);
      }

      foreach(var Window in MoDrawMain.Instance.Project.CurrentRoom.Windows)
      {
        if(ReferenceEquals(this, Window.OnWall))
          CutSubWalls(Window);
      }
    }

    private void InitializeTracker()
    {
      if(Editing)
      {
        // MoveAll covers the whole wall body, centred on it, so the wall can be dragged from
        // anywhere; the end trackers sit on the face line.
        MoveAll.SetTracker(Width / 2, -(Depth / 2), Width, Depth);
        AddObject(MoveAll);
        MovePtA.SetTracker(0, 0);
        AddObject(MovePtA);
        MovePtB.SetTracker(Width, 0);
        AddObject(MovePtB);
      }
    }

    private bool IsDimensionActive()
    {
      return RoomView.Current == RoomView.View.Room;
    }

    /// <summary>
    /// Adds a six-point polygon filling the joint along the back face. This happens when this
    /// wall's point (X, Y) is near the other wall's point, X is non-zero (this wall's far end only)
    /// and the half angle is at most 90. The offset is tan(halfAngle) × Depth clamped to ±8, so a
    /// tangent of 3 with Depth 4 gives 12, which becomes 8.
    /// </summary>
    private void MergeCorner(PolygonGroup PolygonGroup, float X, float Y, Wall Wall, float WallX, float WallY)
    {
      var halfAngle = (Wall.Angle - Angle) / 2;

      if(GeometryService.NearPoint(GetAbsolutePoint(X, Y), Wall.GetAbsolutePoint(WallX, WallY))
        && X != 0 && halfAngle <= 90)
      {
        var Polygon = new Polygon();

        Polygon.Add(GetAbsolutePoint(X, Y));
        Polygon.Add(GetAbsolutePoint(X, Y - Depth));

        var OffSetX = Math.Max(Math.Min(MathService.Tan(halfAngle) * Depth, TOLERANCE + 5), -(TOLERANCE + 5));

        Polygon.Add(GetAbsolutePoint(X + OffSetX, Y - Depth));
        Polygon.Add(Wall.GetAbsolutePoint(WallX - OffSetX, WallY - Depth));
        Polygon.Add(Wall.GetAbsolutePoint(WallX, WallY - Depth));
        Polygon.Add(Wall.GetAbsolutePoint(WallX, WallY));

        PolygonGroup.Polygons.Add(Polygon);
      }
    }

    /// <summary>
    /// The three delete handlers do the same thing: they remove this wall from the current room and
    /// redraw.
    /// </summary>
    private void MoveAll_Deleted()
    {
      MoDrawMain.Instance.Project.CurrentRoom.Walls.Remove(this);
      CanvasEnvironment.Redraw(false);
    }

    private void MoveAll_Properties()
    {
      ShowProperties();
    }

    private void MovePtA_Deleted()
    {
      MoDrawMain.Instance.Project.CurrentRoom.Walls.Remove(this);
      CanvasEnvironment.Redraw(false);
    }

    private void MovePtA_Properties()
    {
      ShowProperties();
    }

    private void MovePtB_Deleted()
    {
      MoDrawMain.Instance.Project.CurrentRoom.Walls.Remove(this);
      CanvasEnvironment.Redraw(false);
    }

    private void MovePtB_Properties()
    {
      ShowProperties();
    }

    /// <summary>
    /// Delegates to Room.GetColor with the stored Color, which defaults to Color.Empty.
    /// </summary>
    internal Color GetColor()
    {
      return Room.GetColor(Color);
    }
  }
}
