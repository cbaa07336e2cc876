/*
 * Turns AutoCAD drawings into C# source text that replays them on an IDrawer or builds meshes.
 * GenerateSource writes one method per block plus a Draw method for the top-level entities,
 * emitting a DrawLine call per curve segment and a DrawAt call per block reference.
 * GenerateSource3D expands block references recursively into placed copies and emits mesh-building
 * statements for each surface it reaches. Both switch the thread to the invariant culture while
 * writing, so numbers use a period as decimal separator, then put the previous culture back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;

namespace Foundation.Platform.Windows
{
    public class AutodeskGenerator
    {
        /// <summary>
        /// Sample spacing, in drawing units, for curves both here and in AutodeskDrawable2D.
        /// </summary>
        public const double ByLength = 0.25;

        public static string GenerateSource( string filename )
        {
            var previousCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            var source = new StringBuilder();
            var reader = new ReadDWG( filename, null, false, true );
            reader.DoWork();

            // Blocks are written first, each as Draw followed by the block name, then the
            // top-level entities as Draw.
            foreach( var block in reader.Blocks )
                Generate( reader, $"Draw{block.Name}", block.Entities, source );
            Generate( reader, "Draw", reader.Entities, source );

            Thread.CurrentThread.CurrentCulture = previousCulture;
            return source.ToString();
        }

        public static string GenerateSource3D( string filename )
        {
            var previousCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            var source = new StringBuilder();
            var reader = new ReadAutodesk( filename, null, false, true );
            reader.DoWork();
            ImportEntities( source, reader, reader.Entities );

            Thread.CurrentThread.CurrentCulture = previousCulture;
            return source.ToString();
        }

        private static void AddEntityBlockRef( ReadDWG reader, BlockReference blockReference, StringBuilder output )
        {
            if( blockReference == null )
                return;

            var position = blockReference.InsertionPoint;
            // Only the insertion point's X and Y are written, rounded to three decimals, and the
            // call names the generated method for that block.
            output.AppendLine( $"drawer.DrawAt({position.X:0.000}f, {position.Y:0.000}f, Draw{blockReference.BlockName});" );
        }

        private static void AddEntityCurve( ICurve curve, StringBuilder output )
        {
            if( curve == null )
                return;

            if( curve is Line line )
            {
                AddLine( output, line.StartPoint, line.EndPoint );
                return;
            }

            // Curves other than lines are sampled every ByLength units and emitted as consecutive
            // segments, one DrawLine per neighbouring pair of points.
            var points = curve.GetPointsByLength( ByLength );
            for( var i = 0; i < points.Length - 1; i++ )
                AddLine( output, points[i], points[i + 1] );
        }

        private static void AddLine( StringBuilder output, Point2D startPoint, Point2D endPoint )
        {
            // The 0.000 format rounds to three decimals: 1.23456 becomes 1.235f.
            output.AppendLine( $"drawer.DrawLine({startPoint.X:0.000}f, {startPoint.Y:0.000}f, {endPoint.X:0.000}f, {endPoint.Y:0.000}f);" );
        }

        private static void Generate( ReadDWG reader, string methodName, IEnumerable<Entity> entities, StringBuilder output )
        {
            output.AppendLine( "public static void " + methodName + "(IDrawer drawer)" );
            output.AppendLine( "{" );
            foreach( var entity in entities )
            {
                // Each entity is tried as both kinds; the failed cast yields null, which the
                // helper ignores, so other entity types emit nothing.
                AddEntityCurve( entity as ICurve, output );
                AddEntityBlockRef( reader, entity as BlockReference, output );
            }

            output.AppendLine( "}" );
        }

        private static void ImportEntities( StringBuilder output, ReadFileAsyncWithBlocks reader, IEnumerable<Entity> entities )
        {
            foreach( var entity in entities )
            {
                if( entity is BlockReference )
                {
                    var blockReference = entity as BlockReference;
                    // The block's entities are cloned, moved by the reference's full
                    // transformation, then handled like top-level entities, so nested references
                    // are expanded the same way.
                    var block = reader.Blocks[blockReference.BlockName];
                    var transformation = blockReference.GetFullTransformation( reader.Blocks, null );
                    var placed = new List<Entity>();
                    foreach( var child in block.Entities )
                    {
                        var copy = (Entity)child.Clone();
                        copy.TransformBy( transformation );
                        placed.Add( copy );
                    }
                    ImportEntities( output, reader, placed );
                }

                // Only surfaces produce output, and each is meshed with tolerance 0.05 before
                // being written.
                if( entity is Surface )
                {
                    var mesh = ( entity as Surface ).ConvertToMesh( 0.05, 0, Mesh.natureType.RichPlain, false );
                    ImportMesh( output, mesh );
                }
            }
        }

        private static void ImportMesh( StringBuilder output, Mesh mesh )
        {
            // The emitted statements assign to a variable named mesh and use drawer, which the
            // code receiving this text has to provide; no method wrapper is written here.
            output.AppendLine( "" );
            output.AppendLine( "mesh = new Mesh();" );
            output.AppendLine( "mesh.SetMaterial(new Material(Color.Black), new Material(Color.Black));" );
            // Coordinates use default float formatting rather than three decimals, and the
            // triangle and edge indices refer to vertices in this emitted order.
            foreach( var vertex in mesh.Vertices )
                output.AppendLine( $"mesh.AddVertex({vertex.X}f, {vertex.Y}f, {vertex.Z}f);" );

            foreach( var triangle in mesh.Triangles )
                output.AppendLine( $"mesh.AddTriangle({triangle.V1}, {triangle.V2}, {triangle.V3});" );

            foreach( var edge in mesh.Edges )
                output.AppendLine( $"mesh.AddEdge({edge.V1}, {edge.V2});" );

            output.AppendLine( "mesh.Render(drawer);" );
        }
    }
}
