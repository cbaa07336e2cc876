/*
 * Loads an AutoCAD drawing from a stream and replays its entities onto an IDrawer. Draw walks the
 * entities in order, asks a layer-and-zone predicate whether to draw each one, and dispatches by
 * entity type to helpers that issue line, fill and dimension calls. Curves and region contours
 * become point lists sampled every AutodeskGenerator.ByLength units, cached in a static dictionary
 * shared by all instances. The constructor runs one draw against EmptyDrawer, which fills that
 * cache before any real drawing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Foundation;
using Foundation.Drawing;
using Point2D = devDept.Geometry.Point2D;
using Region = devDept.Eyeshot.Entities.Region;

namespace Foundation.Platform.Windows
{
    public class AutodeskDrawable2D : IDrawable2D
    {
        /// <summary>
        /// Keyed by curve instance, so each curve is sampled once; the dictionary is static and
        /// outlives any one instance.
        /// </summary>
        private static readonly ConcurrentDictionary<devDept.Eyeshot.Entities.ICurve, Point3D[]> CurvePoints =
            new ConcurrentDictionary<devDept.Eyeshot.Entities.ICurve, Point3D[]>();

        public AutodeskDrawable2D( Stream stream )
        {
            // When Canvas3D.Enable3D is off, the stream is not read and the drawable stays empty.
            if( !Canvas3D.Enable3D )
            {
                Entities = new List<Entity>();
                return;
            }

            var reader = new ReadAutodesk( stream, null, false, true );
            reader.DoWork();

            var readEntities = reader.Entities;
            var entities = new List<Entity>( readEntities.Length );
            entities.AddRange( readEntities );
            Entities = entities;

            Func<string, RectangleF, bool> predicate = ( _, __ ) => true;
            // This pass accepts every entity, so GetPoints runs for each curve and region contour
            // and stores its samples.
            Draw( new EmptyDrawer(), predicate );
        }

        private IList<Entity> Entities { get; }

        public void Draw( IDrawer drawer )
        {
            Func<string, RectangleF, bool> predicate = ( _, __ ) => true;
            Draw( drawer, predicate );
        }

        public void Draw( IDrawer drawer, Func<string, RectangleF, bool> predicate )
        {
            foreach( var entity in Entities )
            {
                // Save and Restore bracket every entity, including ones the predicate rejects, so
                // state set by one helper does not carry into the next.
                drawer.Save();
                var zone = GetZone( entity );
                if( predicate.Invoke( entity.LayerName, zone ) )
                {
                    switch( entity )
                    {
                        // Line is matched before ICurve so a line draws as one segment rather than
                        // as 0.25-spaced samples; the case order matters here.
                        case Line line:
                            DrawLine( drawer, line );
                            break;

                        case devDept.Eyeshot.Entities.ICurve curve:
                            DrawCurve( drawer, curve );
                            break;

                        case LinearDim linearDim:
                            DrawLinearDimension( drawer, linearDim );
                            break;

                        case AngularDim angularDim:
                            DrawAngularDimension( drawer, angularDim );
                            break;

                        case Region region:
                            DrawRegion( drawer, region );
                            break;
                    }
                }

                drawer.Restore();
            }
        }

        private static RectangleF GetZone( Entity entity )
        {
            // Only curves get a position: a curve starting at (12.5, 3) gives the rectangle (12.5,
            // 3, 0, 0), and every other entity gets an empty rectangle at the origin.
            RectangleF rect = new RectangleF();
            if( entity is devDept.Eyeshot.Entities.ICurve curve )
            {
                var point = new PointF( ( float )curve.StartPoint.X, ( float )curve.StartPoint.Y );
                rect.X = point.X;
                rect.Y = point.Y;
                rect.Width = 0;
                rect.Height = 0;
            }

            return rect;
        }

        private static Point3D[] GetPoints( devDept.Eyeshot.Entities.ICurve contour )
        {
            // If two threads miss at once, both sample the curve and TryAdd keeps whichever is
            // stored first; the lookup then returns that stored array.
            if( !CurvePoints.ContainsKey( contour ) )
                CurvePoints.TryAdd( contour, contour.GetPointsByLength( AutodeskGenerator.ByLength ) );
            return CurvePoints[contour];
        }

        private static void DrawRegion( IDrawer drawer, Region region )
        {
            // Each contour is filled on its own with a white back colour and a black pen, inside
            // its own Save/Restore.
            foreach( var curve in region.ContourList )
            {
                var contour = GetPoints( curve ).Select( x => new Vector2( x.X, x.Y ) )
                                                .ToArray();
                drawer.Save();
                drawer.SetColor( Color4.Black, 0 );
                drawer.SetBackColor( Color4.White );
                drawer.DrawFillPath( contour );
                drawer.Restore();
            }
        }

        private static void DrawLine( IDrawer drawer, Line line )
        {
            drawer.DrawLine( line.StartPoint.X, line.StartPoint.Y, line.EndPoint.X,
                             line.EndPoint.Y );
        }

        private static void DrawCurve( IDrawer drawer, devDept.Eyeshot.Entities.ICurve curve )
        {
            var points = GetPoints( curve );
            // Consecutive samples are joined, so n points give n-1 segments, and a curve with
            // fewer than two samples draws nothing.
            for( var i = 0; i < points.Length - 1; i++ )
                drawer.DrawLine( points[i].X, points[i].Y, points[i + 1].X,
                                 points[i + 1].Y );
        }

        private static void DrawLinearDimension( IDrawer drawer, LinearDim linearDim )
        {
            var point1 = linearDim.ExtLine1;
            var point2 = linearDim.ExtLine2;
            var width = Math.Abs( point1.X - point2.X );
            var height = Math.Abs( point1.Y - point2.Y );

            // The larger extent decides orientation: extension points (0,0) and (30,5) give width
            // 30 and height 5, so a horizontal dimension of length 30 with offset
            // DimLinePosition.Y minus 0; equal extents go vertical.
            if( height < width )
            {
                var offset = linearDim.DimLinePosition.Y - point1.Y;
                // The label is passed as an empty string.
                drawer.DrawDimensionHorizontal( "", point1.X, point1.Y, width, offset );
            }
            else
            {
                var offset = linearDim.DimLinePosition.X - point1.X;
                drawer.DrawDimensionVertical( "", point1.X, point1.Y, height, offset );
            }
        }

        private void DrawAngularDimension( IDrawer drawer, AngularDim angularDim )
        {
        }
    }
}
