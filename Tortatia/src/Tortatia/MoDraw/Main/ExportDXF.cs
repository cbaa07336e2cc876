/*
 * Exports the chosen print pages as DXF files, one file per page, into a folder the user picks,
 * after asking whether to include dimensions.
 */
using System.IO;
using System.Windows.Forms;
using Foundation.Canvas;
using Foundation.Windows;
using Utils.Core;
using Cursor = System.Windows.Forms.Cursor;
using Rectangle = System.Drawing.Rectangle;

namespace Tortatia.MoDraw.Main
{
	public class ExportDXF
	{
		public void Export()
		{
			var defaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			var folderBrowserDialog = new FolderBrowserDialog
			{
				Description = "Select the DXF output directory :",
				SelectedPath = defaultPath
			};
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				Export(folderBrowserDialog.SelectedPath);
			}
		}

		/// <summary>
		/// Returns when page selection is cancelled. The dimensions answer sets the global
		/// Dimension2D.DoDraw flag, which is set back to true at the end. Each page is made
		/// current, drawn into a fresh DXF document with an identity transform, and saved as
		/// "Project - Page.dxf". A failed save is reported and the loop goes on to the next page.
		/// </summary>
		private void Export(string path)
		{
			var graphics = new DXFGraphics2D();
			if (!MoDrawMain.Instance.Output.Pages.SelectPrintPages())
				return;
			Dimension2D.DoDraw = MessageBox.Show("Do you want to export dimensions ?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			Cursor.Current = Cursors.WaitCursor;
			var projectName = MoDrawMain.Instance.Project.GetName();
			foreach (var page in MoDrawMain.Instance.Output.Pages.Pages)
			{
				MoDrawMain.Instance.Output.Pages.Page = page;
				graphics.NewDocument();
				page.Print(graphics, new Matrix3x3(), Rectangle.Empty, false, false);
				var filename = (projectName + " - " + page.GetName() + ".dxf").GetValidFileName();
				if (!graphics.Save(Path.Combine(path, filename)))
				{
					UIService.ShowError("Unable to export " + page.GetName());
				}
			}
			Cursor.Current = Cursors.Default;
			Dimension2D.DoDraw = true;
		}
	}
}
