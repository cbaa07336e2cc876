/*
 * A plain bag of 3D canvas settings for renderer, anti-aliasing, shadows, edges, shading,
 * materials, lighting and background, with no logic of its own. Unset properties keep their type
 * defaults, such as false, 0, Color.Empty and the zero enum value.
 */
namespace Foundation.Platform;
using System.Drawing;

public class Canvas3DConfig
{
    public Canvas3DRenderer Renderer { get; set; }

    //Anti-Aliasing
    public bool AskForAntiAliasing { get; set; }

    public bool AntiAliasing { get; set; }

    public Canvas3DAntiAliasingSamples AntiAliasingSamples { get; set; }

    //Performance
    public bool AccurateTransparency { get; set; }

    public bool ShowFps { get; set; }

    public Canvas3DShadowMode ShadowMode { get; set; }

    public Canvas3DShadowQuality ShadowQuality { get; set; }

    public bool PlanarReflections { get; set; }

    //Rendering
    public Canvas3DSilhouettesMode SilhouettesDrawingMode { get; set; }

    public bool ShowEdges { get; set; }

    public Color EdgeColor { get; set; }

    public Canvas3DEdgeColorMethod EdgeColorMethod { get; set; }

    public float EdgeThickness { get; set; }

    public int EdgeDarkening { get; set; }

    /// <summary>
    /// MergeObjectFaces, CurveDetail and ExactFaceTriangulation share names with Drawing3DQuality,
    /// but nothing here copies them across, and CurveDetail here is an enum where Drawing3DQuality
    /// has an int.
    /// </summary>
    public bool MergeObjectFaces { get; set; }

    public bool SmoothShading { get; set; }

    public int SmoothingAngle { get; set; }

    public Canvas3DCurveDetail CurveDetail { get; set; }

    public bool ExactFaceTriangulation { get; set; }

    public bool SolidColors { get; set; }

    public Canvas3DMaterialFinish MaterialFinish { get; set; }

    public bool EnvironmentReflections { get; set; }

    public bool TextureMipmaps { get; set; }

    //Lighting
    public bool AmbientOcclusion { get; set; }

    public Canvas3DLighting Lighting { get; set; }

    public int LightIntensity { get; set; }

    public bool StudioBackground { get; set; }
}
