/*
 * Hosts an Eyeshot Design control inside a WinForms panel as the 3D view. It loads the display
 * settings from the registry when the panel is built, pushes them onto the control, and writes
 * them back when a new configuration is applied. The field _config holds the last applied
 * settings: construction and ApplyConfig set it, while Build and RenderImage derive tessellation
 * quality and render options from it. Scenes come either from the Render event, handed to a
 * background work unit by Build, or from a delegate that RenderImage runs synchronously before
 * taking a bitmap. When 3D is disabled or the designer is running, Model stays null, and several
 * public methods check for that and return early.
 */
using Foundation.Drawing3D;
using Foundation.Windows;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.Graphics;
using Utils.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Clipboard = System.Windows.Forms.Clipboard;
namespace Foundation.Platform.Windows
{
	/// <summary>
	/// Works on a single viewport, Viewports[0], for every view, capture and display setting.
	/// </summary>
	public class Canvas3D : Panel, ICanvas3D
	{
		/// <summary>
		/// Read only in the constructor, so it must be set before a Canvas3D is created. When
		/// false, the panel gets no child control and Model stays null.
		/// </summary>
		public static bool Enable3D = true;

		/// <summary>
		/// These static defaults serve both as the registry fallbacks in LoadConfigFromRegistry and
		/// as the reset values in GetDefaultConfig, so changing one moves both. Shadow quality is
		/// the exception and takes the control's own value.
		/// </summary>
		public static readonly Canvas3DRenderer DefaultRenderer = Canvas3DRenderer.OpenGL;

		public static readonly bool DefaultAskForAntiAliasing = true;

		public static readonly bool DefaultAntiAliasing = true;

		public static readonly Canvas3DAntiAliasingSamples DefaultAntiAliasingSamples = Canvas3DAntiAliasingSamples.x4;

		public static readonly bool DefaultAccurateTransparency = false;

		public static readonly bool DefaultShowFps = true;

		public static readonly Canvas3DShadowMode DefaultShadowMode = Canvas3DShadowMode.None;

		public static readonly bool DefaultPlanarReflections = false;

		public static readonly Canvas3DSilhouettesMode DefaultSilhouettesDrawingMode = Canvas3DSilhouettesMode.None;

		public static readonly bool DefaultShowEdges = true;

		public static readonly Color DefaultEdgeColor = Color.Black;

		public static readonly Canvas3DEdgeColorMethod DefaultEdgeColorMethod = Canvas3DEdgeColorMethod.ByEntity;

		/// <summary>
		/// Saved to and read from the registry as an int, so only whole thicknesses persist: a
		/// value of 1.5 is saved as 1.
		/// </summary>
		public static readonly float DefaultEdgeThickness = 1;

		/// <summary>
		/// A percentage: GetEdgeColorMethod clamps it to 0..100 and scales it to 0..1, so 45
		/// becomes 0.45.
		/// </summary>
		public static readonly int DefaultEdgeDarkening = 45;

		public static readonly bool DefaultMergeObjectFaces = false;

		public static readonly bool DefaultSmoothShading = false;

		public static readonly int DefaultSmoothingAngle = 30;

		public static readonly Canvas3DCurveDetail DefaultCurveDetail = Canvas3DCurveDetail.Normal;

		public static readonly bool DefaultExactFaceTriangulation = false;

		public static readonly bool DefaultSolidColors = false;

		public static readonly Canvas3DMaterialFinish DefaultMaterialFinish = Canvas3DMaterialFinish.Glossy;

		public static readonly bool DefaultEnvironmentReflections = false;

		public static readonly bool DefaultTextureMipmaps = false;

		public static readonly bool DefaultAmbientOcclusion = false;

		public static readonly Canvas3DLighting DefaultLighting = Canvas3DLighting.Offices;

		public static readonly int DefaultLightIntensity = 100;

		public static readonly bool DefaultStudioBackground = false;

		public static readonly Canvas3DShadowQuality DefaultShadowQuality = Canvas3DShadowQuality.Normal;

		/// <summary>
		/// Created once in the constructor and null whenever the constructor returned early.
		/// </summary>
		private readonly Design Model;

		/// <summary>
		/// The scene-level fields (face merging, smoothing, curve detail, materials, lighting) are
		/// read back from here by GetConfig, and NeedsRebuild compares new settings against it.
		/// </summary>
		private Canvas3DConfig _config;

