/*
 * Collects 2D shapes and text for export to an AutoCAD file. Lines, polygons, polylines and
 * rectangles pass through AddEntity, which lifts each one to its own Z height, while text is kept
 * in a separate list. Save runs the shapes through a top-view hidden-line pass that writes the
 * file, then reads that file back, adds the text and writes it again. Z and both lists persist
 * between calls until Clear resets them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using Foundation;
using Point2D = devDept.Geometry.Point2D;
using Region = devDept.Eyeshot.Entities.Region;

namespace Foundation.Platform.Windows
{
    public class AutocadOutput : IAutocadOutput
    {
        /// <summary>
        /// Shapes in the order they were added, each already carrying the Z offset from AddEntity;
        /// Save sends only these through the hidden-line pass.
        /// </summary>
        protected readonly List<Entity> Entities = new List<Entity>();
        /// <summary>
        /// Text is kept apart from Entities, gets no Z offset, and joins the document only after
        /// Save reads the hidden-line result back.
        /// </summary>
        protected readonly List<Entity> TextEntities = new List<Entity>();
        /// <summary>
        /// Height given to the next shape; it grows by 10 per AddEntity call and returns to 0 only
        /// in Clear.
        /// </summary>
        protected float Z;

        public void AddLine( float x1, float y1, float x2, float y2 )
        {
            AddEntity( new Line( x1, y1, x2, y2 ) );
        }

        public void AddPolygon( IList<PointF> points )
        {
            // Any exception while building the region is caught, so that polygon is dropped
            // without being added and Z does not advance.
            try
            {
                if( points.Count < 3 )
                    return;

                // A polygon whose first three points are not distinct within 0.000001 is skipped
                // entirely.
                if( AlmostEquals( points[0], points[1] ) || AlmostEquals( points[0], points[2] ) ||
                    AlmostEquals( points[1], points[2] ) )
                    return;

                // A closing point that repeats the first is removed from the caller's own list, so
                // five points with last ≈ first become four.
                if( points.Count > 3 && AlmostEquals( points.First(), points.Last() ) )
                    points.RemoveAt( 0 );

                var region = Region.CreatePolygon( points.Select( point => new Point2D( point.X, point.Y ) )
                                                        .ToArray() );
                AddEntity( region );
            }
            catch( Exception )
            {
                AlmostEquals( points[0], points[2] );
            }
        }

        public void AddPolyline( IList<PointF> points )
        {
            // Unlike AddPolygon, these checks use exact equality, so points that differ by a tiny
            // amount still count as distinct.
            if( points.Count < 3 )
                return;
            if( points[0].Equals( points[1] ) || points[0].Equals( points[2] ) || points[1].Equals( points[2] ) )
                return;

            // Each segment goes through AddLine, so every segment gets its own Z step. The outline
            // is closed (DXFGraphics2D.DrawPolygon hands in polygons): the last point joins the first.
            for( var i = 0; i < points.Count - 1; i++ )
                AddLine( points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y );
            if( !points[points.Count - 1].Equals( points[0] ) )
                AddLine( points[points.Count - 1].X, points[points.Count - 1].Y, points[0].X, points[0].Y );
        }

        public void AddRect( float x, float y, float width, float height )
        {
            // Corners run (x,y), (x+width,y), (x+width,y+height), (x,y+height); AddRect(0,0,4,2)
            // gives (0,0), (4,0), (4,2), (0,2).
            var rect = Region.CreatePolygon( new[]
                                             {
                                                 new Point2D( x, y ),
                                                 new Point2D( x + width, y ),
                                                 new Point2D( x + width, y + height ),
                                                 new Point2D( x, y + height )
                                             } );
            AddEntity( rect );
        }

        public void AddText( float x, float y, string text, float textHeight )
        {
            // The insertion point is moved down by textHeight, so y marks the top of the text:
            // y=50 with height 10 places it at 40.
            TextEntities.Add( new Text( x, y - textHeight, 0, text,
                                        textHeight ) );
        }

        public void Clear()
        {
            Entities.Clear();
            TextEntities.Clear();
            // Resetting Z lets the next drawing start again at height 0.
            Z = 0;
        }

        public void Save( string filename )
        {
            // At first the document holds only the shapes, so the hidden-line pass never sees the
            // text.
            DesignDocument document = new DesignDocument();
            document.Entities.Clear();
            document.Entities.AddRange( GetEntities() );

            // The top view projects the Z-stacked shapes onto the plane and writes the result to
            // filename.
            HiddenLinesView hiddenLinesView = new HiddenLinesViewOnFileAutodesk(
                new HiddenLinesViewSettings( viewType.Top, document ),
                filename );

            hiddenLinesView.DoWork();

            // The shapes are cleared so the document can be rebuilt from what the hidden-line pass
            // wrote.
            document.Entities.Clear();

            ReadAutodesk reader = new ReadAutodesk( filename, null, false, true );
            reader.DoWork();
            reader.AddTo( document );

            // Text is added after the reload, and the file is then overwritten with the shapes
            // plus the text.
            document.Entities.AddRange( TextEntities );

            WriteAutodesk writer = new WriteAutodesk( new WriteAutodeskParams( document )
                                                      {
                                                          Version = autodeskVersionType.Auto
                                                      },
                                                      filename );
            writer.DoWork();
        }

        private static bool AlmostEquals( PointF point1, PointF point2 )
        {
            // Both coordinates must match within 0.000001, as judged by AlmostEqualsTo.
            return point1.X.AlmostEqualsTo( point2.X, 0.000001f ) && point1.Y.AlmostEqualsTo( point2.Y, 0.000001f );
        }

        private void AddEntity( Entity entity )
        {
            // Three shapes added after Clear end up at Z 0, 10 and 20, so no two share a plane.
            var translation = new Transformation();
            translation.Translation( 0, 0, Z );
            entity.TransformBy( translation );
            Entities.Add( entity );
            Z += 10; // prevent common plane
        }

        private IEnumerable<Entity> GetEntities()
        {
            // Returns the live list, not a copy.
            return Entities;
        }
    }
}
