/*
 * Drives printing and print preview of the project's output pages through the Windows Forms print
 * dialogs. PrintOrPreview checks print rights, initializes each room system's details, lets the
 * user pick pages, sets up the document, then shows either a preview or the print dialog. One
 * PrintDocument is shared by both dialogs. Its BeginPrint event rewinds the page collection, and
 * each PrintPage event draws the current page and then advances to the next.
 */
namespace Tortatia.MoDraw.Main;

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.MoClient;
using Utils.Core;
using Utils.UI;

public class OutputPrinter
{
    public PageSetupDialog MoDrawPageSetupDialog = new PageSetupDialog();
    public PrintDialog MoDrawPrintDialog = new PrintDialog();
    public PrintDocument MoDrawPrintDocument = new PrintDocument();

    /// <summary>
    /// Both dialogs point at the same document, so settings chosen in page setup or the print
    /// dialog reach the document whose events do the drawing.
    /// </summary>
    public OutputPrinter()
    {
        MoDrawPrintDialog.Document = MoDrawPrintDocument;
        MoDrawPrintDocument.PrintPage += MoDrawPrintDocument_PrintPage;
        MoDrawPrintDocument.BeginPrint += MoDrawPrintDocument_BeginPrint;
        MoDrawPrintDocument.QueryPageSettings += MoDrawPrintDocument_QueryPageSettings;
        MoDrawPageSetupDialog.Document = MoDrawPrintDocument;
    }

    /// <summary>
    /// Printing is allowed when client access grants print rights, or when the project validates
    /// without errors. Otherwise an error is shown and false is returned.
    /// </summary>
    public static bool CanPrint()
    {
        if(MoClientAccess.CanPrint()) return true;
        if(MoDrawMain.Instance.Project.Validate()) return true;
        UIService.ShowError("This project contains error(s).\n\nYou don't have sufficient rights to print a project containing error(s).", "Error", null);
        return false;
    }

    public void ConfigurePrintDocument()
    {
        // Margins are in hundredths of an inch, so 20 is 0.2 inch on each side. Failures are
        // logged to the server and not rethrown, so printing goes on with whatever settings were
        // already applied.
        try
        {
            MoDrawPrintDocument.DefaultPageSettings.Landscape = true;
            MoDrawPrintDocument.DefaultPageSettings.Margins.Left = 20;
            MoDrawPrintDocument.DefaultPageSettings.Margins.Right = 20;
            MoDrawPrintDocument.DefaultPageSettings.Margins.Top = 20;
            MoDrawPrintDocument.DefaultPageSettings.Margins.Bottom = 20;
            MoDrawPrintDocument.DocumentName = MoDrawMain.Instance.Project.GetName();
        }
        catch (Exception e)
        {
            MoDrawMain.Instance.LogToServer($"ConfigPrintDocument: {e}");
        }
    }

    public void PreviewDocument()
    {
        new PrintPreviewForm { Document = MoDrawPrintDocument }.ShowDialog();
    }

    public void PrintOrPreview()
    {
        PrintOrPreview(false);
    }

    public void PrintOrPreview(bool preview)
    {
        try
        {
            // The order is rights check, system setup, page choice, then document setup.
            // Cancelling page selection stops before any print dialog opens. Any exception from
            // these steps is swallowed here.
            if (!CanPrint()) return;
            ConfigSystems();
            if (!SelectPages()) return;
            ConfigurePrintDocument();
            if (preview) PreviewDocument();
            else PrintDocument();
        }
        catch (Exception)
        {
        }
    }

    public void PrintDocument()
    {
        if (MoDrawPrintDialog.ShowDialog() != DialogResult.OK) return;
        MoDrawPrintDialog.Document = MoDrawPrintDocument;
        MoDrawPrintDocument.PrinterSettings = MoDrawPrintDialog.PrinterSettings;
        // The settings are applied again after the dialog's printer settings are assigned, so
        // landscape and margins are set on top of the chosen printer.
        ConfigurePrintDocument();
        MoDrawPrintDocument.Print();
    }

    public void Preview()
    {
        PrintOrPreview(true);
    }

    private static void ConfigSystems()
    {
        foreach(var room in MoDrawMain.Instance.Project.Rooms)
            foreach(var systemTortatia in room.Systems)
                systemTortatia.SystemTortatia.InitializeDetails();
    }

    private void MoDrawPrintDocument_BeginPrint(object sender, PrintEventArgs e)
    {
        MoDrawMain.Instance.Output.Pages.GoFirstPage();
    }

    private void MoDrawPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
    {
        var drawer = new PrinterGraphics2D(e.Graphics, Color.White);
        var matrix = new Matrix3x3();
        try
        {
            drawer.IsPrinter = true;
            drawer.IsPreview = MoDrawPrintDocument.PrintController.IsPreview;
            var margins = e.MarginBounds;
            // Only for real printing, the hard margins on both sides are taken off the printable
            // area. For example, a HardMarginX of 12 shrinks the width by 24.
            if (!MoDrawPrintDocument.PrintController.IsPreview)
            {
                margins.Width -= (int)MoDrawPrintDocument.DefaultPageSettings.HardMarginX * 2;
                margins.Height -= (int)MoDrawPrintDocument.DefaultPageSettings.HardMarginY * 2;
            }
            MoDrawMain.Instance.Output.Pages.Page.Print(drawer, matrix, margins);
            // On the last page HasMorePages stays false and the job ends. Otherwise the cursor
            // moves on and the next PrintPage call draws that page. An exception before this point
            // is logged and leaves HasMorePages false, which also ends the job.
            if(MoDrawMain.Instance.Output.Pages.IsLastPage()) return;
            e.HasMorePages = true;
            MoDrawMain.Instance.Output.Pages.GoNextPage();
        }
        catch (Exception ex)
        {
            MoDrawMain.Instance.LogToServer($"PrintPage: {ex}");
        }
    }

    private void MoDrawPrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
    {
    }

    private static bool SelectPages()
    {
        return MoDrawMain.Instance.Output.Pages.SelectPrintPages();
    }
}