		/// <summary>
		/// Each ApplyLook call passes this baseline to the presets, so switching between presets
		/// starts from the same lights and does not stack changes.
		/// </summary>
		private Canvas3DLook.Snapshot _original;

		/// <summary>
		/// Starts as the static default and is replaced by the control's own shadow quality once a
		/// control exists; it is used as the registry fallback and as the reset value.
		/// </summary>
		private Canvas3DShadowQuality _defaultShadowQuality;

		/// <summary>
		/// Not unit length; SetPresentationView normalizes a fresh copy each time, leaving this
		/// value as declared.
		/// </summary>
		private static readonly Vector3D PresentationDirection = new Vector3D(-0.5, 1, -0.65);

		/// <summary>
		/// Passed to both SetView calls, so the flipped view is framed with the same margin as the
		/// first one.
		/// </summary>
		private const int FrameMargin = 24;

		/// <summary>
		/// Build hands this delegate to the work unit, and ApplyConfig rebuilds only when it has a
		/// subscriber.
		/// </summary>
		public event RenderDelegate Render;

		public Canvas3D()
		{
			// Assigned before the early returns so that GetDefaultConfig has a shadow quality even
			// when no control is built.
			_defaultShadowQuality = DefaultShadowQuality;
			if (!Enable3D)
				return;

			if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
				return;

			Model = new Design();
			Model.InitializeViewports();
			Model.Dock = DockStyle.Fill;
			// Read from the freshly created control before the config is loaded, so a missing
			// registry value falls back to the control's own quality.
			_defaultShadowQuality = Canvas3DLook.GetShadowQuality(Model.Rendered.RealisticShadowQuality);

			var config = LoadConfigFromRegistry(_defaultShadowQuality);
			_config = config;

			// The enums are cast by numeric value, so the Canvas3D enums must keep the same
			// numbers as Eyeshot's. The renderer is set only here, which is why ApplyConfig
			// reports that a restart is needed instead of switching it.
			Model.Renderer = (rendererType)config.Renderer;
			Model.AskForAntiAliasing = config.AskForAntiAliasing;
			Model.AntiAliasing = config.AntiAliasing;
			Model.AntiAliasingSamples = (antialiasingSamplesNumberType)config.AntiAliasingSamples;
			Model.AccurateTransparency = config.AccurateTransparency;
			Model.ShowFps = config.ShowFps;

			// keep Eyeshot's stock look as the baseline the presets build on
			Model.Light1.Color = Color.FromArgb(200, 200, 200);
			Model.Light2.Color = Color.FromArgb(200, 200, 200);
			Model.Light3.Color = Color.FromArgb(200, 200, 200);
			Model.Light4.Color = Color.FromArgb(200, 200, 200);
			// Light4 is turned on before the capture, so the baseline records four active lights.
			Model.Light4.Active = true;
			// Must come after the light setup and before ApplyLook, or the presets would build on
			// their own output.
			_original = Canvas3DLook.Capture(Model);

			// Replaces any existing layers with three named ones; SetLayerVisibility toggles
			// layers by these names, and AddLayer can append more.
			Model.Layers.Clear();
			Model.Layers.Add("Floor");
			Model.Layers.Add("Walls");
			Model.Layers.Add("Systems");

			Model.Rendered.ShadowMode = (shadowType)config.ShadowMode;
			Model.Rendered.RealisticShadowQuality = Canvas3DLook.GetShadowQuality(config.ShadowQuality);
			Model.Rendered.PlanarReflections = config.PlanarReflections;
			Model.Rendered.SilhouettesDrawingMode = (silhouettesDrawingType)config.SilhouettesDrawingMode;
			Model.Rendered.ShowEdges = config.ShowEdges;
			Model.Rendered.EdgeColor = config.EdgeColor;
			// Besides returning Eyeshot's method, this call sets the static TintedEdgesMesh state.
			Model.Rendered.EdgeColorMethod = GetEdgeColorMethod(config);
			Model.Rendered.EdgeThickness = config.EdgeThickness;

			Model.Viewports[0].DisplayMode = displayType.Rendered;
			Model.Viewports[0].Rotate.RotationCenter = rotationCenterType.ViewportCenter;
			Model.Viewports[0].Rotate.RotationMode = rotationType.Turntable;
			Model.Viewports[0].OriginSymbol.Visible = false;
			Model.Viewports[0].CoordinateSystemIcon.Visible = false;
			Model.Viewports[0].Grid.Visible = false;

			// The control is added to the panel only after it is fully configured.
			ApplyLook(config);
			Controls.Add(Model);
		}

