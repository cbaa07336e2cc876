/*
 * One step of a 2D outline, given as a length and an angle in degrees. GetVertices turns it into a
 * single point, measured either from the origin or, when IsRelative is set, from the previous
 * vertex passed in by the caller.
 */
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;
using System;
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class DirectionPath2D : IPath2D
    {
        public string Length { get; set; }
        public string  Angle { get; set; }
        public bool  IsRelative { get; set; }

        public DirectionPath2D()
        {
            Length = "0";
            Angle = "0";
        }

        public IList<Vertex2> GetVertices(Vertex2 last)
        {
            var angle = Angle.DoubleValue();
            var length = Length.DoubleValue();

            var radians = DegreeToRadian(angle);

            // Converts polar to Cartesian. Angle 90 and length 4 give about (0, 4). With
            // IsRelative set and last at (2, 3), the result is about (2, 7).
            var x = Math.Cos(radians) * length;
            var y = Math.Sin(radians) * length;

            // last is read only in the relative case; an absolute step ignores it.
            if (!IsRelative)
            {
                return new List<Vertex2>()
                {
                    new Vertex2()
                    {
                        X = x,
                        Y = y
                    }
                };
            }

            x += last.X;
            y += last.Y;

            return new List<Vertex2>()
            {
                new Vertex2()
                {
                    X = x,
                    Y = y
                }
            };
        }

        public override string ToString() => "Length = " + Length + ", Angle = " + Angle;

        static double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }
    }
}
