using System.Collections.Generic;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;

namespace Tortatia.MoDesigner.Products
{
    public class ArcPath2D : IPath2D
    {
        public ArcPath2D()
        {
            X = "0";
            Y = "0";
            StartAngle = "0";
            EndAngle = "360";
            Radius = "1";
        }

        public bool IsRelative { get; set; }

        public string X { get; set; }
        public string Y { get; set; }

        public string StartAngle { get; set; }

        public string EndAngle { get; set; }

        public string Radius { get; set; }

        /// <summary>
        /// The arc is split into 20 equal steps; with 0 to 360 each step is 18 degrees and 20
        /// points are made. The end angle itself is not added, and if the end is not above the
        /// start, no points are produced.
        /// </summary>
        public IList<Vertex2> GetVertices(Vertex2 last)
        {
            var x1 = X.DoubleValue();
            var y1 = Y.DoubleValue();
            var startAngle = StartAngle.DoubleValue();
            var endAngle = EndAngle.DoubleValue();
            var radius = Radius.DoubleValue();

            var angle = startAngle;
            var divideNumber = 20d;
            var deltaAngle = (endAngle - startAngle)/divideNumber;
            var list = new List<Vertex2>();
            while (angle < endAngle)
            {
                var x = x1 + MathHelper.CosDeg(angle)*radius;
                var y = y1 + MathHelper.SinDeg(angle)*radius;

                list.Add(new Vertex2
                {
                    X = x,
                    Y = y
                });
                angle += deltaAngle;
            }
            return list;
        }

        public override string ToString()
        {
            return "Arc @ X = " + X + ", Y = " + Y;
        }
    }
}
