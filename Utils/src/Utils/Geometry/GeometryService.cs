/*
 * Static System.Drawing helpers for 2D layout. They give the bounding size of a rotated rectangle,
 * grow a rectangle and test a point against a rotated rectangle. They also test whether two
 * regions overlap, test whether two points are close, and join rectangles while treating an
 * all-zero rectangle as empty. None of them keeps state between calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Utils.Core;

namespace Utils.Geometry
{
  public class GeometryService
  {
    public static SizeF GetRealSize(SizeF Size, Single Rotation)
    {
      // The corners are centred on the origin, so the rotation turns the rectangle about its own
      // centre.
      PointF[] points = new PointF[4];
      points[0] = new PointF(-(Size.Width / 2.0f), -(Size.Height / 2.0f));
      points[1] = new PointF(Size.Width / 2.0f, -(Size.Height / 2.0f));
      points[2] = new PointF(Size.Width / 2.0f, Size.Height / 2.0f);
      points[3] = new PointF(-(Size.Width / 2.0f), Size.Height / 2.0f);
      Matrix _matrix = new Matrix();
      _matrix.Rotate( Rotation );
      _matrix.TransformPoints( points );
      // Starting at zero works because the corners lie symmetrically around the origin. Example: a
      // 10 by 4 size rotated 90 degrees has corners at (±2, ±5), giving a width of 4 and a height
      // of 10.
      Single minx = 0, maxx = 0;
      foreach( PointF point in points )
      {
        minx = Math.Min(minx, point.X);
        maxx = Math.Max(maxx, point.X);
      }
      Single w = maxx - minx;
      Single miny = 0, maxy = 0;
      foreach( PointF point in points )
      {
        miny = Math.Min( miny, point.Y );
        maxy = Math.Max( maxy, point.Y );
      }
      Single h = maxy - miny;
      return new SizeF(w, h);
    }
    public static RectangleF IncreaseRect(RectangleF Rect, Single BorderSize)
    {
      // Each side moves out by BorderSize: (10, 10, 20, 5) with a border of 2 becomes (8, 8, 24,
      // 9).
      return new RectangleF(Rect.X-BorderSize, Rect.Y-BorderSize, Rect.Width+BorderSize*2, Rect.Height+BorderSize*2);
    }
    public static bool InsideRotatedRectangle(PointF SearchingPoint, RectangleF Rectangle, PointF RotationPoint, Single Rotation)
    {
      Matrix3x3 m = new Matrix3x3();
      m.RotateAt( Rotation, RotationPoint );
      // Instead of rotating the rectangle, the point is carried through the inverse of the
      // rotation about RotationPoint and then tested against the unrotated rectangle.
      PointF pt = m.Inversion().Transform( SearchingPoint );
      return Rectangle.Contains( pt );
    }
    public static bool Intersect(Graphics drawer, Region regionA, Region regionB)
    {
      try
      {
        if (drawer == null)
          return false;
        if (regionA == null)
          return false;
        if (regionB == null)
          return false;
        Region empty = new Region();
        empty.MakeEmpty();
        // The overlap is taken on a copy of regionA, so the caller's region keeps its shape.
        Region overlap = regionA.Clone();
        overlap.Intersect( regionB );
        // Region.Equals measures both regions in the drawer's coordinate space. Any null argument
        // or thrown exception yields false.
        return !overlap.Equals( empty, drawer );
      }
      catch(Exception)
      {
        return false;
      }
    }
    public static bool NearPoint(PointF PtA, PointF PtB)
    {
      // Only a distance strictly under 1.0 counts as near, so points exactly 1.0 apart do not.
      if (MathService.GetDistance(PtA, PtB) < 1.0f)
        return true;
      return false;
    }
    public static RectangleF RectangleUnion(RectangleF r1, RectangleF r2)
    {
      // An all-zero rectangle stands for nothing yet: joining (0,0,0,0) with (5,5,2,2) gives
      // (5,5,2,2) rather than (0,0,7,7).
      if (r1.Equals(new RectangleF(0,0,0,0)))
        return r2;
      if (r2.Equals(new RectangleF(0, 0, 0, 0)))
        return r1;
      return RectangleF.Union(r1, r2);
    }
  }
}
