// Eyeshot stand-in (see StandIn.cs): the option enums the project sets. The members that the
// project casts from its own Canvas3D* enums keep the order of those.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace devDept.Graphics
{
    public enum rendererType { OpenGL, Direct3D }

    public enum antialiasingSamplesNumberType { x2, x4, x8, x16 }

    public enum shadowType { None, Planar, Realistic }

    public enum realisticShadowQualityType { Low, Medium, High }

    public enum silhouettesDrawingType { Never, Always, LastFrame, ImageBased }

    public enum edgeColorMethodType { SingleColor, EntityColor, DarkerEntityColor }

    public enum displayType { Rendered }

    public enum rotationCenterType { ViewportCenter }

    public enum rotationType { Turntable }

    public enum backgroundStyleType { Solid, LinearGradient }

    public enum originSymbolStyleType { CoordinateSystem }

    public enum lightType { Directional }

    public enum colorMethodType { byLayer, byParent }

    public enum textureFilteringFunctionType { Linear, LinearMipmapLinear }

    public enum textureMappingType { Rectangular }

    public enum sweepMethodType { BestFit }

    public static class ImageExtensions
    {
        /// <summary>
        /// The image encoded as PNG.
        /// </summary>
        public static byte[] ToByteArray(this Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
