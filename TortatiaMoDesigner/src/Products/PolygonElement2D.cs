/*
 * A closed 2D outline. The vertices are chained from the Path pieces, each given the last vertex
 * so far, then drawn with DrawPolygon after translating by X and Y.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoDesigner.Products
{
    public class PolygonElement2D : IElement2D
    {
        public string X { get; set; }
        public string Y { get; set; }

        public List<IPath2D> Path { get; set; }

        public string Name { get; set; }

        public PolygonElement2D()
        {
            X = "0"; Y = "0";

            Path = new List<IPath2D>(); 
        }

        public void Draw(IDrawer2D drawer)
        {
            // Vertices are collected before Save, in the element's own coordinates, and the
            // Translate then moves the whole outline. An empty Path yields an empty array.
            var vertices = new List<Vertex2>();

            var x = X.DoubleValue();
            var y = Y.DoubleValue();

            foreach (var element in Path)
            {
                var last = vertices.LastOrDefault();
                vertices.AddRange(element.GetVertices(last));
            }

            drawer.Save();
            
            drawer.Translate(x, y);
            drawer.DrawPolygon(vertices.ToArray());
            
            drawer.Restore();
        }
    }
}
