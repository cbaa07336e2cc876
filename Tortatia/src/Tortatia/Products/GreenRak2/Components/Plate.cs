/*
 * A plate component is drawn four ways. In plan it is a white filled strip of length Width. In
 * side view it is a fixed white-filled outline rotated upright. In front view it is a rectangle at
 * LocationZ. In 3D it is a unit square extruded along Width at height 40.888. The empty virtual
 * label methods let subclasses add labels without changing these drawings.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.GreenRak2.Components
{
    public class Plate : global::MoDraw.Product
    {
        #region Properties

        public const double LocationZ = 36.388;
        public const float CenterLocationZ = 41.319f;
        public double Width { get; set; }
        public string Color { get; set; }

        #endregion

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(0, -4.125);
            drawer.SetBackColor(Foundation.Drawing.Color4.White);
            drawer.DrawFillRectangle(0, 0, Width, 3);
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            // The vertices trace one closed outline of the plate edge. They are copied into
            // Vector2 points because the fill-path call takes that type.
            var vertexes = new[]
            {
                new Vertex2(0,0),
                new Vertex2(9.862,0),
                new Vertex2(9.862,0.075),
                new Vertex2(8.062,0.075),
                new Vertex2(8.062,3),
                new Vertex2(2.062,3),
                new Vertex2(1.8,0.075),
                new Vertex2(0,0.075),
            };            

            var path = new GenericCollection<Vector2>();
            path.AddRange(vertexes.Select(v => new Vector2(v.X, v.Y)));

            drawer.Save();
            // The outline is lifted to LocationZ - 1.7 and rotated 90, so its 9.862 length stands
            // vertically at the column face.
            drawer.Translate(-1, Plate.LocationZ - 1.7f);
            drawer.Rotate(90);
            drawer.SetBackColor(Foundation.Drawing.Color4.White);
            drawer.DrawFillPath(path.ToArray());
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(0, LocationZ);
            drawer.DrawRectangle(0, 2.7f, Width, 1);
            drawer.Restore();            
        }

        protected virtual void DrawFrontLabel(IDrawer drawer)
        {
        }

        /// <summary>
        /// The profile is a 1 by 1 square, so the extrusion is a square bar of length Width.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            var profile = new Vertex3[]
            {
                new Vertex3(0, 0, 0), 
                new Vertex3(1, 0, 0), 
                new Vertex3(1, 1, 0), 
                new Vertex3(0, 1, 0), 
            };
            drawer.Save();
            drawer.Translate(0, 0, 40.888);
            // The inner Save/Restore pair undoes the orientation change before the outer pair
            // undoes the height translation, leaving the caller's state unchanged.
            drawer.Save();
            drawer.SetOrigin(0, 0, 0, 0, -90, 180);
            drawer.DrawExtrusion(profile, Width, false, true);
            drawer.Restore();
            drawer.Restore();
        }

        protected virtual void RenderLabel(IDrawer3D drawer)
        {
        }
    }
}
