/*
 * Settings that EyeshotGraphics3D reads for grouping, shading, colours, materials and edges. The
 * flags default to false and the smoothing angle to 30 degrees. Legacy is one shared instance
 * built with these defaults.
 */
namespace Foundation.Platform.Windows
{
    public class EyeshotRenderOptions
    {
        public static readonly EyeshotRenderOptions Legacy = new EyeshotRenderOptions();

        public bool NestGroups { get; set; }

        public bool SmoothShading { get; set; }

        public double SmoothingAngle { get; set; } = 30;

        public bool SolidColors { get; set; }

        public Canvas3DMaterialFinish MaterialFinish { get; set; }

        public bool EnvironmentReflections { get; set; }

        public bool TextureMipmaps { get; set; }

        public bool TintedEdges { get; set; }
    }
}
