/*
 * Implements union and triangulation by converting Polygon and Vertex values to Clipper2 paths or
 * NetTopologySuite geometries and back. Coordinates widen to double on the way in and narrow back
 * to float on the way out. Union puts every polygon of both groups into one subject set and
 * returns one Polygon per output path, or null after printing any error. TriStrip closes a
 * polygon's ring and runs a constrained Delaunay triangulation, returning each triangle as a
 * three-vertex Polygon. ToTriStrip joins these lists for each polygon of a group.
 */
using Clipper2Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate.Polygon;
using Utils.Core;

namespace Utils.Geometry
{
  internal class NewClippingService : IClippingService
  {

    public PolygonGroup Union(PolygonGroup polygonGroupA, PolygonGroup polygonGroupB)
    {
      try
      {        
        PathsD subj = new PathsD();
        foreach (Polygon polygon in polygonGroupA.Polygons)
          subj.Add(ToGPC(polygon));
        foreach (Polygon polygon in polygonGroupB.Polygons)
          subj.Add(ToGPC(polygon));
        // Under NonZero fill an area stays inside wherever its winding count is not zero, so
        // overlapping polygons with the same orientation merge into one outline.
        PathsD solution = Clipper.Union(subj, FillRule.NonZero);        
        return FromGPC(solution);
      }
      catch(Exception e)
      {
        Console.WriteLine(e.ToString());
        return null;
      }
    }

    public GenericCollection<Polygon> ToTriStrip(PolygonGroup polygonGroup)
    {
      GenericCollection<Polygon> result = new GenericCollection<Polygon>();
      foreach (Polygon poly in polygonGroup.Polygons)
        result.AddRange(TriStrip(poly));
      return result;
    }

    public GenericCollection<Polygon> TriStrip(Polygon polygon)
    {
      GenericCollection<Polygon> result = new GenericCollection<Polygon>();
      var gf = new NetTopologySuite.Geometries.GeometryFactory();
      // A LinearRing needs its first point repeated at the end, which GetClosedVertices supplies.
      var poly = new ConstrainedDelaunayTriangulator(gf.CreatePolygon(gf.CreateLinearRing(GetClosedVertices(polygon).ToList().Select(vertex => new Coordinate(vertex.X, vertex.Y)).ToArray())));
      var triangles = poly.GetTriangles();
      foreach (var tri in triangles)
      {
        Polygon gpcPoly = new Polygon();
        // Each triangle is a closed ring, so its first three coordinates are the corners and the
        // repeated fourth one is skipped.
        Coordinate a = tri.GetCoordinate(0);
        Coordinate b = tri.GetCoordinate(1);
        Coordinate c = tri.GetCoordinate(2);
        gpcPoly.Add((float)a.X, (float)a.Y);
        gpcPoly.Add((float)b.X, (float)b.Y);
        gpcPoly.Add((float)c.X, (float)c.Y);
        result.Add(gpcPoly);
      }
      return result;
    }
    IEnumerable<Vertex> GetClosedVertices(Polygon polygon)
    {
      foreach (var v in polygon.Vertices)
        yield return v;
      // Take(1) yields the first vertex again, or nothing for a polygon with no vertices.
      foreach (var v in polygon.Vertices.Take(1))
        yield return v;
    }
    PolygonGroup FromGPC(PathsD gpcPolygon)
    {
      PolygonGroup polygonGroup = new PolygonGroup();
      foreach(PathD c in gpcPolygon)
        polygonGroup.Polygons.Add(FromGPC(c));
      return polygonGroup;
    }
    private static Polygon FromGPC(PathD contour)
    {
      Polygon polygon = new Polygon();
      foreach (PointD v in contour)
        polygon.Add((float)v.x, (float)v.y);
      return polygon;
    }
    /// <summary>
    /// No closing point is added here because Clipper treats each path as closed.
    /// </summary>
    private static PathD ToGPC(Polygon polygon)
    {
      PathD c = new PathD();
      foreach (var v in polygon.Vertices)
        c.Add(new PointD(v.X, v.Y));
      return c;
    }
  }
}