		// every setting comes from the registry; whatever is missing falls back to these defaults
		private static Canvas3DConfig LoadConfigFromRegistry(Canvas3DShadowQuality defaultShadowQuality)
		{
			// Each value is read separately; enums are stored as ints and the colour as its ARGB
			// int. An int read from the registry is cast to its enum as it is, without a range
			// check.
			return new Canvas3DConfig()
			{
				Renderer = (Canvas3DRenderer)RegistryService.GetSetting("MoDraw", "3D", "Renderer", (int)DefaultRenderer),
				AskForAntiAliasing = RegistryService.GetSetting("MoDraw", "3D", "AskForAntiAliasing", DefaultAskForAntiAliasing),
				AntiAliasing = RegistryService.GetSetting("MoDraw", "3D", "AntiAliasing", DefaultAntiAliasing),
				AntiAliasingSamples = (Canvas3DAntiAliasingSamples)RegistryService.GetSetting("MoDraw", "3D", "AntiAliasingSamples", (int)DefaultAntiAliasingSamples),
				AccurateTransparency = RegistryService.GetSetting("MoDraw", "3D", "AccurateTransparency", DefaultAccurateTransparency),
				ShowFps = RegistryService.GetSetting("MoDraw", "3D", "ShowFps", DefaultShowFps),
				ShowEdges = RegistryService.GetSetting("MoDraw", "3D", "ShowEdges", DefaultShowEdges),
				ShadowMode = (Canvas3DShadowMode)RegistryService.GetSetting("MoDraw", "3D", "ShadowMode", (int)DefaultShadowMode),
				PlanarReflections = RegistryService.GetSetting("MoDraw", "3D", "PlanarReflections", DefaultPlanarReflections),
				SilhouettesDrawingMode = (Canvas3DSilhouettesMode)RegistryService.GetSetting("MoDraw", "3D", "SilhouettesDrawingMode", (int)DefaultSilhouettesDrawingMode),
				EdgeColor = Color.FromArgb(RegistryService.GetSetting("MoDraw", "3D", "EdgeColor", DefaultEdgeColor.ToArgb())),
				EdgeColorMethod = (Canvas3DEdgeColorMethod)RegistryService.GetSetting("MoDraw", "3D", "EdgeColorMethod", (int)DefaultEdgeColorMethod),
				EdgeThickness = RegistryService.GetSetting("MoDraw", "3D", "EdgeThickness", (int)DefaultEdgeThickness),
				EdgeDarkening = RegistryService.GetSetting("MoDraw", "3D", "EdgeDarkening", DefaultEdgeDarkening),
				MergeObjectFaces = RegistryService.GetSetting("MoDraw", "3D", "MergeObjectFaces", DefaultMergeObjectFaces),
				SmoothShading = RegistryService.GetSetting("MoDraw", "3D", "SmoothShading", DefaultSmoothShading),
				SmoothingAngle = RegistryService.GetSetting("MoDraw", "3D", "SmoothingAngle", DefaultSmoothingAngle),
				CurveDetail = (Canvas3DCurveDetail)RegistryService.GetSetting("MoDraw", "3D", "CurveDetail", (int)DefaultCurveDetail),
				ExactFaceTriangulation = RegistryService.GetSetting("MoDraw", "3D", "ExactFaceTriangulation", DefaultExactFaceTriangulation),
				SolidColors = RegistryService.GetSetting("MoDraw", "3D", "SolidColors", DefaultSolidColors),
				MaterialFinish = (Canvas3DMaterialFinish)RegistryService.GetSetting("MoDraw", "3D", "MaterialFinish", (int)DefaultMaterialFinish),
				EnvironmentReflections = RegistryService.GetSetting("MoDraw", "3D", "EnvironmentReflections", DefaultEnvironmentReflections),
				TextureMipmaps = RegistryService.GetSetting("MoDraw", "3D", "TextureMipmaps", DefaultTextureMipmaps),
				AmbientOcclusion = RegistryService.GetSetting("MoDraw", "3D", "AmbientOcclusion", DefaultAmbientOcclusion),
				Lighting = (Canvas3DLighting)RegistryService.GetSetting("MoDraw", "3D", "Lighting", (int)DefaultLighting),
				LightIntensity = RegistryService.GetSetting("MoDraw", "3D", "LightIntensity", DefaultLightIntensity),
				StudioBackground = RegistryService.GetSetting("MoDraw", "3D", "StudioBackground", DefaultStudioBackground),
				ShadowQuality = (Canvas3DShadowQuality)RegistryService.GetSetting("MoDraw", "3D", "ShadowQuality", (int)defaultShadowQuality),
			};
		}

