// Eyeshot stand-in (see StandIn.cs): the CAD file translators, a plain stand-in too. They read and
// write a small subset of ASCII DXF, whatever the file's name or the version asked for:
// - read: the layer table, blocks, LINE, LWPOLYLINE, POLYLINE, CIRCLE, ARC, TEXT, MTEXT, INSERT and
//   linear or angular DIMENSION; a DWG or binary file is refused (InvalidDataException);
// - write (R12): layers, lines, polylines (curves and region contours as their corners or 64 steps),
//   TEXT, meshes as 3DFACE; block references are written as their blocks' moved entities; solids
//   and dimensions are left out;
// - the hidden-lines view writes the outlines seen from the top, projected flat, without hiding
//   the lines that others cover;
// - STEP files hold exact solids, which the stand-in cannot turn into faces: ReadSTEP refuses them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    public enum autodeskVersionType { Auto, Dwg2000 }

    public abstract class ReadFileAsyncWithBlocks
    {
        public Entity[] Entities { get; internal set; } = new Entity[0];

        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();

        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();

        public abstract void DoWork();

        /// <summary>
        /// Adds the layers and blocks that the document lacks, then the entities.
        /// </summary>
        public void AddTo(DesignDocument document)
        {
            foreach (var layer in Layers.Where(layer => !document.Layers.Contains(layer.Name)).ToList())
                document.Layers.Add(layer);
            foreach (var block in Blocks.Where(block => !document.Blocks.Contains(block.Name)).ToList())
                document.Blocks.Add(block);
            document.Entities.AddRange(Entities);
        }
    }

    public class ReadAutodesk : ReadFileAsyncWithBlocks
    {
        private readonly string _fileName;
        private readonly Stream _stream;

        /// <summary>
        /// The last three arguments are not used by the stand-in.
        /// </summary>
        public ReadAutodesk(string fileName, string options, bool flag1, bool flag2)
        {
            _fileName = fileName;
        }

        public ReadAutodesk(Stream stream, string options, bool flag1, bool flag2)
        {
            _stream = stream;
        }

        public override void DoWork()
        {
            string text;
            if (_stream != null)
                text = new StreamReader(_stream).ReadToEnd();
            else
                text = File.ReadAllText(_fileName);
            Dxf.Read(text, this);
        }
    }

    /// <summary>
    /// The library's ReadDWG reads DWG drawings; this stub only passes the file to the ASCII DXF
    /// reader, so a DWG file ends in InvalidDataException.
    /// </summary>
    public class ReadDWG : ReadAutodesk
    {
        public ReadDWG(string fileName, string options, bool flag1, bool flag2) : base(fileName, options, flag1, flag2)
        {
        }
    }

    public class ReadSTEP : ReadFileAsyncWithBlocks
    {
        /// <summary>
        /// The library's ReadSTEP reads the stream; this stub ignores it, and DoWork always throws.
        /// </summary>
        public ReadSTEP(Stream stream)
        {
        }

        public override void DoWork()
        {
            throw new InvalidDataException("The Eyeshot stand-in reads no STEP geometry.");
        }
    }

    public class WriteAutodeskParams
    {
        public WriteAutodeskParams(DesignDocument document)
        {
            Document = document;
        }

        internal DesignDocument Document { get; }

        /// <summary>
        /// Kept; the stand-in always writes R12 ASCII DXF.
        /// </summary>
        public autodeskVersionType Version { get; set; }
    }

    public class WriteAutodesk
    {
        private readonly WriteAutodeskParams _parameters;
        private readonly string _fileName;

        public WriteAutodesk(WriteAutodeskParams parameters, string fileName)
        {
            _parameters = parameters;
            _fileName = fileName;
        }

        public void DoWork()
        {
            var document = _parameters.Document;
            File.WriteAllText(_fileName, Dxf.Write(document.Layers, Dxf.Explode(document.Entities, document.Blocks, null, 0)));
        }
    }

    public class HiddenLinesViewOnFileAutodesk : HiddenLinesView
    {
        private readonly string _fileName;

        public HiddenLinesViewOnFileAutodesk(HiddenLinesViewSettings settings, string fileName) : base(settings)
        {
            _fileName = fileName;
        }

        public override void DoWork()
        {
            var document = Settings.Document;
            // seen from the top: every point goes to z = 0
            var flatten = new Transformation(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 }, true);
            var outlines = Dxf.Explode(document.Entities, document.Blocks, flatten, 0).SelectMany(Outlines).ToList();
            File.WriteAllText(_fileName, Dxf.Write(document.Layers, outlines));
        }

        private static IEnumerable<Entity> Outlines(Entity entity)
        {
            switch (entity)
            {
                case Line line:
                    yield return line;
                    break;
                case ICurve curve:
                    yield return new LinearPath(Sampling.Outline(curve), false) { LayerName = entity.LayerName };
                    break;
                case Region region:
                    foreach (var contour in region.ContourList)
                        yield return new LinearPath(Sampling.Outline(contour), false) { LayerName = entity.LayerName };
                    break;
                case Mesh mesh:
                    var copy = (Mesh)mesh.Clone();
                    copy.EdgeStyle = Mesh.edgeStyleType.AllEdges;
                    copy.ComputeEdges();
                    foreach (var edge in copy.Edges)
                        yield return new Line(mesh.Vertices[edge.V1], mesh.Vertices[edge.V2]) { LayerName = entity.LayerName };
                    break;
            }
        }
    }

    /// <summary>
    /// The ASCII DXF subset that the stand-in reads and writes.
    /// </summary>
    internal static class Dxf
    {
        private const int MaxDepth = 32;

        private class Record
        {
            public readonly string Type;
            public readonly List<KeyValuePair<int, string>> Groups = new List<KeyValuePair<int, string>>();

            public Record(string type)
            {
                Type = type;
            }

            public string Get(int code)
            {
                return Groups.Where(g => g.Key == code).Select(g => g.Value).FirstOrDefault();
            }

            public IEnumerable<double> All(int code)
            {
                return Groups.Where(g => g.Key == code).Select(g => double.Parse(g.Value, CultureInfo.InvariantCulture));
            }

            public double Number(int code, double missing = 0)
            {
                var value = Get(code);
                return value == null ? missing : double.Parse(value, CultureInfo.InvariantCulture);
            }

            public int Integer(int code)
            {
                return (int)Number(code);
            }

            public Point3D Point(int code)
            {
                return new Point3D(Number(code), Number(code + 10), Number(code + 20));
            }
        }

        public static void Read(string text, ReadFileAsyncWithBlocks target)
        {
            var records = Parse(text);
            var entities = new List<Entity>();
            string section = null;
            Block block = null;

            for (var i = 0; i < records.Count; i++)
            {
                var record = records[i];
                switch (record.Type)
                {
                    case "SECTION":
                        section = record.Get(2);
                        continue;
                    case "ENDSEC":
                        section = null;
                        continue;
                    case "BLOCK":
                        block = new Block(record.Get(2)) { BasePoint = record.Point(10) };
                        continue;
                    case "ENDBLK":
                        // the model and paper space blocks hold no block of their own
                        var space = block != null && (block.Name.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase) || block.Name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase));
                        if (block != null && !space && !target.Blocks.Contains(block.Name))
                            target.Blocks.Add(block);
                        block = null;
                        continue;
                    case "LAYER":
                        var name = record.Get(2);
                        if (section == "TABLES" && name != null && !target.Layers.Contains(name))
                            target.Layers.Add(new Layer(name) { Visible = record.Integer(62) >= 0 && (record.Integer(70) & 1) == 0 });
                        continue;
                }

                if (section != "ENTITIES" && section != "BLOCKS")
                    continue;

                Entity entity;
                if (record.Type == "POLYLINE")
                {
                    var vertices = new List<Point3D>();
                    var elevation = (record.Integer(70) & 8) == 0 ? record.Number(30) : 0;
                    for (; i + 1 < records.Count && records[i + 1].Type == "VERTEX"; i++)
                    {
                        var vertex = records[i + 1].Point(10);
                        vertices.Add(new Point3D(vertex.X, vertex.Y, vertex.Z + elevation));
                    }

                    if (i + 1 < records.Count && records[i + 1].Type == "SEQEND")
                        i++;
                    // polyface and polygon meshes (flags 16, 64) are not read
                    entity = (record.Integer(70) & 80) == 0 && vertices.Count > 1 ? new LinearPath(vertices.ToArray(), (record.Integer(70) & 1) != 0) : null;
                }
                else
                {
                    entity = Build(record);
                }

                if (entity == null)
                    continue;

                entity.LayerName = record.Get(8) ?? "0";
                if (!target.Layers.Contains(entity.LayerName))
                    target.Layers.Add(entity.LayerName);
                if (block != null)
                    block.Entities.Add(entity);
                else if (section == "ENTITIES")
                    entities.Add(entity);
            }

            target.Entities = entities.ToArray();
        }

        private static List<Record> Parse(string text)
        {
            var lines = text.Split('\n');
            var records = new List<Record>();
            for (var i = 0; i + 1 < lines.Length; i += 2)
            {
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var code))
                    throw new InvalidDataException("Not an ASCII DXF file: the Eyeshot stand-in reads ASCII DXF only.");
                var value = lines[i + 1].Trim();
                if (code == 999)
                    continue;
                if (code == 0)
                    records.Add(new Record(value));
                else if (records.Count > 0)
                    records[records.Count - 1].Groups.Add(new KeyValuePair<int, string>(code, value));
            }

            if (records.Count == 0 || records[0].Type != "SECTION")
                throw new InvalidDataException("Not an ASCII DXF file: the Eyeshot stand-in reads ASCII DXF only.");
            return records;
        }

        private static Entity Build(Record record)
        {
            switch (record.Type)
            {
                case "LINE":
                    return new Line(record.Point(10), record.Point(11));
                case "LWPOLYLINE":
                    var elevation = record.Number(38);
                    var vertices = record.All(10).Zip(record.All(20), (x, y) => new Point3D(x, y, elevation)).ToArray();
                    return vertices.Length > 1 ? new LinearPath(vertices, (record.Integer(70) & 1) != 0) : null;
                case "CIRCLE":
                    return new Circle(PlaneAt(record.Point(10), 0), record.Number(40));
                case "ARC":
                    return new Arc(PlaneAt(record.Point(10), 0), record.Number(40), Radians(record.Number(50)), Radians(record.Number(51)));
                case "TEXT":
                    int horizontal = record.Integer(72), vertical = record.Integer(73);
                    var aligned = (horizontal != 0 || vertical != 0) && record.Get(11) != null;
                    var row = horizontal == 4 ? 1 : vertical == 3 ? 0 : vertical == 2 ? 1 : vertical == 1 ? 3 : 2;
                    var column = horizontal == 1 || horizontal == 4 ? 1 : horizontal == 2 ? 2 : 0;
                    return new Text(PlaneAt(record.Point(aligned ? 11 : 10), Radians(record.Number(50))), record.Get(1) ?? "", record.Number(40),
                                    (Text.alignmentType)(row * 3 + column));
                case "MTEXT":
                    var text = string.Concat(record.Groups.Where(g => g.Key == 3).Select(g => g.Value)) + record.Get(1);
                    var attachment = Math.Max(1, Math.Min(9, record.Integer(71))) - 1;
                    var angle = record.Get(11) != null ? Math.Atan2(record.Number(21), record.Number(11)) : Radians(record.Number(50));
                    return new MultilineText(PlaneAt(record.Point(10), angle), text.Replace("\\P", "\n"), record.Number(40),
                                             (Text.alignmentType)((attachment / 3 == 2 ? 3 : attachment / 3) * 3 + attachment % 3));
                case "INSERT":
                    var at = record.Point(10);
                    return new BlockReference(record.Get(2), Transformation.Compose(at.X, at.Y, at.Z, Radians(record.Number(50)),
                                              record.Number(41, 1), record.Number(42, 1), record.Number(43, 1)));
                case "DIMENSION":
                    switch (record.Integer(70) & 7)
                    {
                        case 0:
                        case 1:
                            return new LinearDim(record.Point(13), record.Point(14), record.Point(10));
                        case 2:
                        case 5:
                            return new AngularDim(new[] { record.Point(13), record.Point(14), record.Point(15), record.Point(10) });
                    }

                    return null;
                default:
                    return null;
            }
        }

        private static double Radians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        private static Plane PlaneAt(Point3D origin, double rotation)
        {
            return new Plane(origin, new Vector3D(Math.Cos(rotation), Math.Sin(rotation), 0), new Vector3D(-Math.Sin(rotation), Math.Cos(rotation), 0));
        }

        /// <summary>
        /// The entities moved by parent (when given), block references replaced by their blocks'
        /// entities moved to where the reference puts them.
        /// </summary>
        public static IEnumerable<Entity> Explode(IEnumerable<Entity> entities, BlockKeyedCollection blocks, Transformation parent, int depth)
        {
            foreach (var entity in entities)
            {
                if (entity is BlockReference reference)
                {
                    if (depth < MaxDepth && blocks.Contains(reference.BlockName))
                        foreach (var inner in Explode(blocks[reference.BlockName].Entities, blocks, reference.GetFullTransformation(blocks, parent), depth + 1))
                            yield return inner;
                }
                else
                {
                    yield return parent == null ? entity : Entity.Moved(entity, parent);
                }
            }
        }

        public static string Write(IEnumerable<Layer> layers, IEnumerable<Entity> entities)
        {
            var list = entities.ToList();
            var output = new StringBuilder();

            void Pair(int code, object value)
            {
                output.Append(code).Append('\n').Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
            }

            string LayerOf(Entity entity) => string.IsNullOrEmpty(entity.LayerName) ? "0" : entity.LayerName;

            void Point(int code, Point3D point)
            {
                Pair(code, point.X);
                Pair(code + 10, point.Y);
                Pair(code + 20, point.Z);
            }

            void Polyline(Entity entity, IEnumerable<Point3D> points, bool closed)
            {
                Pair(0, "POLYLINE");
                Pair(8, LayerOf(entity));
                Pair(66, 1);
                Point(10, new Point3D(0, 0, 0));
                Pair(70, closed ? 9 : 8);
                foreach (var point in points)
                {
                    Pair(0, "VERTEX");
                    Pair(8, LayerOf(entity));
                    Point(10, point);
                    Pair(70, 32);
                }

                Pair(0, "SEQEND");
                Pair(8, LayerOf(entity));
            }

            void Contour(Entity entity, ICurve curve)
            {
                if (curve is LinearPath path && path.IsClosed)
                    Polyline(entity, path.Vertices, true);
                else
                    Polyline(entity, Sampling.Outline(curve), false);
            }

            Pair(0, "SECTION");
            Pair(2, "HEADER");
            Pair(9, "$ACADVER");
            Pair(1, "AC1009");
            Pair(0, "ENDSEC");

            var visible = layers.ToDictionary(layer => layer.Name, layer => layer.Visible);
            foreach (var name in list.Select(LayerOf).Concat(new[] { "0" }).Where(name => !visible.ContainsKey(name)).Distinct().ToList())
                visible.Add(name, true);
            Pair(0, "SECTION");
            Pair(2, "TABLES");
            Pair(0, "TABLE");
            Pair(2, "LAYER");
            Pair(70, visible.Count);
            foreach (var layer in visible)
            {
                Pair(0, "LAYER");
                Pair(2, layer.Key);
                Pair(70, 0);
                Pair(62, layer.Value ? 7 : -7);
                Pair(6, "CONTINUOUS");
            }

            Pair(0, "ENDTAB");
            Pair(0, "ENDSEC");

            Pair(0, "SECTION");
            Pair(2, "ENTITIES");
            foreach (var entity in list)
            {
                switch (entity)
                {
                    case Line line:
                        Pair(0, "LINE");
                        Pair(8, LayerOf(entity));
                        Point(10, line.StartPoint);
                        Point(11, line.EndPoint);
                        break;
                    case ICurve curve:
                        Contour(entity, curve);
                        break;
                    case Region region:
                        foreach (var contour in region.ContourList)
                            Contour(entity, contour);
                        break;
                    case Text text:
                        var alignment = (int)text.Alignment;
                        var row = alignment / 3;
                        Pair(0, "TEXT");
                        Pair(8, LayerOf(entity));
                        Point(10, text.InsertionPoint);
                        Pair(40, text.Height);
                        Pair(1, (text.TextString ?? "").Replace("\n", " "));
                        Pair(50, text.Plane.AxisX.AngleInXY * 180 / Math.PI);
                        Pair(72, alignment % 3);
                        Point(11, text.InsertionPoint);
                        Pair(73, row == 0 ? 3 : row == 1 ? 2 : row == 2 ? 0 : 1);
                        break;
                    case Surface surface:
                        Faces(surface.ConvertToMesh(0, 0, Mesh.natureType.RichPlain, false));
                        break;
                    case Mesh mesh:
                        Faces(mesh);
                        break;
                }
            }

            void Faces(Mesh mesh)
            {
                foreach (var triangle in mesh.Triangles)
                {
                    Pair(0, "3DFACE");
                    Pair(8, LayerOf(mesh));
                    Point(10, mesh.Vertices[triangle.V1]);
                    Point(11, mesh.Vertices[triangle.V2]);
                    Point(12, mesh.Vertices[triangle.V3]);
                    Point(13, mesh.Vertices[triangle.V3]);
                }
            }

            Pair(0, "ENDSEC");
            Pair(0, "EOF");
            return output.ToString();
        }
    }
}
