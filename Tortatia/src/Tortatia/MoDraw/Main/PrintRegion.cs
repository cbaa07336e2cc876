/*
 * Rectangular canvas object marking a named print region, 200 by 100 by default. The static
 * Editable and Visible flags apply to all regions at once. When a region is not editable it cannot
 * be selected, moved or hit-tested, and it draws as a thin dashed black outline; editable regions
 * draw thick and blue-violet. ShowProperties copies the fields into a view model, opens a form,
 * and copies them back only when the form is confirmed.
 */
namespace Tortatia.MoDraw.Main;

using Foundation.Canvas;
using Utils.Geometry;
using Utils.UI;
using System.Drawing;
using System.Windows.Forms;
using System;

public class PrintRegion : Object2D
{
    public static bool Editable = false;
    public static bool Visible = true;

    public string Name = string.Empty;

    public PrintRegion()
    {
        Width = 200;
        Height = 100;
    }

    public override bool IsMoveable
    {
        // The getter ANDs the stored value with Editable, while the setter keeps the stored value.
        // Turning editing back on therefore restores the earlier state.
        get => base.IsMoveable && Editable;
        set => base.IsMoveable = value;
    }

    public override bool IsSelected
    {
        get => base.IsSelected && Editable;
        set => base.IsSelected = value;
    }

    public override void Paint(IGraphics2D drawer)
    {
        // Save and Restore keep the colors, pen width and dash mode set by Config from carrying
        // over to other objects.
        drawer.Save();
        Config(drawer);
        drawer.DrawRectangle(0, 0, Width, Height);
        drawer.TextHeight = 3.25f;
        // The name is drawn one text height above the rectangle's origin, aligned left and bottom.
        drawer.DrawText(0, -drawer.TextHeight, Name, true, TextAlign.Left, TextAlign.Bottom);
        drawer.Restore();
    }

    private static void Config(IGraphics2D drawer)
    {
        if (Editable)
        {
            var color = Color.FromArgb(250, Color.BlueViolet);
            drawer.SetTextColor(color);
            drawer.SetForeGround(color);
            drawer.SetPenWidth(4);
        }
        else
        {
            var color = Color.FromArgb(250, Color.Black);
            drawer.SetTextColor(color);
            drawer.SetForeGround(color);
            drawer.SetPenWidth(1);
            drawer.SetDashMode(true);
        }
    }

    public RectangleF GetRectangle()
    {
        return new RectangleF(X, Y, Width, Height);
    }

    public override DialogResult ShowProperties()
    {
        var viewModel = new PrintRegionViewModel();
        Load(viewModel);
        // On cancel the object is left unchanged.
        if (!ShowUI(viewModel)) return DialogResult.Cancel;
        Save(viewModel);
        return DialogResult.OK;
    }

    private void Save(PrintRegionViewModel viewModel)
    {
        Name = viewModel.Name;
        X = viewModel.X;
        Y = viewModel.Y;
        Width = viewModel.Width;
        Height = viewModel.Height;
    }

    private void Load(PrintRegionViewModel viewModel)
    {
        viewModel.Name = Name;
        viewModel.X = X;
        viewModel.Y = Y;
        viewModel.Width = Width;
        viewModel.Height = Height;
    }

    private bool ShowUI(PrintRegionViewModel viewModel)
    {
        var form = new global::MoDraw.UIForm();
        form.SetTitle("Print Region Properties");
        form.AddText(viewModel, nameof(PrintRegionViewModel.Name), "Options", "Name");
        form.AddMeasure(viewModel, nameof(PrintRegionViewModel.X), "Options", "X");
        form.AddMeasure(viewModel, nameof(PrintRegionViewModel.Y), "Options", "Y");
        form.AddMeasure(viewModel, nameof(PrintRegionViewModel.Width), "Options", "Width");
        form.AddMeasure(viewModel, nameof(PrintRegionViewModel.Height), "Options", "Height");
        return form.Open();
    }

    /// <summary>
    /// Runs the action with Visible set to false. The earlier value is restored in finally, even
    /// when the action throws, so nested calls unwind correctly.
    /// </summary>
    internal static void RunDisabled(Action value)
    {
        var visible = Visible;
        Visible = false;
        try
        {
            value();
        }
        finally
        {
            Visible = visible;
        }
    }

    public override bool HitTest(float X, float Y, MouseButtons Buttons)
    {
        return Editable && base.HitTest(X, Y, Buttons);
    }
}

/// <summary>
/// Plain property bag that the form binds by property name through nameof.
/// </summary>
public class PrintRegionViewModel
{
    public string Name { get; set; }
    public float X { get; set; }
    public float Y { get; set; }
    public float Width { get; set; }
    public float Height { get; set; }
}
