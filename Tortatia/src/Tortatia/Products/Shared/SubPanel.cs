/*
 * Simple box with a position X, Y, Z and a size Width, Height, Depth, all settable. The slat-wall
 * code uses it for slot bounds, where FindSlot reads X, Width, Y and Height. The parameterless
 * constructor leaves every value at zero.
 */
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using MoDraw;
using Serilog;

namespace Tortatia.Products.Shared
{
    public class SubPanel
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }

        public SubPanel()
        {
        }

        public SubPanel(double x, double y, double z, double width, double height, double depth)
        {
            X = x;
            Y = y;
            Z = z;
            Width = width;
            Height = height;
            Depth = depth;
        }

        public override string ToString()
        {
            return $"X={X}, Y={Y}, Z={Z}, Width={Width}, Height={Height}, Depth={Depth}";
        }
    }
}
