/*
 * An open 2D outline. Vertices are chained from the Path pieces as in the polygon element, then
 * each consecutive pair is drawn as a separate line after translating by X and Y.
 */
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoDesigner.Products
{
    public class PolylineElement2D : IElement2D
    {
        public string X { get; set; }
        public string Y { get; set; }

        public List<IPath2D> Path { get; set; }

        public string Name { get; set; }

        public PolylineElement2D()
        {
            X = "0"; 
            Y = "0";
            
            Path = new List<IPath2D>();
        }

        public void Draw(IDrawer2D drawer)
        {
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

            foreach (var (v1, v2) in GetDualVertex(vertices))
            {
                drawer.DrawLine(v1.X, v1.Y, v2.X, v2.Y);
            }            

            drawer.Restore();
        }

        /// <summary>
        /// Yields each neighbouring pair. Three vertices A, B, C give (A, B) and (B, C), with no
        /// segment back from C to A. With zero or one vertex the loop bound is below one, so
        /// nothing is yielded.
        /// </summary>
        static IEnumerable<(Vertex2 v1, Vertex2 v2)> GetDualVertex(IList<Vertex2> vertices)
        {
            for(var i = 0; i < vertices.Count - 1; i++)
            {
                yield return (vertices[i], vertices[i + 1]);
            }
        }
    }
}