		// applies material, lighting, background and ambient occlusion on top of the captured baseline
		private void ApplyLook(Canvas3DConfig config)
		{
			Canvas3DLook.ApplyDefaultMaterial(Model, _original, config.MaterialFinish, config.EnvironmentReflections);
			Canvas3DLook.ApplyLighting(Model, _original, config.Lighting, config.LightIntensity);
			Canvas3DLook.ApplyBackground(Model, config.StudioBackground);
			// ORed with the baseline: if the captured state already had ambient occlusion on,
			// setting AmbientOcclusion to false leaves it on.
			Model.EnableAmbientOcclusion = config.AmbientOcclusion || _original.AmbientOcclusion;
		}
		/// <summary>
		/// Tessellation settings for building geometry; CurveDetail is passed as the enum's int
		/// value.
		/// </summary>
		private static Drawing3DQuality GetQuality(Canvas3DConfig config)
		{
			return new Drawing3DQuality()
			{
				CurveDetail = (int)config.CurveDetail,
				ExactFaceTriangulation = config.ExactFaceTriangulation,
				MergeObjectFaces = config.MergeObjectFaces,
			};
		}
		/// <summary>
		/// TintedEdges is always true here, whatever the edge colour method, and NestGroups follows
		/// MergeObjectFaces. Both this and GetQuality read _config at the time of each call.
		/// </summary>
		private static EyeshotRenderOptions GetRenderOptions(Canvas3DConfig config)
		{
			return new EyeshotRenderOptions()
			{
				NestGroups = config.MergeObjectFaces,
				TintedEdges = true,
				SmoothShading = config.SmoothShading,
				SmoothingAngle = config.SmoothingAngle,
				SolidColors = config.SolidColors,
				MaterialFinish = config.MaterialFinish,
				EnvironmentReflections = config.EnvironmentReflections,
				TextureMipmaps = config.TextureMipmaps
			};
		}

		// curve detail, smoothing and materials only take effect when the scene gets rebuilt
		private static bool NeedsRebuild(Canvas3DConfig a, Canvas3DConfig b)
		{
			// Only fields that affect how the geometry is built are compared. Edges, shadows,
			// lighting and ambient occlusion are applied live by ApplyConfig without a rebuild.
			return a.MergeObjectFaces != b.MergeObjectFaces
				|| a.SmoothShading != b.SmoothShading
				|| a.SmoothingAngle != b.SmoothingAngle
				|| a.CurveDetail != b.CurveDetail
				|| a.ExactFaceTriangulation != b.ExactFaceTriangulation
				|| a.SolidColors != b.SolidColors
				|| a.MaterialFinish != b.MaterialFinish
				|| a.EnvironmentReflections != b.EnvironmentReflections
				|| a.TextureMipmaps != b.TextureMipmaps;
		}

