// Eyeshot stand-in (see StandIn.cs): the 3D viewport control. It is a plain WinForms control: it
// keeps the document and every display setting the code gives it, runs work units, and draws
// nothing (a render gives a blank bitmap).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot.Control
{
    public class Design : System.Windows.Forms.Control
    {
        private BackgroundWorker _worker;

        public Design()
        {
            Light1 = new LightSettings { Active = true, Direction = new Vector3D(-1, -1, -1), Color = Color.White, Specular = Color.White, YieldShadow = true };
            Light2 = new LightSettings { Active = true, Direction = new Vector3D(1, -1, -1), Color = Color.Gray, Specular = Color.Black };
            Light3 = new LightSettings { Active = true, Direction = new Vector3D(0, 1, -1), Color = Color.Gray, Specular = Color.Black };
            Light4 = new LightSettings { Active = false, Direction = new Vector3D(0, 0, 1), Color = Color.Gray, Specular = Color.Black };
        }

        public DesignDocument Document { get; } = new DesignDocument();

        public EntityList Entities => Document.Entities;

        public BlockKeyedCollection Blocks => Document.Blocks;

        public LayerKeyedCollection Layers => Document.Layers;

        public MaterialKeyedCollection Materials => Document.Materials;

        public List<Viewport> Viewports { get; } = new List<Viewport>();

        public RenderedSettings Rendered { get; } = new RenderedSettings();

        public Material DefaultMaterial { get; } = new Material();

        public LightSettings Light1 { get; }

        public LightSettings Light2 { get; }

        public LightSettings Light3 { get; }

        public LightSettings Light4 { get; }

        public Color AmbientLight { get; set; } = Color.FromArgb(60, 60, 60);

        public bool EnableAmbientOcclusion { get; set; }

        public rendererType Renderer { get; set; }

        public bool AskForAntiAliasing { get; set; }

        public bool AntiAliasing { get; set; }

        public antialiasingSamplesNumberType AntiAliasingSamples { get; set; }

        public bool AccurateTransparency { get; set; }

        public bool ShowFps { get; set; }

        public string RendererName => "none (Eyeshot stand-in, draws nothing)";

        public string RendererVendor => "none";

        public string RendererVersion => "none";

        /// <summary>
        /// True while a work unit started by StartWork has not completed.
        /// </summary>
        public bool IsBusy => _worker != null && _worker.IsBusy;

        public void InitializeViewports()
        {
            if (Viewports.Count == 0)
                Viewports.Add(new Viewport());
        }

        /// <summary>
        /// Runs the unit's DoWork on a background thread, then its WorkCompleted on the thread
        /// that called this.
        /// </summary>
        public void StartWork(WorkUnit workUnit)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => workUnit.DoWork(worker, e);
            worker.RunWorkerCompleted += (sender, e) => workUnit.WorkCompleted(this);
            _worker = worker;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// A blank bitmap of the given size: the stand-in renders nothing.
        /// </summary>
        public Bitmap RenderToBitmap(Size size, bool flag1, bool flag2)
        {
            var bitmap = new Bitmap(size.Width, size.Height);
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                graphics.Clear(Color.White);
            return bitmap;
        }

        // The bounds, clipping planes, fit and shaders serve the drawing, which the stand-in does
        // not do.
        public void UpdateBoundingBox()
        {
        }

        public void AdjustNearAndFarPlanes()
        {
        }

        public void ZoomFit()
        {
            Invalidate();
        }

        public void CompileUserInterfaceElements()
        {
        }
    }

    public class RenderedSettings
    {
        public shadowType ShadowMode { get; set; }

        public realisticShadowQualityType RealisticShadowQuality { get; set; } = realisticShadowQualityType.Medium;

        public bool PlanarReflections { get; set; }

        public silhouettesDrawingType SilhouettesDrawingMode { get; set; }

        public bool ShowEdges { get; set; } = true;

        public Color EdgeColor { get; set; } = Color.Black;

        public edgeColorMethodType EdgeColorMethod { get; set; }

        public float EdgeThickness { get; set; } = 1;

        public bool EnvironmentMapping { get; set; }

        public Bitmap EnvironmentMappingImage { get; set; }
    }

    public class Viewport
    {
        public displayType DisplayMode { get; set; }

        public RotateSettings Rotate { get; } = new RotateSettings();

        public OriginSymbol OriginSymbol { get; } = new OriginSymbol();

        public VisibleSetting CoordinateSystemIcon { get; } = new VisibleSetting();

        public VisibleSetting Grid { get; } = new VisibleSetting();

        public BackgroundSettings Background { get; } = new BackgroundSettings();

        public Camera Camera { get; } = new Camera();

        /// <summary>
        /// Looks along direction at the camera's target: the camera moves back from the target
        /// against the direction (the stand-in has no bounds to fit, so the target stays).
        /// </summary>
        public void SetView(Vector3D direction, Vector3D upVector, bool fit, bool animate, int margin)
        {
            var target = Camera.Target;
            Camera.Location = new Point3D(target.X - direction.X, target.Y - direction.Y, target.Z - direction.Z);
        }
    }

    public class Camera
    {
        public Point3D Location { get; internal set; } = new Point3D(0, 0, 1);

        public Point3D Target { get; internal set; } = new Point3D(0, 0, 0);
    }

    public class RotateSettings
    {
        public rotationCenterType RotationCenter { get; set; }

        public rotationType RotationMode { get; set; }
    }

    public class VisibleSetting
    {
        public bool Visible { get; set; } = true;
    }

    public class OriginSymbol : VisibleSetting
    {
        public originSymbolStyleType StyleMode { get; set; }
    }

    public class BackgroundSettings
    {
        public backgroundStyleType StyleMode { get; set; } = backgroundStyleType.LinearGradient;

        public Color TopColor { get; set; } = Color.CornflowerBlue;

        public Color IntermediateColor { get; set; } = Color.LightBlue;

        public Color BottomColor { get; set; } = Color.White;
    }
}
