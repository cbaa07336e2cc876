// Eyeshot stand-in (see StandIn.cs): the entities. Each holds the points that it was made with
// and moves them in TransformBy (always into new objects, so a copy never shares moved points);
// none computes render data.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot.Entities
{
    public interface IEntity
    {
        string LayerName { get; set; }

        colorMethodType ColorMethod { get; set; }

        Color Color { get; set; }

        void TransformBy(Transformation transformation);
    }

    public interface ICurve : IEntity
    {
        Point3D StartPoint { get; }

        /// <summary>
        /// Points along the curve from its start to its end, about the given length apart.
        /// </summary>
        Point3D[] GetPointsByLength(double length);
    }

    public abstract class Entity : IEntity
    {
        public string LayerName { get; set; } = "0";

        public colorMethodType ColorMethod { get; set; }

        public Color Color { get; set; } = Color.Black;

        public abstract void TransformBy(Transformation transformation);

        public object Clone()
        {
            return (Entity)MemberwiseClone();
        }

        internal static T Moved<T>(T entity, Transformation transformation) where T : IEntity
        {
            var copy = (T)(IEntity)((Entity)(IEntity)entity).Clone();
            copy.TransformBy(transformation);
            return copy;
        }
    }

    internal static class Sampling
    {
        private const int Segments = 64;

        /// <summary>
        /// Points at equal steps of the parameter 0..1, as many as the length divided by the
        /// spacing (at least one step).
        /// </summary>
        public static Point3D[] ByLength(Func<double, Point3D> pointAt, double length, double spacing)
        {
            var steps = spacing > 0 ? Math.Max(1, (int)Math.Round(length / spacing)) : 1;
            var points = new Point3D[steps + 1];
            for (var i = 0; i <= steps; i++)
                points[i] = pointAt((double)i / steps);
            return points;
        }

        public static double Length(Func<double, Point3D> pointAt)
        {
            return Length(Enumerable.Range(0, Segments + 1).Select(i => pointAt((double)i / Segments)).ToList());
        }

        public static double Length(IList<Point3D> points)
        {
            double length = 0;
            for (var i = 0; i < points.Count - 1; i++)
                length += Distance(points[i], points[i + 1]);
            return length;
        }

        public static double Distance(Point3D a, Point3D b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));
        }

        public static Point3D Lerp(Point3D a, Point3D b, double t)
        {
            return new Point3D(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t);
        }

        /// <summary>
        /// Points spaced along a polyline, each of its corners kept.
        /// </summary>
        public static Point3D[] Polyline(IList<Point3D> points, double spacing)
        {
            var result = new List<Point3D>();
            for (var i = 0; i < points.Count - 1; i++)
            {
                var a = points[i];
                var b = points[i + 1];
                var segment = ByLength(t => Lerp(a, b, t), Distance(a, b), spacing);
                result.AddRange(i == 0 ? segment : segment.Skip(1));
            }

            return result.Count > 0 ? result.ToArray() : points.ToArray();
        }

        /// <summary>
        /// The curve as a polyline: its own corners, or 64 steps along a round curve.
        /// </summary>
        public static Point3D[] Outline(ICurve curve)
        {
            switch (curve)
            {
                case Line line:
                    return new[] { line.StartPoint, line.EndPoint };
                case LinearPath path:
                    return path.IsClosed ? path.Vertices.Concat(path.Vertices.Take(1)).ToArray() : path.Vertices;
                case CompositeCurve composite:
                    return Join(composite.CurveList.Select(Outline));
                case Curve polyline:
                    return polyline.Points;
                case RoundCurve round:
                    return Enumerable.Range(0, Segments + 1).Select(i => round.PointAt((double)i / Segments)).ToArray();
                default:
                    return curve.GetPointsByLength(double.MaxValue);
            }
        }

        public static Point3D[] Join(IEnumerable<Point3D[]> parts)
        {
            var result = new List<Point3D>();
            foreach (var part in parts)
                result.AddRange(result.Count > 0 && part.Length > 0 && Distance(result[result.Count - 1], part[0]) == 0 ? part.Skip(1) : part);
            return result.ToArray();
        }
    }

    public class Line : Entity, ICurve
    {
        public Line(double x1, double y1, double x2, double y2) : this(new Point3D(x1, y1, 0), new Point3D(x2, y2, 0))
        {
        }

        public Line(Plane plane, Point2D start, Point2D end) : this(plane.PointAt(start.X, start.Y), plane.PointAt(end.X, end.Y))
        {
        }

        internal Line(Point3D start, Point3D end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        public Point3D StartPoint { get; private set; }

        public Point3D EndPoint { get; private set; }

        public Point3D[] Vertices => new[] { StartPoint, EndPoint };

        public Point3D[] GetPointsByLength(double length)
        {
            return Sampling.ByLength(t => Sampling.Lerp(StartPoint, EndPoint, t), Sampling.Distance(StartPoint, EndPoint), length);
        }

        public override void TransformBy(Transformation transformation)
        {
            StartPoint = transformation.Apply(StartPoint);
            EndPoint = transformation.Apply(EndPoint);
        }
    }

    /// <summary>
    /// A polyline; a closed one does not repeat its first vertex at the end.
    /// </summary>
    public class LinearPath : Entity, ICurve
    {
        internal LinearPath(Point3D[] vertices, bool closed)
        {
            Vertices = vertices;
            IsClosed = closed;
        }

        public Point3D[] Vertices { get; private set; }

        public bool IsClosed { get; }

        public Point3D StartPoint => Vertices[0];

        public Point3D[] GetPointsByLength(double length)
        {
            return Sampling.Polyline(Sampling.Outline(this), length);
        }

        public override void TransformBy(Transformation transformation)
        {
            Vertices = Vertices.Select(transformation.Apply).ToArray();
        }
    }

    /// <summary>
    /// A curve given by control points, read as the polyline through them.
    /// </summary>
    public class Curve : Entity, ICurve
    {
        internal Curve(Point3D[] points)
        {
            Points = points;
        }

        internal Point3D[] Points { get; private set; }

        public Point3D StartPoint => Points[0];

        public Point3D[] GetPointsByLength(double length)
        {
            return Sampling.Polyline(Points, length);
        }

        public override void TransformBy(Transformation transformation)
        {
            Points = Points.Select(transformation.Apply).ToArray();
        }
    }

    /// <summary>
    /// Base of the curves that turn around a centre: the centre is the origin of their plane.
    /// </summary>
    public abstract class RoundCurve : Entity, ICurve
    {
        internal RoundCurve(Plane plane, double radiusX, double radiusY, double startAngle, double endAngle)
        {
            Plane = plane;
            RadiusX = radiusX;
            RadiusY = radiusY;
            StartAngle = startAngle;
            EndAngle = endAngle > startAngle ? endAngle : endAngle + 2 * Math.PI;
        }

        internal Plane Plane { get; private set; }
        internal double RadiusX { get; }
        internal double RadiusY { get; }
        internal double StartAngle { get; }
        internal double EndAngle { get; }

        public Point3D StartPoint => PointAt(0);

        internal Point3D PointAt(double t)
        {
            var angle = StartAngle + (EndAngle - StartAngle) * t;
            return Plane.PointAt(RadiusX * Math.Cos(angle), RadiusY * Math.Sin(angle));
        }

        public Point3D[] GetPointsByLength(double length)
        {
            return Sampling.ByLength(PointAt, Sampling.Length(PointAt), length);
        }

        public override void TransformBy(Transformation transformation)
        {
            Plane = Plane.TransformedBy(transformation);
        }
    }

    public class Arc : RoundCurve
    {
        /// <summary>
        /// Angles in radians, counter-clockwise from the plane's X axis.
        /// </summary>
        internal Arc(Plane planeAtCenter, double radius, double startAngle, double endAngle) : base(planeAtCenter, radius, radius, startAngle, endAngle)
        {
        }
    }

    public class Circle : RoundCurve
    {
        public Circle(Plane plane, Point2D center, double radius) : this(plane.MovedTo(center.X, center.Y), radius)
        {
        }

        internal Circle(Plane planeAtCenter, double radius) : base(planeAtCenter, radius, radius, 0, 2 * Math.PI)
        {
        }

        /// <summary>
        /// The circle swept along the rail; the stand-in keeps both and builds no faces.
        /// </summary>
        public Brep SweepAsBrep(ICurve rail, double tolerance, sweepMethodType method)
        {
            return new Brep(this, rail);
        }
    }

    public class Ellipse : RoundCurve
    {
        public Ellipse(Plane plane, double radiusX, double radiusY) : base(plane, radiusX, radiusY, 0, 2 * Math.PI)
        {
        }
    }

    public class CompositeCurve : Entity, ICurve
    {
        public CompositeCurve(IEnumerable<ICurve> curves)
        {
            CurveList = curves.ToList();
        }

        public List<ICurve> CurveList { get; private set; }

        public Point3D StartPoint => CurveList[0].StartPoint;

        public Point3D[] GetPointsByLength(double length)
        {
            return Sampling.Join(CurveList.Select(curve => curve.GetPointsByLength(length)));
        }

        public override void TransformBy(Transformation transformation)
        {
            CurveList = CurveList.Select(curve => Moved(curve, transformation)).ToList();
        }
    }

    /// <summary>
    /// A planar area bounded by its contours, the first one outside.
    /// </summary>
    public class Region : Entity
    {
        public Region(params ICurve[] contours)
        {
            ContourList = contours.ToList();
        }

        public List<ICurve> ContourList { get; private set; }

        public static Region CreatePolygon(params Point2D[] points)
        {
            return new Region(new LinearPath(points.Select(point => new Point3D(point.X, point.Y, 0)).ToArray(), true));
        }

        public static Region CreateRectangle(double width, double height, bool centered)
        {
            double x = centered ? -width / 2 : 0, y = centered ? -height / 2 : 0;
            return CreatePolygon(new Point2D(x, y), new Point2D(x + width, y), new Point2D(x + width, y + height), new Point2D(x, y + height));
        }

        /// <summary>
        /// The region moved along its plane's normal; the stand-in keeps the region and the
        /// distance and builds no faces.
        /// </summary>
        public Brep ExtrudeAsBrep(double distance, double draftAngle, double tolerance)
        {
            return new Brep(this, new Vector3D(0, 0, distance));
        }

        /// <summary>
        /// A fan of triangles over the outer contour's corners (right for convex contours; the
        /// stand-in cuts no holes).
        /// </summary>
        public Mesh ConvertToMesh(double tolerance, double angle, Mesh.natureType nature, bool flag)
        {
            var outline = Sampling.Outline(ContourList[0]).ToList();
            if (outline.Count > 1 && Sampling.Distance(outline[0], outline[outline.Count - 1]) == 0)
                outline.RemoveAt(outline.Count - 1);

            var triangles = Enumerable.Range(1, Math.Max(0, outline.Count - 2)).Select(i => new IndexTriangle(0, i, i + 1)).ToList();
            return new Mesh(outline, triangles, nature) { LayerName = LayerName, Color = Color, ColorMethod = ColorMethod };
        }

        public override void TransformBy(Transformation transformation)
        {
            ContourList = ContourList.Select(contour => Moved(contour, transformation)).ToList();
        }
    }

    /// <summary>
    /// A solid made by extruding or sweeping a profile: the stand-in keeps the profile, the
    /// extrusion or rail and the transformations it got, and builds no faces.
    /// </summary>
    public class Brep : Entity
    {
        internal Brep(Entity profile, Vector3D extrusion)
        {
            Profile = profile;
            Extrusion = extrusion;
        }

        internal Brep(Entity profile, ICurve rail)
        {
            Profile = profile;
            Rail = rail;
        }

        internal Entity Profile { get; }
        internal Vector3D Extrusion { get; }
        internal ICurve Rail { get; }
        internal Transformation Transformation { get; private set; } = new Transformation();

        public override void TransformBy(Transformation transformation)
        {
            Transformation = transformation * Transformation;
        }
    }

    /// <summary>
    /// A surface held as the triangles it was read with.
    /// </summary>
    public class Surface : Entity
    {
        internal Surface(Point3D[] vertices, IndexTriangle[] triangles)
        {
            Vertices = vertices;
            Triangles = triangles;
        }

        internal Point3D[] Vertices { get; private set; }
        internal IndexTriangle[] Triangles { get; }

        public Mesh ConvertToMesh(double tolerance, double angle, Mesh.natureType nature, bool flag)
        {
            return new Mesh(Vertices, Triangles, nature) { LayerName = LayerName, Color = Color, ColorMethod = ColorMethod };
        }

        public override void TransformBy(Transformation transformation)
        {
            Vertices = Vertices.Select(transformation.Apply).ToArray();
        }
    }

    public class Mesh : Entity
    {
        public enum natureType { RichPlain, RichSmooth, Smooth, LightWeightSmooth }

        public enum edgeStyleType { None, AllEdges }

        public enum normalAveragingType { Averaged, AreaWeighted }

        public Mesh(natureType nature, edgeStyleType edgeStyle)
        {
            MeshNature = nature;
            EdgeStyle = edgeStyle;
        }

        public Mesh(IList<Point3D> vertices, IList<IndexTriangle> triangles) : this(vertices, triangles, natureType.RichPlain)
        {
        }

        internal Mesh(IList<Point3D> vertices, IList<IndexTriangle> triangles, natureType nature) : this(nature, edgeStyleType.AllEdges)
        {
            Vertices = vertices.ToArray();
            Triangles = triangles.ToArray();
        }

        public natureType MeshNature { get; set; }

        public edgeStyleType EdgeStyle { get; set; }

        public normalAveragingType NormalAveragingMode { get; set; }

        /// <summary>
        /// Radians.
        /// </summary>
        public double SmoothingAngle { get; set; }

        public string MaterialName { get; set; }

        public Point3D[] Vertices { get; set; } = new Point3D[0];

        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];

        /// <summary>
        /// Filled by ComputeEdges.
        /// </summary>
        public IndexLine[] Edges { get; private set; } = new IndexLine[0];

        /// <summary>
        /// Every three points make one triangle.
        /// </summary>
        public void FromTriangles(Point3D[] vertices)
        {
            Vertices = vertices.ToArray();
            Triangles = Enumerable.Range(0, vertices.Length / 3).Select(i => new IndexTriangle(i * 3, i * 3 + 1, i * 3 + 2)).ToArray();
        }

        /// <summary>
        /// Appends the other mesh's vertices and triangles to this one (the flags are not used by
        /// the stand-in).
        /// </summary>
        public void MergeWith(Mesh other, bool flag1, bool flag2)
        {
            var offset = Vertices.Length;
            Vertices = Vertices.Concat(other.Vertices).ToArray();
            Triangles = Triangles.Concat(other.Triangles.Select(t => new IndexTriangle(t.V1 + offset, t.V2 + offset, t.V3 + offset))).ToArray();
        }

        /// <summary>
        /// Joins the vertices that fall in one cell of a grid of the given size, and drops the
        /// triangles that this leaves without area.
        /// </summary>
        public void Weld(double tolerance, bool flag)
        {
            var cells = new Dictionary<Tuple<long, long, long>, int>();
            var vertices = new List<Point3D>();
            var map = new int[Vertices.Length];
            for (var i = 0; i < Vertices.Length; i++)
            {
                var v = Vertices[i];
                var key = Tuple.Create((long)Math.Round(v.X / tolerance), (long)Math.Round(v.Y / tolerance), (long)Math.Round(v.Z / tolerance));
                if (!cells.TryGetValue(key, out var index))
                {
                    index = vertices.Count;
                    cells.Add(key, index);
                    vertices.Add(v);
                }

                map[i] = index;
            }

            Vertices = vertices.ToArray();
            Triangles = Triangles.Select(t => new IndexTriangle(map[t.V1], map[t.V2], map[t.V3]))
                                 .Where(t => t.V1 != t.V2 && t.V2 != t.V3 && t.V1 != t.V3)
                                 .ToArray();
        }

        /// <summary>
        /// Normals are render data, which the stand-in does not keep.
        /// </summary>
        public void UpdateNormals()
        {
        }

        /// <summary>
        /// Every side of every triangle once, or none when EdgeStyle is None.
        /// </summary>
        public void ComputeEdges()
        {
            var edges = new Dictionary<Tuple<int, int>, IndexLine>();
            if (EdgeStyle != edgeStyleType.None)
            {
                foreach (var t in Triangles)
                    foreach (var side in new[] { Tuple.Create(t.V1, t.V2), Tuple.Create(t.V2, t.V3), Tuple.Create(t.V3, t.V1) })
                    {
                        var key = Tuple.Create(Math.Min(side.Item1, side.Item2), Math.Max(side.Item1, side.Item2));
                        if (!edges.ContainsKey(key))
                            edges.Add(key, new IndexLine(side.Item1, side.Item2));
                    }
            }

            Edges = edges.Values.ToArray();
        }

        /// <summary>
        /// Names the material; the texture coordinates that the mapping would give are render data.
        /// </summary>
        public void ApplyMaterial(string materialName, textureMappingType mapping, double scaleU, double scaleV)
        {
            MaterialName = materialName;
        }

        public void ApplyMaterial(string materialName, textureMappingType mapping, double scaleU, double scaleV, Point3D boxMin, Point3D boxMax)
        {
            MaterialName = materialName;
        }

        /// <summary>
        /// Texture coordinates are render data, which the stand-in does not keep.
        /// </summary>
        public void ApplyTextureMapping(textureMappingType mapping, double scaleU, double scaleV)
        {
        }

        public override void TransformBy(Transformation transformation)
        {
            Vertices = Vertices.Select(transformation.Apply).ToArray();
        }
    }

    public class Text : Entity
    {
        public enum alignmentType
        {
            TopLeft, TopCenter, TopRight,
            MiddleLeft, MiddleCenter, MiddleRight,
            BaselineLeft, BaselineCenter, BaselineRight,
            BottomLeft, BottomCenter, BottomRight
        }

        public Text(double x, double y, double z, string textString, double height)
            : this(new Plane(new Point3D(x, y, z), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0)), textString, height, alignmentType.BaselineLeft)
        {
        }

        internal Text(Plane plane, string textString, double height, alignmentType alignment)
        {
            Plane = plane;
            TextString = textString;
            Height = height;
            Alignment = alignment;
        }

        /// <summary>
        /// The text's own plane, whose origin is the insertion point.
        /// </summary>
        public Plane Plane { get; private set; }

        public Point3D InsertionPoint => Plane.Origin;

        public string TextString { get; set; }

        public double Height { get; set; }

        public alignmentType Alignment { get; set; }

        public override void TransformBy(Transformation transformation)
        {
            Plane = Plane.TransformedBy(transformation);
        }
    }

    public class MultilineText : Text
    {
        internal MultilineText(Plane plane, string textString, double height, alignmentType alignment) : base(plane, textString, height, alignment)
        {
        }
    }

    public class LinearDim : Entity
    {
        internal LinearDim(Point3D extLine1, Point3D extLine2, Point3D dimLinePosition)
        {
            ExtLine1 = extLine1;
            ExtLine2 = extLine2;
            DimLinePosition = dimLinePosition;
        }

        public Point3D ExtLine1 { get; private set; }

        public Point3D ExtLine2 { get; private set; }

        public Point3D DimLinePosition { get; private set; }

        public override void TransformBy(Transformation transformation)
        {
            ExtLine1 = transformation.Apply(ExtLine1);
            ExtLine2 = transformation.Apply(ExtLine2);
            DimLinePosition = transformation.Apply(DimLinePosition);
        }
    }

    public class AngularDim : Entity
    {
        internal AngularDim(Point3D[] definitionPoints)
        {
            DefinitionPoints = definitionPoints;
        }

        internal Point3D[] DefinitionPoints { get; private set; }

        public override void TransformBy(Transformation transformation)
        {
            DefinitionPoints = DefinitionPoints.Select(transformation.Apply).ToArray();
        }
    }

    public class BlockReference : Entity
    {
        /// <summary>
        /// Inserts the block at (x, y, z), turned by the rotation (radians) about Z.
        /// </summary>
        public BlockReference(double x, double y, double z, string blockName, double rotation)
            : this(blockName, Transformation.Compose(x, y, z, rotation, 1, 1, 1))
        {
        }

        internal BlockReference(string blockName, Transformation transformation)
        {
            BlockName = blockName;
            Transformation = transformation;
        }

        public string BlockName { get; set; }

        public Transformation Transformation { get; set; }

        public Point3D InsertionPoint => Transformation.Apply(new Point3D(0, 0, 0));

        /// <summary>
        /// From the block's own space to the space of the reference's parent: the block's base
        /// point goes to the insertion point, then the parent transformation (if any) follows.
        /// </summary>
        public Transformation GetFullTransformation(BlockKeyedCollection blocks, Transformation parent)
        {
            var full = Transformation;
            if (blocks != null && blocks.Contains(BlockName))
            {
                var basePoint = blocks[BlockName].BasePoint;
                var shift = new Transformation();
                shift.Translation(-basePoint.X, -basePoint.Y, -basePoint.Z);
                full = full * shift;
            }

            return parent == null ? full : parent * full;
        }

        public override void TransformBy(Transformation transformation)
        {
            Transformation = transformation * Transformation;
        }
    }
}