		// Direct3D keeps its shader cache under the local application data folder; when a clear
		// was requested in the registry, the cache goes before the graphics engine reads it again
		public static void ClearD3DSCacheIfPending()
		{
			try
			{
				if (!RegistryService.GetSetting("MoDraw", "3D", "ClearD3DSCacheOnNextStart", false))
					return;

				// The flag is cleared before any deletion is tried, so a failure does not cause
				// another attempt on every start.
				RegistryService.SaveSetting("MoDraw", "3D", "ClearD3DSCacheOnNextStart", false);

				var root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "D3DSCache");
				if (System.IO.Directory.Exists(root) == false)
					return;

				// only the folders holding entries that name this application's executable are deleted
				var executablePath = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
				if (string.IsNullOrEmpty(executablePath))
					return;

				foreach (var folder in System.IO.Directory.GetDirectories(root))
				{
					foreach (var file in System.IO.Directory.GetFiles(folder, "*.val"))
					{
						try
						{
							// The .val files are read as UTF-16, and a folder matches when the
							// full executable path appears in a file, ignoring case.
							if (System.IO.File.ReadAllText(file, System.Text.Encoding.Unicode).IndexOf(executablePath, StringComparison.OrdinalIgnoreCase) < 0)
								continue;

							System.IO.Directory.Delete(folder, true);
							// The folder and its files are gone, so checking its remaining files
							// would be pointless.
							break;
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Copies the scene as it is now, with no rebuild.
		/// </summary>
		public void CopyImage(Size size)
		{
			Clipboard.SetImage(GetImage(size));
		}

		public void EnterGraphics()
		{
			// Uses keepView false, unlike the rebuild in ApplyConfig, which keeps the user's
			// camera.
			Build(keepView: false);
		}

		private void Build(bool keepView)
		{
			// entities are created inside a work unit, so that huge floorplans don't freeze the UI thread
			var workUnit = new Canvas3DWorkUnit(Render, Model, GetQuality(_config), GetRenderOptions(_config), keepView);
			// A failure while clearing is reported to the user, but the work unit still starts
			// afterwards.
			try
			{
				Model.Entities.Clear();
				Model.Blocks.Clear();
				Model.Materials.Clear();
				Model.Invalidate();
			}
			catch (Exception ex)
			{
				UIService.ShowError(ex.Message, "Error");
			}

			Model.StartWork(workUnit);
		}

		public void FrameView()
		{
			if (Model == null)
				return;

			// Repaints after framing, because SetPresentationView only moves the camera.
			SetPresentationView();
			Model.Invalidate();
		}

		private void SetPresentationView()
		{
			var viewport = Model.Viewports[0];
			var direction = new Vector3D(PresentationDirection.X, PresentationDirection.Y, PresentationDirection.Z);
			direction.Normalize();

			// The bounding box is refreshed first so that SetView frames the entities now in the
			// scene.
			Model.UpdateBoundingBox();
			viewport.SetView(direction, Vector3D.AxisZ, true, false, FrameMargin);

			// always look from above - if the back of the plan would be shown, flip to the opposite view
			var camera = viewport.Camera;
			// Worked example: the direction normalizes to about (-0.39, 0.77, -0.50). If the
			// camera ends up below its target, the view is reset from (0.39, -0.77, 0.50).
			if (camera.Location.Z < camera.Target.Z)
			{
				var flipped = new Vector3D(-direction.X, -direction.Y, -direction.Z);
				viewport.SetView(flipped, Vector3D.AxisZ, true, false, FrameMargin);
			}

			// fit the clipping planes to the new view
			Model.AdjustNearAndFarPlanes();
		}

		public Image RenderImage(RenderDelegate render, Size size)
		{
			// Returns null while a work unit is running, because the entity lists are cleared
			// below.
			if (Model == null || Model.IsBusy)
				return null;

			Model.Entities.Clear();
			Model.Blocks.Clear();
			Model.Materials.Clear();

			// The drawer writes straight into the control's document, so the image shows whatever
			// the supplied delegate draws, and that scene stays on the canvas afterwards.
			var drawer = new EyeshotGraphics3D(GetRenderOptions(_config));
			drawer.SetModel(Model.Document);

			// The delegate runs synchronously on the calling thread, inside the quality settings
			// derived from _config.
			Drawing3DQuality.Run(GetQuality(_config), () => render(drawer));

			// Finish and Regen come before SetPresentationView, which measures the bounding box of
			// the new entities.
			drawer.Finish();
			Model.Entities.Regen();
			SetPresentationView();

			return GetImage(size);
		}

		public Image GetImage(Size size)
		{
			// render the capture on a plain background
			var backgroundStyle = Model.Viewports[0].Background.StyleMode;
			Model.Viewports[0].Background.StyleMode = backgroundStyleType.Solid;

			var image = Model.RenderToBitmap(size, true, true);

			Model.Viewports[0].Background.StyleMode = backgroundStyle;

			return image;
		}

		public string GetInfos()
		{
			// Besides returning the renderer's name, vendor and version, it copies the same text
			// to the clipboard.
			var infos = string.Format("Name: {0}\nVendor: {1}\nVersion: {2}", Model.RendererName, Model.RendererVendor, Model.RendererVersion);
			Clipboard.SetText(infos);
			return infos;
		}

		public void LeaveGraphics()
		{
		}

		public void SetLayerVisibility(string layerName, bool visible)
		{
			if (Model == null) return;
			// Layers are switched by name; a name that was never added is passed to Eyeshot as it
			// is.
			if (visible)
				Model.Layers.TurnOn(layerName);
			else
				Model.Layers.TurnOff(layerName);

			Model.Invalidate();
			// The bounding box is refreshed before the near and far planes, because the planes are
			// fitted to the box.
			Model.UpdateBoundingBox();
			Model.AdjustNearAndFarPlanes();
		}

		public void SetMode(string mode)
		{
			// Strings other than "Default" and "NoEdges" are ignored. These modes change the
			// control directly and leave _config and the registry untouched.
			switch (mode)
			{
				case "Default":
					// Forces single-colour edges of thickness 1, overriding the configured edge
					// method and thickness; GetConfig will then report these values, or Tinted if
					// TintedEdgesMesh is still enabled.
					Model.Rendered.ShowEdges = true;
					Model.Rendered.EdgeColorMethod = edgeColorMethodType.SingleColor;
					Model.Rendered.EdgeThickness = 1;
					// Refresh repaints straight away, rather than waiting for a later paint like
					// Invalidate.
					Model.Refresh();
					break;
				case "NoEdges":
					Model.Rendered.ShowEdges = false;
					Model.Refresh();
					break;
			}
		}

		public void AddLayer(string layer)
		{
			if (Model == null) return;
			// A duplicate name is ignored, so calling this twice adds the layer only once.
			if (Model.Layers.Contains(layer))
				return;
			Model.Layers.Add(layer);
		}

		public void ShowOrigin(bool visible)
		{
			// The coordinate-system style is set again on every call, whether the symbol is shown
			// or hidden.
			Model.Viewports[0].OriginSymbol.Visible = visible;
			Model.Viewports[0].OriginSymbol.StyleMode = originSymbolStyleType.CoordinateSystem;
		}

		// "Tinted" is an extension this module adds - Eyeshot only knows the two standard
		// methods. The tinting itself is a render-time decision, so Eyeshot gets its
		// first method while TintedEdgesMesh is enabled
		private static edgeColorMethodType GetEdgeColorMethod(Canvas3DConfig config)
		{
			TintedEdgesMesh.Enabled = config.EdgeColorMethod == Canvas3DEdgeColorMethod.Tinted;
			// Clamped, then scaled: 45 gives 0.45, 150 gives 1.0 and -10 gives 0. This is static
			// state, shared by every Canvas3D.
			TintedEdgesMesh.Darkening = Math.Max(0, Math.Min(100, config.EdgeDarkening)) / 100f;

			return TintedEdgesMesh.Enabled ? edgeColorMethodType.SingleColor : (edgeColorMethodType)config.EdgeColorMethod;
		}

		// mirrors what is running right now, so the 3D settings dialog can show it
		public Canvas3DConfig GetConfig()
		{
			// With no control there is nothing running to read, so the stored settings are
			// returned, with the static default shadow quality as their fallback.
			if (Model == null)
				return LoadConfigFromRegistry(DefaultShadowQuality);

			// Device and edge fields are read back from the control and TintedEdgesMesh; the
			// others come from _config. EdgeDarkening goes back to a percentage, so 0.45 gives 45.
			return new Canvas3DConfig()
			{
				Renderer = (Canvas3DRenderer)Model.Renderer,
				AskForAntiAliasing = Model.AskForAntiAliasing,
				AntiAliasing = Model.AntiAliasing,
				AntiAliasingSamples = (Canvas3DAntiAliasingSamples)Model.AntiAliasingSamples,
				AccurateTransparency = Model.AccurateTransparency,
				ShowFps = Model.ShowFps,
				ShadowMode = (Canvas3DShadowMode)Model.Rendered.ShadowMode,
				PlanarReflections = Model.Rendered.PlanarReflections,
				SilhouettesDrawingMode = (Canvas3DSilhouettesMode)Model.Rendered.SilhouettesDrawingMode,
				ShowEdges = Model.Rendered.ShowEdges,
				EdgeColor = Model.Rendered.EdgeColor,
				EdgeColorMethod = TintedEdgesMesh.Enabled ? Canvas3DEdgeColorMethod.Tinted : (Canvas3DEdgeColorMethod)Model.Rendered.EdgeColorMethod,
				EdgeThickness = Model.Rendered.EdgeThickness,
				EdgeDarkening = (int)Math.Round(TintedEdgesMesh.Darkening * 100f),
				MergeObjectFaces = _config.MergeObjectFaces,
				SmoothShading = _config.SmoothShading,
				SmoothingAngle = _config.SmoothingAngle,
				CurveDetail = _config.CurveDetail,
				ExactFaceTriangulation = _config.ExactFaceTriangulation,
				SolidColors = _config.SolidColors,
				MaterialFinish = _config.MaterialFinish,
				EnvironmentReflections = _config.EnvironmentReflections,
				TextureMipmaps = _config.TextureMipmaps,
				AmbientOcclusion = _config.AmbientOcclusion,
				Lighting = _config.Lighting,
				LightIntensity = _config.LightIntensity,
				StudioBackground = _config.StudioBackground,
				ShadowQuality = _config.ShadowQuality,
			};
		}

		public Canvas3DConfig GetDefaultConfig()
		{
			// Shadow quality is the one default taken from the control rather than from a static
			// field.
			return new Canvas3DConfig()
			{
				Renderer = DefaultRenderer,
				AskForAntiAliasing = DefaultAskForAntiAliasing,
				AntiAliasing = DefaultAntiAliasing,
				AntiAliasingSamples = DefaultAntiAliasingSamples,
				AccurateTransparency = DefaultAccurateTransparency,
				ShowFps = DefaultShowFps,
				ShadowMode = DefaultShadowMode,
				PlanarReflections = DefaultPlanarReflections,
				SilhouettesDrawingMode = DefaultSilhouettesDrawingMode,
				ShowEdges = DefaultShowEdges,
				EdgeColor = DefaultEdgeColor,
				EdgeColorMethod = DefaultEdgeColorMethod,
				EdgeThickness = DefaultEdgeThickness,
				EdgeDarkening = DefaultEdgeDarkening,
				MergeObjectFaces = DefaultMergeObjectFaces,
				SmoothShading = DefaultSmoothShading,
				SmoothingAngle = DefaultSmoothingAngle,
				CurveDetail = DefaultCurveDetail,
				ExactFaceTriangulation = DefaultExactFaceTriangulation,
				SolidColors = DefaultSolidColors,
				MaterialFinish = DefaultMaterialFinish,
				EnvironmentReflections = DefaultEnvironmentReflections,
				TextureMipmaps = DefaultTextureMipmaps,
				AmbientOcclusion = DefaultAmbientOcclusion,
				Lighting = DefaultLighting,
				LightIntensity = DefaultLightIntensity,
				StudioBackground = DefaultStudioBackground,
				ShadowQuality = _defaultShadowQuality,
			};
		}
		public bool ApplyConfig(Canvas3DConfig config)
		{
			if (Model == null)
				return false;

			// The renderer is compared but never assigned here; a true result tells the caller
			// that a restart is needed, and the new value is picked up from the registry at the
			// next construction.
			var needRestart = (int)Model.Renderer != (int)config.Renderer;

			// Every setting is saved before any is applied, so the registry holds the new values
			// even if applying them to the control fails.
			RegistryService.SaveSetting("MoDraw", "3D", "Renderer", (int)config.Renderer);
			RegistryService.SaveSetting("MoDraw", "3D", "AskForAntiAliasing", config.AskForAntiAliasing);
			RegistryService.SaveSetting("MoDraw", "3D", "AntiAliasing", config.AntiAliasing);
			RegistryService.SaveSetting("MoDraw", "3D", "AntiAliasingSamples", (int)config.AntiAliasingSamples);
			RegistryService.SaveSetting("MoDraw", "3D", "AccurateTransparency", config.AccurateTransparency);
			RegistryService.SaveSetting("MoDraw", "3D", "ShowFps", config.ShowFps);
			RegistryService.SaveSetting("MoDraw", "3D", "ShowEdges", config.ShowEdges);
			RegistryService.SaveSetting("MoDraw", "3D", "ShadowMode", (int)config.ShadowMode);
			RegistryService.SaveSetting("MoDraw", "3D", "PlanarReflections", config.PlanarReflections);
			RegistryService.SaveSetting("MoDraw", "3D", "SilhouettesDrawingMode", (int)config.SilhouettesDrawingMode);
			RegistryService.SaveSetting("MoDraw", "3D", "EdgeColor", config.EdgeColor.ToArgb());
			RegistryService.SaveSetting("MoDraw", "3D", "EdgeColorMethod", (int)config.EdgeColorMethod);
			RegistryService.SaveSetting("MoDraw", "3D", "EdgeThickness", (int)config.EdgeThickness);
			RegistryService.SaveSetting("MoDraw", "3D", "EdgeDarkening", config.EdgeDarkening);
			RegistryService.SaveSetting("MoDraw", "3D", "MergeObjectFaces", config.MergeObjectFaces);
			RegistryService.SaveSetting("MoDraw", "3D", "SmoothShading", config.SmoothShading);
			RegistryService.SaveSetting("MoDraw", "3D", "SmoothingAngle", config.SmoothingAngle);
			RegistryService.SaveSetting("MoDraw", "3D", "CurveDetail", (int)config.CurveDetail);
			RegistryService.SaveSetting("MoDraw", "3D", "ExactFaceTriangulation", config.ExactFaceTriangulation);
			RegistryService.SaveSetting("MoDraw", "3D", "SolidColors", config.SolidColors);
			RegistryService.SaveSetting("MoDraw", "3D", "MaterialFinish", (int)config.MaterialFinish);
			RegistryService.SaveSetting("MoDraw", "3D", "EnvironmentReflections", config.EnvironmentReflections);
			RegistryService.SaveSetting("MoDraw", "3D", "Lighting", (int)config.Lighting);
			RegistryService.SaveSetting("MoDraw", "3D", "LightIntensity", config.LightIntensity);
			RegistryService.SaveSetting("MoDraw", "3D", "StudioBackground", config.StudioBackground);
			RegistryService.SaveSetting("MoDraw", "3D", "ShadowQuality", (int)config.ShadowQuality);
			RegistryService.SaveSetting("MoDraw", "3D", "TextureMipmaps", config.TextureMipmaps);
			RegistryService.SaveSetting("MoDraw", "3D", "AmbientOcclusion", config.AmbientOcclusion);

			Model.AskForAntiAliasing = config.AskForAntiAliasing;
			Model.AntiAliasing = config.AntiAliasing;
			Model.AntiAliasingSamples = (antialiasingSamplesNumberType)config.AntiAliasingSamples;
			Model.AccurateTransparency = config.AccurateTransparency;
			Model.ShowFps = config.ShowFps;

			Model.Rendered.ShadowMode = (shadowType)config.ShadowMode;
			Model.Rendered.RealisticShadowQuality = Canvas3DLook.GetShadowQuality(config.ShadowQuality);
			Model.Rendered.PlanarReflections = config.PlanarReflections;
			Model.Rendered.SilhouettesDrawingMode = (silhouettesDrawingType)config.SilhouettesDrawingMode;
			Model.Rendered.ShowEdges = config.ShowEdges;
			Model.Rendered.EdgeColor = config.EdgeColor;
			Model.Rendered.EdgeColorMethod = GetEdgeColorMethod(config);
			Model.Rendered.EdgeThickness = config.EdgeThickness;

			// Must run before _config is overwritten on the next line, or it would compare the new
			// config with itself.
			var rebuild = NeedsRebuild(_config, config);
			_config = config;

			// The look is reapplied on every call from the captured baseline, so changes to
			// lighting or background take effect without a rebuild.
			ApplyLook(config);
			// With no Render subscriber there is nothing to rebuild from, so only a repaint
			// happens. Either way, the restart flag is returned.
			if (rebuild && Render != null)
			{
				Build(keepView: true);
				return needRestart;
			}

			Model.Invalidate();
			return needRestart;
		}
	}
}
