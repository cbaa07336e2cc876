/*
 * Runs a modal dialog that edits an ICanvas3D's rendering configuration and this executable's
 * Windows GPU preference, and also builds a plain-text report of renderer, settings and hardware.
 * The constructor records the current GPU preference, BuildUI creates every control and stores it
 * in a field, and LoadData fills those controls through PopulateControls. "Load defaults" and the
 * best-settings button refill the same controls without applying anything. Only OK writes changes:
 * it stores the GPU preference in the registry, converts the controls back into a Canvas3DConfig
 * with ReadControls, and passes it to the canvas. Cancel leaves both the registry and the canvas
 * unchanged.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Foundation;
using Foundation.Platform;
using Foundation.Windows;
using Microsoft.Win32;
using Utils.Core;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using GroupBox = System.Windows.Forms.GroupBox;
using Label = System.Windows.Forms.Label;
using Control = System.Windows.Forms.Control;

namespace Tortatia.MoDraw.Main;

/// <summary>
/// Each setting is held only by its control between loading and OK. PopulateControls writes to the
/// controls and ReadControls reads them back, so the two must stay in step when a setting is added.
/// </summary>
public class Canvas3DConfigForm : Form
{
    private readonly ICanvas3D _canvas;
    /// <summary>
    /// GPU preference read from the registry when the dialog opened. OK compares against it to
    /// decide whether a restart warning is needed.
    /// </summary>
    private readonly int _originalGpuPreference;
    /// <summary>
    /// Edge colour chosen so far. ReadControls takes it from this field, and the colour button's
    /// BackColor only displays it.
    /// </summary>
    private Color _edgeColor;
    private ComboBox _gpuComboBox;
    private ComboBox _rendererComboBox;
    private CheckBox _askForAntiAliasingCheckBox;
    private CheckBox _antiAliasingCheckBox;
    private ComboBox _antiAliasingSamplesComboBox;
    private CheckBox _accurateTransparencyCheckBox;
    private CheckBox _showFpsCheckBox;
    private CheckBox _showEdgesCheckBox;
    private Button _edgeColorButton;
    private ComboBox _edgeColorMethodComboBox;
    private NumericUpDown _edgeThicknessUpDown;
    private NumericUpDown _edgeDarkeningUpDown;
    private ComboBox _shadowModeComboBox;
    private CheckBox _planarReflectionsCheckBox;
    private ComboBox _silhouettesComboBox;
    private CheckBox _mergeObjectFacesCheckBox;
    private CheckBox _smoothShadingCheckBox;
    private NumericUpDown _smoothingAngleUpDown;
    private ComboBox _curveDetailComboBox;
    private CheckBox _exactFaceTriangulationCheckBox;
    private CheckBox _solidColorsCheckBox;
    private ComboBox _materialFinishComboBox;
    private CheckBox _environmentReflectionsCheckBox;
    private ComboBox _lightingComboBox;
    private NumericUpDown _lightIntensityUpDown;
    private CheckBox _studioBackgroundCheckBox;
    private ComboBox _shadowQualityComboBox;
    private CheckBox _textureMipmapsCheckBox;
    private CheckBox _ambientOcclusionCheckBox;

    /// <summary>
    /// The dialog is disposed when this returns. Its result is not checked, because OK applies the
    /// settings inside its own click handler.
    /// </summary>
    public static void Show(ICanvas3D canvas)
    {
        using Canvas3DConfigForm form = new(canvas);
        form.ShowDialog();
    }

    /// <summary>
    /// Asks first and returns without side effects on "No". Nothing is deleted here: the method
    /// only records a flag and tells the user.
    /// </summary>
    public static void ClearD3DSCache()
    {
        if (!UIService.YesNo("Clear MoDraw's Direct3D shader cache?\n\nThe cache will be cleared on the next start of MoDraw.", "Clear D3DSCache"))
        {
            return;
        }

        // Persists a flag under the "MoDraw"/"3D" setting path through RegistryService; this
        // method does not act on it further.
        RegistryService.SaveSetting("MoDraw", "3D", "ClearD3DSCacheOnNextStart", true);
        UIService.ShowInformation("The D3DSCache will be cleared on the next start of MoDraw.", "Clear D3DSCache");
    }

    /// <summary>
    /// Builds a multi-section text report: renderer info, the canvas's current configuration,
    /// OS/.NET/host, graphics cards and processors. Each hardware section is queried through WMI
    /// inside its own try block, so a failing query adds an "(Error: ...)" line and the rest of the
    /// report is still produced.
    /// </summary>
    public static string BuildReport(ICanvas3D canvas)
    {
        StringBuilder sb = new();

        // Renderer info
        sb.AppendLine("=== Renderer ===");
        sb.AppendLine(canvas.GetInfos());

        // 3D configuration
        Canvas3DConfig config = canvas.GetConfig();
        // Reads the live registry value, not the dialog's selection. Codes 1 and 2 get names, and
        // 0, missing or any other number report as "System default".
        string gpuText = GetGpuPreference() switch
        {
            1 => "Power saving",
            2 => "High performance",
            _ => "System default"
        };
        sb.AppendLine();
        sb.AppendLine("=== 3D Configuration ===");
        sb.AppendLine($"GPU Preference:      {gpuText}");
        sb.AppendLine($"Renderer:            {config.Renderer}");
        sb.AppendLine($"Anti-aliasing:       {config.AntiAliasing}  (Ask: {config.AskForAntiAliasing},  Samples: {config.AntiAliasingSamples})");
        sb.AppendLine($"Accurate transp.:    {config.AccurateTransparency}");
        sb.AppendLine($"Show FPS:            {config.ShowFps}");
        // EdgeDarkening is printed with a percent sign, matching its 0–100 range in the dialog.
        sb.AppendLine($"Edges:               {config.ShowEdges}  Color: {config.EdgeColor.Name}  Method: {config.EdgeColorMethod}  Thickness: {config.EdgeThickness}  Darkening: {config.EdgeDarkening}%");
        sb.AppendLine(string.Format("Shadows:             {0}", config.ShadowMode));
        sb.AppendLine(string.Format("Planar reflections:  {0}", config.PlanarReflections));
        sb.AppendLine(string.Format("Silhouettes:         {0}", config.SilhouettesDrawingMode));
        // Uses an explicit object array because string.Format has no overload taking five separate
        // arguments.
        sb.AppendLine(string.Format("Geometry:            Merge faces: {0}  Smooth: {1} ({2}°)  Curves: {3}  Concave faces: {4}", new object[] { config.MergeObjectFaces, config.SmoothShading, config.SmoothingAngle, config.CurveDetail, config.ExactFaceTriangulation }));
        sb.AppendLine(string.Format("Materials:           Solid colors: {0}  Finish: {1}  Reflections: {2}  Mipmaps: {3}  AO: {4}", new object[] { config.SolidColors, config.MaterialFinish, config.EnvironmentReflections, config.TextureMipmaps, config.AmbientOcclusion }));
        sb.AppendLine(string.Format("Lighting:            {0} ({1}%)  Studio background: {2}  Shadow quality: {3}", new object[] { config.Lighting, config.LightIntensity, config.StudioBackground, config.ShadowQuality }));

        // System
        sb.AppendLine();
        sb.AppendLine("=== System ===");
        sb.AppendLine($"OS:    {Environment.OSVersion}");
        sb.AppendLine($".NET:  {Environment.Version}");
        sb.AppendLine($"Host:  {Environment.MachineName}");

        // GPUs
        sb.AppendLine();
        sb.AppendLine("=== Graphics Cards ===");
        // WMI can be unavailable or denied. Catching here keeps the report usable and records the
        // message in place of the card list.
        try
        {
            using ManagementObjectSearcher searcher = new("SELECT Name, DriverVersion, AdapterRAM FROM Win32_VideoController");
            foreach (ManagementObject obj in searcher.Get())
            {
                // AdapterRAM is only formatted when WMI returns it as a uint, otherwise "?" is
                // shown. Example: 2147483648 bytes / 1024 / 1024 = 2048 MB.
                string ram = obj["AdapterRAM"] is uint ramBytes ? $"{ramBytes / 1024 / 1024} MB" : "?";
                sb.AppendLine($"  {obj["Name"]}  |  Driver: {obj["DriverVersion"]}  |  RAM: {ram}");
            }
        }
        catch (Exception ex)
        {
            sb.AppendLine($"  (Error: {ex.Message})");
        }

        // Processors
        sb.AppendLine();
        sb.AppendLine("=== Processors ===");
        try
        {
            using ManagementObjectSearcher searcher = new("SELECT Name, NumberOfCores, NumberOfLogicalProcessors, MaxClockSpeed FROM Win32_Processor");
            foreach (ManagementObject obj in searcher.Get())
            {
                sb.AppendLine($"  {obj["Name"]}");
                sb.AppendLine($"    Cores: {obj["NumberOfCores"]}  Threads: {obj["NumberOfLogicalProcessors"]}  MaxClock: {obj["MaxClockSpeed"]} MHz");
            }
        }
        catch (Exception ex)
        {
            sb.AppendLine($"  (Error: {ex.Message})");
        }

        return sb.ToString();
    }

    private Canvas3DConfigForm(ICanvas3D canvas)
    {
        _canvas = canvas;
        // Captured before the UI is built so that OK can tell whether the user changed it during
        // this session.
        _originalGpuPreference = GetGpuPreference();
        Text = "3D Configuration";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MaximizeBox = false;
        MinimizeBox = false;
        // BuildUI must run before LoadData, because PopulateControls writes into the control
        // fields that the Build*Group methods create.
        BuildUI();
        LoadData();
    }

    // ─── UI construction ───────────────────────────────────────────────────

    private void BuildUI()
    {
        // Separate running bottoms for the left column (x = 8) and the right column (x = 216).
        // Each Build*Group call places its box at the current value and advances it.
        int yLeft = 4;
        int yRight = 4;

        Controls.Add(BuildGpuGroup(8, ref yLeft, 200));
        Controls.Add(BuildRendererGroup(8, ref yLeft, 200));
        Controls.Add(BuildAntiAliasingGroup(8, ref yLeft, 200));
        Controls.Add(BuildDisplayGroup(8, ref yLeft, 200));

        // Left and right builds are interleaved, but each column only advances its own y. Geometry
        // therefore still lands under Display on the left, and Materials under Shadows on the
        // right.
        Controls.Add(BuildEdgesGroup(216, ref yRight, 200));
        Controls.Add(BuildShadowsGroup(216, ref yRight, 200));
        Controls.Add(BuildGeometryGroup(8, ref yLeft, 200));
        Controls.Add(BuildMaterialsGroup(216, ref yRight, 200));

        // The button rows start 8 px below whichever column is taller.
        int contentBottom = Math.Max(yLeft, yRight) + 8;
        int formWidth = 424;
        // Width 424 = 8 margin + 200 left column + 8 gap + 200 right column + 8 margin. The height
        // adds 64 px for two button rows: the second row ends at contentBottom + 35 + 23 =
        // contentBottom + 58.
        ClientSize = new Size(formWidth, contentBottom + 64);

        Button btnGpuInfo = new() { Text = "GPU Info", Size = new Size(75, 23), Location = new Point(8, contentBottom + 6) };
        btnGpuInfo.Click += GpuInfoButtonClick;

        Button btnClearCache = new() { Text = "Clear D3DSCache", Size = new Size(110, 23), Location = new Point(91, contentBottom + 6) };
        btnClearCache.Click += (s, e) => ClearD3DSCache();

        // Fills the rest of the first row: x = 209, width 424 − 8 − 209 = 207, so its right edge
        // aligns with the form's 8 px margin at 416.
        Button btnBestSettings = new() { Text = Globalization.GetText("Canvas3DConfig.BestSettings"), Size = new Size(formWidth - 8 - 209, 23), Location = new Point(209, contentBottom + 6) };
        btnBestSettings.Click += BestSettingsButtonClick;

        Button btnDefaults = new()
        {
            Text = "Load defaults",
            Size = new Size(95, 23),
            Location = new Point(8, contentBottom + 35)
        };

        // Right-aligned in the second row: Cancel sits at 424 − 8 − 75 = 341 and OK 4 px to its
        // left at 262. Because DialogResult is OK, the dialog closes after OkButtonClick returns,
        // including after it has shown an error.
        Button btnOk = new()
        {
            Text = "OK",
            Size = new Size(75, 23),
            Location = new Point(formWidth - 8 - 75 - 4 - 75, contentBottom + 35),
            DialogResult = DialogResult.OK
        };

        Button btnCancel = new()
        {
            Text = "Cancel",
            Size = new Size(75, 23),
            Location = new Point(formWidth - 8 - 75, contentBottom + 35),
            DialogResult = DialogResult.Cancel
        };

        btnDefaults.Click += LoadDefaultsButtonClick;
        btnOk.Click += OkButtonClick;

        Controls.AddRange(new Control[] { btnGpuInfo, btnClearCache, btnBestSettings, btnDefaults, btnOk, btnCancel });
        // Enter triggers OK, with its apply logic, and Escape triggers Cancel.
        AcceptButton = btnOk;
        CancelButton = btnCancel;
    }

    /// <summary>
    /// Every Build*Group method follows the same pattern: create a box at (x, y) with width w, add
    /// controls with box-relative positions, size the box to its last control's bottom plus 8 px,
    /// then advance y by the height plus a 4 px gap.
    /// </summary>
    private GroupBox BuildGpuGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = "GPU", Location = new Point(x, y), Width = w };

        _gpuComboBox = new ComboBox
        {
            Location = new Point(8, 20),
            Width = w - 20,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Item positions are the GPU preference codes that GetGpuPreference returns and
        // SetGpuPreference writes: 0 default, 1 power saving, 2 high performance.
        _gpuComboBox.Items.AddRange(new object[] { "System default", "Power saving", "High performance" });
        box.Controls.Add(_gpuComboBox);

        // Sizing from the inner control's Bottom keeps the box tight whatever height the combo box
        // ends up with.
        box.Height = _gpuComboBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildRendererGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = "Renderer", Location = new Point(x, y), Width = w };

        _rendererComboBox = new ComboBox
        {
            Location = new Point(8, 20),
            Width = w - 20,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // PopulateControls and ReadControls cast Canvas3DRenderer to and from this index, so item
        // order must match that enum's integer values.
        _rendererComboBox.Items.AddRange(new object[] { "OpenGL", "Direct3D" });
        box.Controls.Add(_rendererComboBox);

        box.Height = _rendererComboBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildAntiAliasingGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = "Anti-aliasing", Location = new Point(x, y), Width = w };

        // Both checkboxes are independent. Nothing here disables one based on the other.
        _askForAntiAliasingCheckBox = new CheckBox { Text = "Ask for anti-aliasing", Location = new Point(8, 20), Width = w - 16 };
        _antiAliasingCheckBox = new CheckBox { Text = "Anti-aliasing", Location = new Point(8, 40), Width = w - 16 };

        Label lblSamples = new()
        {
            Text = "Samples:",
            Location = new Point(8, 64),
            Width = 58,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _antiAliasingSamplesComboBox = new ComboBox
        {
            Location = new Point(70, 61),
            Width = w - 82,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Positions 0–3 are mapped to and from Canvas3DAntiAliasingSamples by SamplesToIndex and
        // IndexToSamples, not by casting.
        _antiAliasingSamplesComboBox.Items.AddRange(new object[] { "x2", "x4", "x8", "x16" });

        box.Controls.AddRange(new Control[] { _askForAntiAliasingCheckBox, _antiAliasingCheckBox, lblSamples, _antiAliasingSamplesComboBox });
        box.Height = _antiAliasingSamplesComboBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildDisplayGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = "Display", Location = new Point(x, y), Width = w };

        _accurateTransparencyCheckBox = new CheckBox { Text = "Accurate transparency", Location = new Point(8, 20), Width = w - 16 };
        _showFpsCheckBox = new CheckBox { Text = "Show FPS", Location = new Point(8, 40), Width = w - 16 };

        box.Controls.AddRange(new Control[] { _accurateTransparencyCheckBox, _showFpsCheckBox });
        box.Height = _showFpsCheckBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildEdgesGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = "Edges", Location = new Point(x, y), Width = w };

        _showEdgesCheckBox = new CheckBox { Text = "Show edges", Location = new Point(8, 20), Width = w - 16 };

        Label lblColor = new()
        {
            Text = "Color:",
            Location = new Point(8, 44),
            Width = 48,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _edgeColorButton = new Button
        {
            Location = new Point(60, 42),
            Width = 26,
            Height = 22
        };
        _edgeColorButton.Click += EdgeColorButtonClick;

        Label lblMethod = new()
        {
            Text = "Method:",
            Location = new Point(8, 72),
            Width = 54,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _edgeColorMethodComboBox = new ComboBox
        {
            Location = new Point(66, 69),
            Width = w - 78,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Order must match the integer values of Canvas3DEdgeColorMethod, which is cast directly
        // to and from SelectedIndex.
        _edgeColorMethodComboBox.Items.AddRange(new object[] { "Single color", "Entity color", "Darker entity color" });

        Label lblThickness = new()
        {
            Text = "Thickness:",
            Location = new Point(8, 100),
            Width = 64,
            TextAlign = ContentAlignment.MiddleLeft
        };
        // Thickness is limited to whole values 1–10. PopulateControls clamps the stored float into
        // this range before assigning it, because an out-of-range Value makes NumericUpDown throw.
        _edgeThicknessUpDown = new NumericUpDown
        {
            Location = new Point(76, 97),
            Width = 56,
            Minimum = 1,
            Maximum = 10,
            DecimalPlaces = 0
        };

        Label lblDarkening = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.EdgeDarkening"),
            Location = new Point(8, 128),
            Width = 110,
            TextAlign = ContentAlignment.MiddleLeft
        };
        // Darkening is a percentage 0–100 in steps of 5. The report prints it with a percent sign.
        _edgeDarkeningUpDown = new NumericUpDown
        {
            Location = new Point(122, 125),
            Width = 56,
            Minimum = 0,
            Maximum = 100,
            Increment = 5,
            DecimalPlaces = 0
        };

        box.Controls.AddRange(new Control[]
        {
            _showEdgesCheckBox,
            lblColor, _edgeColorButton,
            lblMethod, _edgeColorMethodComboBox,
            lblThickness, _edgeThicknessUpDown,
            lblDarkening, _edgeDarkeningUpDown
        });
        box.Height = _edgeDarkeningUpDown.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildShadowsGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = "Shadows & Silhouettes", Location = new Point(x, y), Width = w };

        Label lblShadow = new()
        {
            Text = "Shadows:",
            Location = new Point(8, 22),
            Width = 62,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _shadowModeComboBox = new ComboBox
        {
            Location = new Point(74, 19),
            Width = w - 86,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Cast directly to and from Canvas3DShadowMode, so the order must follow that enum.
        _shadowModeComboBox.Items.AddRange(new object[] { "None", "Planar", "Realistic" });

        Label lblShadowQuality = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.ShadowQuality"),
            Location = new Point(8, 50),
            Width = 62,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _shadowQualityComboBox = new ComboBox
        {
            Location = new Point(74, 47),
            Width = w - 86,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Cast directly to and from Canvas3DShadowQuality, so the three entries must stay in that
        // enum's order.
        _shadowQualityComboBox.Items.AddRange(new object[] { Globalization.GetText("Canvas3DConfig.ShadowQuality.Low"), Globalization.GetText("Canvas3DConfig.ShadowQuality.Medium"), Globalization.GetText("Canvas3DConfig.ShadowQuality.High") });

        _planarReflectionsCheckBox = new CheckBox
        {
            Text = "Planar reflections",
            Location = new Point(8, 75),
            Width = w - 16
        };

        Label lblSilhouettes = new()
        {
            Text = "Silhouettes:",
            Location = new Point(8, 100),
            Width = 74,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _silhouettesComboBox = new ComboBox
        {
            Location = new Point(86, 97),
            Width = w - 98,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Cast directly to and from Canvas3DSilhouettesMode, so the order must follow that enum.
        _silhouettesComboBox.Items.AddRange(new object[] { "Never", "Always", "Last frame", "Image based" });

        box.Controls.AddRange(new Control[] { lblShadow, _shadowModeComboBox, lblShadowQuality, _shadowQualityComboBox, _planarReflectionsCheckBox, lblSilhouettes, _silhouettesComboBox });
        box.Height = _silhouettesComboBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildGeometryGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = Globalization.GetText("Canvas3DConfig.Geometry"), Location = new Point(x, y), Width = w };

        _mergeObjectFacesCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.MergeObjectFaces"), Location = new Point(8, 20), Width = w - 16 };
        _smoothShadingCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.SmoothShading"), Location = new Point(8, 40), Width = w - 16 };

        Label lblSmoothing = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.SmoothingAngle"),
            Location = new Point(8, 64),
            Width = 124,
            TextAlign = ContentAlignment.MiddleLeft
        };
        // Smoothing angle is limited to 1–89 degrees, and PopulateControls clamps stored values
        // into this range.
        _smoothingAngleUpDown = new NumericUpDown
        {
            Location = new Point(136, 61),
            Width = 52,
            Minimum = 1,
            Maximum = 89,
            DecimalPlaces = 0
        };

        Label lblCurveDetail = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.CurveDetail"),
            Location = new Point(8, 92),
            Width = 62,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _curveDetailComboBox = new ComboBox
        {
            Location = new Point(74, 89),
            Width = w - 86,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Unlike the other combos, positions map through the CurveDetails array rather than a
        // cast. The labels must still follow that array's order.
        _curveDetailComboBox.Items.AddRange(new object[] { Globalization.GetText("Canvas3DConfig.CurveDetail.Normal"), Globalization.GetText("Canvas3DConfig.CurveDetail.Fine"), Globalization.GetText("Canvas3DConfig.CurveDetail.VeryFine") });

        _exactFaceTriangulationCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.ExactFaceTriangulation"), Location = new Point(8, 116), Width = w - 16 };

        box.Controls.AddRange(new Control[] { _mergeObjectFacesCheckBox, _smoothShadingCheckBox, lblSmoothing, _smoothingAngleUpDown, lblCurveDetail, _curveDetailComboBox, _exactFaceTriangulationCheckBox });
        box.Height = _exactFaceTriangulationCheckBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    private GroupBox BuildMaterialsGroup(int x, ref int y, int w)
    {
        GroupBox box = new() { Text = Globalization.GetText("Canvas3DConfig.Materials"), Location = new Point(x, y), Width = w };

        _solidColorsCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.SolidColors"), Location = new Point(8, 20), Width = w - 16 };

        Label lblFinish = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.MaterialFinish"),
            Location = new Point(8, 44),
            Width = 62,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _materialFinishComboBox = new ComboBox
        {
            Location = new Point(74, 41),
            Width = w - 86,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Cast directly to and from Canvas3DMaterialFinish, so the order must follow that enum.
        _materialFinishComboBox.Items.AddRange(new object[] { Globalization.GetText("Canvas3DConfig.MaterialFinish.Matte"), Globalization.GetText("Canvas3DConfig.MaterialFinish.Satin"), Globalization.GetText("Canvas3DConfig.MaterialFinish.PaintedSteel") });

        _environmentReflectionsCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.EnvironmentReflections"), Location = new Point(8, 68), Width = w - 16 };

        _textureMipmapsCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.TextureMipmaps"), Location = new Point(8, 88), Width = w - 16 };
        _ambientOcclusionCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.AmbientOcclusion"), Location = new Point(8, 108), Width = w - 16 };

        Label lblLighting = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.Lighting"),
            Location = new Point(8, 134),
            Width = 62,
            TextAlign = ContentAlignment.MiddleLeft
        };
        _lightingComboBox = new ComboBox
        {
            Location = new Point(74, 131),
            Width = w - 86,
            DropDownStyle = ComboBoxStyle.DropDownList
        };
        // Cast directly to and from Canvas3DLighting, so the order must follow that enum.
        _lightingComboBox.Items.AddRange(new object[] { Globalization.GetText("Canvas3DConfig.Lighting.Classic"), Globalization.GetText("Canvas3DConfig.Lighting.Studio") });

        Label lblLightIntensity = new()
        {
            Text = Globalization.GetText("Canvas3DConfig.LightIntensity"),
            Location = new Point(8, 162),
            Width = 124,
            TextAlign = ContentAlignment.MiddleLeft
        };
        // Intensity runs 25–200 in steps of 5 and is printed as a percent in the report.
        _lightIntensityUpDown = new NumericUpDown
        {
            Location = new Point(136, 159),
            Width = 52,
            Minimum = 25,
            Maximum = 200,
            Increment = 5,
            DecimalPlaces = 0
        };

        _studioBackgroundCheckBox = new CheckBox { Text = Globalization.GetText("Canvas3DConfig.StudioBackground"), Location = new Point(8, 186), Width = w - 16 };

        box.Controls.AddRange(new Control[]
        {
            _solidColorsCheckBox,
            lblFinish, _materialFinishComboBox,
            _environmentReflectionsCheckBox,
            _textureMipmapsCheckBox,
            _ambientOcclusionCheckBox,
            lblLighting, _lightingComboBox,
            lblLightIntensity, _lightIntensityUpDown,
            _studioBackgroundCheckBox
        });
        box.Height = _studioBackgroundCheckBox.Bottom + 8;
        y += box.Height + 4;
        return box;
    }

    // ─── Data loading / saving ─────────────────────────────────────────────

    private void LoadData()
    {
        // Shows the canvas's current settings together with the GPU preference read in the
        // constructor.
        Canvas3DConfig config = _canvas.GetConfig();
        PopulateControls(config, _originalGpuPreference);
    }

    private void LoadDefaultsButtonClick(object sender, EventArgs e)
    {
        // Only refills the controls. The defaults take effect if the user then presses OK. GPU
        // code 0 selects "System default".
        Canvas3DConfig config = _canvas.GetDefaultConfig();
        PopulateControls(config, 0);
    }

    private void PopulateControls(Canvas3DConfig config, int gpuPreference)
    {
        // Every enum-backed combo uses the enum value as SelectedIndex. A value outside the item
        // range would make the setter throw ArgumentOutOfRangeException, so the numeric up-downs
        // are clamped first while the combos are not.
        _gpuComboBox.SelectedIndex = gpuPreference;
        _rendererComboBox.SelectedIndex = (int)config.Renderer;
        _askForAntiAliasingCheckBox.Checked = config.AskForAntiAliasing;
        _antiAliasingCheckBox.Checked = config.AntiAliasing;
        _antiAliasingSamplesComboBox.SelectedIndex = SamplesToIndex(config.AntiAliasingSamples);
        _accurateTransparencyCheckBox.Checked = config.AccurateTransparency;
        _showFpsCheckBox.Checked = config.ShowFps;
        _showEdgesCheckBox.Checked = config.ShowEdges;
        // The field is set before refreshing the button, which only copies this field into its
        // BackColor.
        _edgeColor = config.EdgeColor;
        UpdateEdgeColorButton();
        _edgeColorMethodComboBox.SelectedIndex = (int)config.EdgeColorMethod;
        // Example: a stored thickness of 12.5 becomes min(10, 12.5) = 10, then max(1, 10) = 10.
        _edgeThicknessUpDown.Value = Math.Max(_edgeThicknessUpDown.Minimum, Math.Min(_edgeThicknessUpDown.Maximum, (decimal)config.EdgeThickness));
        // Uses literal limits 0 and 100, which equal the control's own Minimum and Maximum.
        // Example: 150 becomes 100.
        _edgeDarkeningUpDown.Value = Math.Max(0, Math.Min(100, config.EdgeDarkening));
        _shadowModeComboBox.SelectedIndex = (int)config.ShadowMode;
        _planarReflectionsCheckBox.Checked = config.PlanarReflections;
        _silhouettesComboBox.SelectedIndex = (int)config.SilhouettesDrawingMode;
        _mergeObjectFacesCheckBox.Checked = config.MergeObjectFaces;
        _smoothShadingCheckBox.Checked = config.SmoothShading;
        _smoothingAngleUpDown.Value = Math.Max(_smoothingAngleUpDown.Minimum, Math.Min(_smoothingAngleUpDown.Maximum, config.SmoothingAngle));
        // An unknown CurveDetail gives IndexOf = −1, which Math.Max turns into 0, the first
        // (Normal) entry.
        _curveDetailComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(CurveDetails, config.CurveDetail));
        _exactFaceTriangulationCheckBox.Checked = config.ExactFaceTriangulation;
        _solidColorsCheckBox.Checked = config.SolidColors;
        _materialFinishComboBox.SelectedIndex = (int)config.MaterialFinish;
        _environmentReflectionsCheckBox.Checked = config.EnvironmentReflections;
        _lightingComboBox.SelectedIndex = (int)config.Lighting;
        _lightIntensityUpDown.Value = Math.Max(_lightIntensityUpDown.Minimum, Math.Min(_lightIntensityUpDown.Maximum, config.LightIntensity));
        _studioBackgroundCheckBox.Checked = config.StudioBackground;
        _shadowQualityComboBox.SelectedIndex = (int)config.ShadowQuality;
        _textureMipmapsCheckBox.Checked = config.TextureMipmaps;
        _ambientOcclusionCheckBox.Checked = config.AmbientOcclusion;
    }

    private void OkButtonClick(object sender, EventArgs e)
    {
        // The registry write happens before ApplyConfig. SetGpuPreference reports its own errors
        // and returns, so a registry failure does not stop the canvas settings from being applied.
        try
        {
            int gpuPreference = _gpuComboBox.SelectedIndex;
            SetGpuPreference(gpuPreference);

            Canvas3DConfig config = ReadControls();
            // ApplyConfig's result says whether the canvas needs a restart. A changed GPU
            // preference is OR-ed in, because the preference only takes effect when the process
            // starts again.
            bool restartRequired = _canvas.ApplyConfig(config);
            restartRequired |= gpuPreference != _originalGpuPreference;

            if (restartRequired)
            {
                UIService.ShowWarning("You need to restart MoDraw to apply all changes.", "Warning");
            }
        }
        catch (Exception ex)
        {
            // Any exception from reading the controls or applying the config is shown to the user
            // and not rethrown.
            UIService.ShowError(ex.Message, "3D Settings");
        }
    }

    private void BestSettingsButtonClick(object sender, EventArgs e)
    {
        // Starts from the current controls, so settings not overwritten below keep what the user
        // has: Renderer, ShowFps, EdgeColor and LightIntensity.
        Canvas3DConfig config = ReadControls();
        config.AskForAntiAliasing = true;
        config.AntiAliasing = true;
        config.AntiAliasingSamples = Canvas3DAntiAliasingSamples.x8;
        config.AccurateTransparency = true;
        config.ShowEdges = true;
        config.EdgeColorMethod = Canvas3DEdgeColorMethod.DarkerEntityColor;
        config.EdgeThickness = 1f;
        config.EdgeDarkening = 20;
        config.ShadowMode = Canvas3DShadowMode.Realistic;
        config.ShadowQuality = Canvas3DShadowQuality.High;
        config.PlanarReflections = false;
        config.SilhouettesDrawingMode = Canvas3DSilhouettesMode.Never;
        config.MergeObjectFaces = true;
        config.SmoothShading = true;
        config.SmoothingAngle = 30;
        config.CurveDetail = Canvas3DCurveDetail.VeryFine;
        config.ExactFaceTriangulation = true;
        config.SolidColors = true;
        config.MaterialFinish = Canvas3DMaterialFinish.PaintedSteel;
        config.EnvironmentReflections = true;
        config.TextureMipmaps = true;
        config.AmbientOcclusion = true;
        config.Lighting = Canvas3DLighting.Studio;
        config.StudioBackground = true;
        // Selects GPU code 2 (high performance). As with Load defaults, nothing is applied until
        // OK.
        PopulateControls(config, 2);
    }

    private Canvas3DConfig ReadControls()
    {
        // Reverse of PopulateControls. Combo indexes are cast back to their enums, and up-down
        // decimals are cast to float or int, which is exact because all have 0 decimal places.
        return new Canvas3DConfig
        {
            Renderer = (Canvas3DRenderer)_rendererComboBox.SelectedIndex,
            AskForAntiAliasing = _askForAntiAliasingCheckBox.Checked,
            AntiAliasing = _antiAliasingCheckBox.Checked,
            AntiAliasingSamples = IndexToSamples(_antiAliasingSamplesComboBox.SelectedIndex),
            AccurateTransparency = _accurateTransparencyCheckBox.Checked,
            ShowFps = _showFpsCheckBox.Checked,
            ShowEdges = _showEdgesCheckBox.Checked,
            EdgeColor = _edgeColor,
            EdgeColorMethod = (Canvas3DEdgeColorMethod)_edgeColorMethodComboBox.SelectedIndex,
            EdgeThickness = (float)_edgeThicknessUpDown.Value,
            EdgeDarkening = (int)_edgeDarkeningUpDown.Value,
            ShadowMode = (Canvas3DShadowMode)_shadowModeComboBox.SelectedIndex,
            PlanarReflections = _planarReflectionsCheckBox.Checked,
            SilhouettesDrawingMode = (Canvas3DSilhouettesMode)_silhouettesComboBox.SelectedIndex,
            MergeObjectFaces = _mergeObjectFacesCheckBox.Checked,
            SmoothShading = _smoothShadingCheckBox.Checked,
            SmoothingAngle = (int)_smoothingAngleUpDown.Value,
            CurveDetail = CurveDetails[Math.Max(0, _curveDetailComboBox.SelectedIndex)],
            ExactFaceTriangulation = _exactFaceTriangulationCheckBox.Checked,
            SolidColors = _solidColorsCheckBox.Checked,
            MaterialFinish = (Canvas3DMaterialFinish)_materialFinishComboBox.SelectedIndex,
            EnvironmentReflections = _environmentReflectionsCheckBox.Checked,
            Lighting = (Canvas3DLighting)_lightingComboBox.SelectedIndex,
            LightIntensity = (int)_lightIntensityUpDown.Value,
            StudioBackground = _studioBackgroundCheckBox.Checked,
            ShadowQuality = (Canvas3DShadowQuality)_shadowQualityComboBox.SelectedIndex,
            TextureMipmaps = _textureMipmapsCheckBox.Checked,
            AmbientOcclusion = _ambientOcclusionCheckBox.Checked,
        };
    }

    private void GpuInfoButtonClick(object sender, EventArgs e)
    {
        // Shows the same GetInfos text used in BuildReport's renderer section, and errors are
        // shown instead of rethrown.
        try
        {
            MessageBox.Show(_canvas.GetInfos(), "GPU Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            UIService.ShowError(ex.Message, "GPU Info");
        }
    }

    private void EdgeColorButtonClick(object sender, EventArgs e)
    {
        using ColorDialog dialog = new()
        {
            Color = _edgeColor
        };

        // Cancelling the colour dialog leaves _edgeColor and the button unchanged.
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        _edgeColor = dialog.Color;
        UpdateEdgeColorButton();
    }

    private void UpdateEdgeColorButton()
    {
        // The button has no text, so its background colour is the only display of the chosen edge
        // colour.
        _edgeColorButton.BackColor = _edgeColor;
    }

    /// <summary>
    /// Pairs with IndexToSamples. Unknown values fall back to index 1 and index 1 maps back to x4,
    /// so an unrecognised sample count reads back as x4.
    /// </summary>
    private static int SamplesToIndex(Canvas3DAntiAliasingSamples samples)
    {
        return samples switch
        {
            Canvas3DAntiAliasingSamples.x2 => 0,
            Canvas3DAntiAliasingSamples.x4 => 1,
            Canvas3DAntiAliasingSamples.x8 => 2,
            Canvas3DAntiAliasingSamples.x16 => 3,
            _ => 1
        };
    }

    /// <summary>
    /// Any index outside 0–3, including −1 for no selection, yields x4.
    /// </summary>
    private static Canvas3DAntiAliasingSamples IndexToSamples(int index)
    {
        return index switch
        {
            0 => Canvas3DAntiAliasingSamples.x2,
            1 => Canvas3DAntiAliasingSamples.x4,
            2 => Canvas3DAntiAliasingSamples.x8,
            3 => Canvas3DAntiAliasingSamples.x16,
            _ => Canvas3DAntiAliasingSamples.x4
        };
    }

    /// <summary>
    /// Lookup table for the curve-detail combo. PopulateControls uses IndexOf on it and
    /// ReadControls indexes into it, so position i here must match item i in BuildGeometryGroup.
    /// </summary>
    private static readonly Canvas3DCurveDetail[] CurveDetails = [Canvas3DCurveDetail.Normal, Canvas3DCurveDetail.Fine, Canvas3DCurveDetail.VeryFine];

    /// <summary>
    /// Reads this executable's entry under HKCU\Software\Microsoft\DirectX\UserGpuPreferences,
    /// which is named by the full exe path, and extracts the number after "GpuPreference=". Returns
    /// 0 when the path is unknown, or when the key, value or token is missing, or when the text is
    /// not numeric. Example: "GpuPreference=2;" gives idx 0 + 14 = 14 and the ';' at 15, so "2" is
    /// parsed to 2.
    /// </summary>
    private static int GetGpuPreference()
    {
        string? exePath = Process.GetCurrentProcess().MainModule?.FileName;
        if (string.IsNullOrEmpty(exePath))
        {
            return 0;
        }

        using RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\DirectX\UserGpuPreferences");
        // A missing key gives null through the ?. operator. A value that is not a string also
        // becomes null through the "as" cast.
        string? value = key?.GetValue(exePath) as string;

        if (value == null)
        {
            return 0; // default
        }

        int idx = value.IndexOf("GpuPreference=", StringComparison.Ordinal);
        if (idx < 0)
        {
            return 0;
        }

        idx += "GpuPreference=".Length;
        int end = value.IndexOf(';', idx);
        // If no ';' ends the number, everything after the token is parsed.
        string numStr = end >= 0 ? value.Substring(idx, end - idx) : value.Substring(idx);
        return int.TryParse(numStr, out int result) ? result : 0;
    }

    /// <summary>
    /// Writes this executable's entry in the same registry location that GetGpuPreference reads, in
    /// the form "GpuPreference=N;". Errors are shown to the user and swallowed, so the caller
    /// continues.
    /// </summary>
    private static void SetGpuPreference(int preference)
    {
        string? exePath = Process.GetCurrentProcess().MainModule?.FileName;
        if (string.IsNullOrEmpty(exePath))
        {
            return;
        }

        try
        {
            using RegistryKey? key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\DirectX\UserGpuPreferences");
            // Passing false to DeleteValue means a missing entry causes no exception.
            if (preference == 0)
            {
                // Default = remove the entry for this executable
                key?.DeleteValue(exePath, false);
            }
            else
            {
                // Example: preference 1 stores "GpuPreference=1;". GetGpuPreference parses this
                // back to 1.
                key?.SetValue(exePath, $"GpuPreference={preference};");
            }
        }
        catch (Exception ex)
        {
            UIService.ShowError(ex.Message, "GPU Preference");
        }
    }
}
